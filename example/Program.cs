// The start: plays Unity's part for the concrete-mixer level. It builds in code the objects that
// level's scene would hold, then runs frames, delivers the mixer's arrival at its spot and holds U.
// Everything printed is computed by the game's scripts.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using ControlFreak2;

public static class Program
{
    static Text briefing;
    static string shown = "";
    static string last = "";
    static float still;

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        // A GameObject made inactive gets no Awake for scripts added to it later until something
        // activates it, as LevelManager.Start does for Level1.
        go.transform.parent = parent == null ? null : parent.transform;
        return go;
    }

    // Runs frames and prints each briefing once it has stopped typing.
    static void Play(float seconds)
    {
        // Frame count is seconds / 0.02, cut down to a whole number, so Play(7f) runs about 350
        // frames.
        for (int i = (int)(seconds / EngineHost.frame); i > 0; i--)
        {
            EngineHost.Run(EngineHost.frame);
            // A briefing counts as finished once its text has not changed for 0.5 s (25 frames). A
            // cleared text, as MissionBrf leaves it, is never printed, and neither is a repeat of
            // the last printed briefing.
            still = briefing.text == last ? still + EngineHost.frame : 0f;
            last = briefing.text;
            if (still >= 0.5f && last != shown && last != "")
            {
                shown = last;
                Console.WriteLine("Briefing: " + shown);
            }
        }
    }

    public static void Main()
    {
        // Level 1 makes LevelManager.Start activate Levels[0]. LevelUnlock starts at 1, so the
        // last line shows what this run stored.
        Preferences.Instance.Level = 1;
        Preferences.Instance.LevelUnlock = 1;

        GameObject canvas = Make("Canvas");
        GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
        gameManager.pnGamePlay = Make("pnGamePlay", canvas);
        gameManager.pnGamePlay1 = Make("pnGamePlay1", canvas);
        gameManager.pnLevelComplete = Make("pnLevelComplete", canvas, false);
        gameManager.nextButton = Make("btnNext", gameManager.pnLevelComplete);
        gameManager.pnGameOver = Make("pnGameOver", canvas, false);
        gameManager.pnPause = Make("pnPause", canvas, false);
        gameManager.pnPleaseWait = Make("pnPleaseWait", canvas, false);
        gameManager.pnPleaseWait.AddComponent<Image>();

        MissionUI missionUI = Make("MissionUI").AddComponent<MissionUI>();
        missionUI.panelMission = Make("panelMission", canvas, false);
        missionUI.txtMission = Make("txtMission", missionUI.panelMission).AddComponent<Text>();
        missionUI.missions = new[] { "Carry concrete to the stadium.", "Next level." };

        TypeWriter typeWriter = Make("txtBriefing", canvas).AddComponent<TypeWriter>();
        // briefing and printText are the same Text, so Play sees each letter as the TypeWriter
        // adds it.
        typeWriter.printText = briefing = typeWriter.gameObject.AddComponent<Text>();

        GameObject mixer = Make("ConcreteMixer");
        mixer.tag = "MainPlayer";
        Rigidbody body = mixer.AddComponent<Rigidbody>();
        mixer.AddComponent<RCC_CarControllerV3>();
        CementMixer cementMixer = mixer.AddComponent<CementMixer>();
        cementMixer.mixer = Make("Drum", mixer).transform;
        cementMixer.thrower = Make("Thrower", mixer, false);
        cementMixer.thrower.AddComponent<CapsuleCollider>();
        GameObject mixerBody = Make("Body", mixer);
        // MixerParking reacts only to this tag. The collider delivered below is on this child, and
        // Component.tag reads the child's tag.
        mixerBody.tag = "vehicleBody";
        mixerBody.AddComponent<BoxCollider>();

        MixerParking parking = Make("MixerParking").AddComponent<MixerParking>();
        parking.gameObject.AddComponent<BoxCollider>();
        parking.mixerUnloadButton = Make("btnUnload", canvas, false);

        LevelManager levelManager = Make("LevelManager").AddComponent<LevelManager>();
        levelManager.typeWriter = typeWriter;
        // Both levels start inactive. LevelManager.Start runs in the first frame of Play and
        // activates the level for Preferences Level, which wakes the MissionAI on it.
        levelManager.Levels = new[] { Make("Level1", null, false), Make("Level2", null, false) };
        GameObject level = levelManager.Levels[0];
        MissionAI missionAI = level.AddComponent<MissionAI>();
        missionAI.mission = MissionAI.Mission.Mission3;
        missionAI.car_cam = Make("RCC_Camera", level);
        missionAI.car_cam.AddComponent<RCC_Camera>();
        missionAI.free_cam = Make("FreeLookCameraRig", level, false);
        missionAI.free_cam.AddComponent<FreeLookCam>();
        missionAI.free_cam.AddComponent<ProtectCameraFromWallClip>();
        missionAI.rcc_ControlButtons = Make("RCC_Buttons", canvas);

        // The first frame runs every Start, so the mission text is read only after it.
        Play(0.1f);
        Console.WriteLine("Mission: " + missionUI.txtMission.text);
        Play(7f);
        // Stands in for Unity's trigger event. OnTriggerEnter gets the Body's collider, freezes
        // the mixer, shows the unload button and calls MissionDone on the active MissionAI.
        parking.gameObject.SendMessage("OnTriggerEnter", mixerBody.GetComponent<BoxCollider>());
        Console.WriteLine("Unload button shown: " + parking.mixerUnloadButton.activeSelf);
        Play(5f);
        // U is held for 0.1 s, so scripts polling CF2Input.GetKey see it for a few frames before
        // it is released.
        CF2Input.SetKey(KeyCode.U, true);
        Play(0.1f);
        CF2Input.SetKey(KeyCode.U, false);
        Play(9f);
        // True only if something has cleared the FreezeAll set on arrival.
        Console.WriteLine("Mixer free: " + (body.constraints == RigidbodyConstraints.None));
        Console.WriteLine("Level complete panel shown: " + gameManager.pnLevelComplete.activeSelf);
        Console.WriteLine("LevelUnlock: " + Preferences.Instance.LevelUnlock);
    }
}
