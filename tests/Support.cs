/*
 * Gives xUnit tests a base that runs the game's MonoBehaviours without a real scene by building
 * GameObjects by hand. Test parallelization is turned off because tests share global state:
 * Time.timeScale, Preferences.Instance and CF2Input. The constructor resets that state, and
 * helpers then build objects, fill unset GameObject fields, advance time through EngineHost.Run
 * and deliver trigger and collision messages. Level wires a whole level together and sets the
 * protected fields that Complete, Over and Brief read, so it must run before those are used.
 */
using System;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays Unity's part: each test starts on an empty scene at level 1 and builds what its scene holds.
public abstract class Play
{
	/// <summary>
	/// Set by NewGameManager or Level; a test that builds neither cannot use Complete or Over.
	/// </summary>
	protected GameManager gm;
	protected LevelManager lm;
	protected MissionUI ui;
	protected MissionAI ai;
	protected Text brief;
	protected GameObject player;

	/// <summary>
	/// xUnit creates a new instance for every test, so Reset runs before each one.
	/// </summary>
	protected Play() { Reset(); }

	protected static void Reset()
	{
		SceneManager.LoadScene("Test");
		Time.timeScale = 1;
		Preferences.Instance.Level = Preferences.Instance.LevelUnlock = 1;
		// Clears every key and the four axes the tests set, so input still held at the end of one
		// test is not held in the next.
		foreach (KeyCode k in Enum.GetValues(typeof(KeyCode))) CF2Input.SetKey(k, false);
		foreach (string a in new[] { "CraneTurn", "ScrollPivot", "StateBody", "Vertical" }) CF2Input.SetAxis(a, 0);
	}

	protected static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	// Something with a tag and a collider, to enter a trigger.
	protected static GameObject Body(string tag, GameObject parent = null)
	{
		GameObject go = Make(tag, parent, true, tag);
		go.AddComponent<BoxCollider>();
		return go;
	}

	protected static void Run(float seconds) { EngineHost.Run(seconds); }

	protected static void Enter(Component target, GameObject other)
	{
		// SendMessage calls OnTriggerEnter on every script of the target's object; other needs a
		// Collider, as Body gives it, or the argument passed is null.
		target.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
	}

	protected static void Hit(Component target, GameObject other)
	{
		target.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
	}

	// Every unset GameObject field gets an inactive object, as the scene's inspector would.
	protected static void Fill(object script, GameObject parent)
	{
		// Only public fields of type GameObject that are still null are filled, so anything
		// assigned beforehand is kept; each new object is inactive and named after its field.
		foreach (var f in script.GetType().GetFields())
			if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null) f.SetValue(script, Make(f.Name, parent, false));
	}

	protected GameManager NewGameManager()
	{
		gm = Add<GameManager>("GameManager");
		Fill(gm, null);
		// These three are switched on, while every other filled field stays inactive.
		gm.pnGamePlay.SetActive(true);
		gm.pnGamePlay1.SetActive(true);
		gm.nextButton.SetActive(true);
		gm.pnPleaseWait.AddComponent<Image>();
		return gm;
	}

	// A level scene: GameManager, MissionUI, the briefing, the player, and LevelManager with one
	// object a level, the one being played holding MissionAI.
	protected MissionAI Level(MissionAI.Mission mission = MissionAI.Mission.Mission9, int levels = 14)
	{
		NewGameManager();
		ui = Add<MissionUI>("MissionUI");
		ui.panelMission = Make("panelMission", null, false);
		ui.txtMission = Add<Text>("txtMission", ui.panelMission);
		ui.missions = new string[levels];
		for (int i = 0; i < levels; i++) ui.missions[i] = "M" + (i + 1);
		lm = Add<LevelManager>("LevelManager");
		lm.typeWriter = Add<TypeWriter>("Briefing");
		brief = lm.typeWriter.printText = lm.typeWriter.gameObject.AddComponent<Text>();
		lm.Levels = new GameObject[levels];
		for (int i = 0; i < levels; i++) lm.Levels[i] = Make("Level" + (i + 1), null, false);
		// Preferences' level counts from 1: at level 1 the played level is Levels[0].
		GameObject level = lm.Levels[Preferences.Instance.Level - 1];
		ai = level.AddComponent<MissionAI>();
		ai.mission = mission;
		Fill(ai, level);
		ai.car_cam.AddComponent<RCC_Camera>();
		ai.free_cam.AddComponent<FreeLookCam>();
		ai.free_cam.AddComponent<ProtectCameraFromWallClip>();
		ai.loader.AddComponent<RCC_CarControllerV3>();
		Make("_Arrow", ai.loader, false);
		Make("_Roof_Arrow", level, false);
		player = Make("Player", null, true, "MainPlayer");
		player.AddComponent<Rigidbody>();
		player.AddComponent<RCC_CarControllerV3>();
		Make("Hook", null, true, "Hook");
		return ai;
	}

	protected bool Complete { get { return gm.pnLevelComplete.activeSelf; } }

	protected bool Over { get { return gm.pnGameOver.activeSelf; } }

	// The briefing once typed.
	protected string Brief(float seconds = 6) { Run(seconds); return brief.text; }
}
