/*
 * Checks the game's flow by setting Preferences and time state before a level is started with
 * Level, then advancing simulated time with Run and reading the briefing with Brief. The flow
 * covers the splash, the menu, the start of a level and the typing of its briefing, completion,
 * unlocking, next and replay, what ends the game, pausing, and persistent objects. Mission tests
 * drive MissionAI through MissionDone and check each step's briefing, the final completion, and
 * the camera and control state at each start.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;
using M = MissionAI.Mission;

public class FlowTests : Play
{
	[Fact]
	public void SplashLoadsMenuAfterThreeSecondsAndTheMenuShowsItsDialogOnce()
	{
		// The splash keeps the Test scene until about three seconds, then loads MainMenu.
		Add<SplashScene>("Splash");
		Run(2.9f);
		Assert.Equal("Test", SceneManager.GetActiveScene().name);
		Run(0.2f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		// Only the first menu shows the start dialog; a second menu later in the run keeps it
		// hidden.
		for (int i = 0; i < 2; i++)
		{
			LevelSelection menu = Add<LevelSelection>("Menu");
			menu.startDialogPanel = Make("Dialog", null, false);
			Run(0.1f);
			Assert.Equal(i == 0, menu.startDialogPanel.activeSelf);
		}
	}

	[Fact]
	public void LevelStartsTheCurrentLevelAndTypesItsBriefing()
	{
		Preferences.Instance.Level = 2;
		// A stopped time scale and paused audio are set beforehand, so that the level start can be
		// seen restoring both.
		Time.timeScale = 0;
		AudioListener.pause = true;
		Level(M.Mission3, 3);
		Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal(0, gm.pnPleaseWait.GetComponent<Image>().color.a);
		// Level 2 shows only Levels[1], so levels count from 1 while the array counts from 0.
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(lm.Levels, l => l.activeSelf));
		Assert.Equal("M2", ui.txtMission.text);
		Assert.True(ui.panelMission.activeSelf);
		ui.btnCloseBriefing();
		Assert.False(ui.panelMission.activeSelf);
		ui.btnOpenBriefing();
		Assert.True(ui.panelMission.activeSelf);
		const string briefing = "Drive concrete mixer to construction place.";
		// Half a second into typing, between 2 and 8 characters have appeared, and they are
		// expected to be the start of the briefing.
		string typing = Brief(0.5f);
		Assert.InRange(typing.Length, 2, 8);
		Assert.StartsWith(typing, briefing);
		Assert.Equal(briefing, Brief());
	}

	[Fact]
	public void ANewBriefingReplacesTheOneStillTyping()
	{
		Level();
		Run(0.1f);
		lm.MissionBrf("first briefing");
		Run(0.5f);
		// The new briefing replaces the one still typing; the two are not mixed.
		lm.MissionBrf("second");
		Assert.Equal("second", Brief());
	}

	[Fact]
	public void SkipCompletesOnceUnlocksAndNextLoadsTheNextLevel()
	{
		Level(M.Mission9, 3);
		Run(0.1f);
		// Skip followed by a completion still counts as one completion.
		gm.SkipMission();
		gm.LevelComplete();
		Assert.True(Complete);
		Assert.False(gm.pnGamePlay.activeSelf);
		Assert.True(gm.nextButton.activeSelf);
		// Completing level 1 unlocks level 2 and slows time to 0.3. Next then raises the level by
		// one and goes through the loading scene.
		Assert.Equal(2, Preferences.Instance.LevelUnlock);
		Assert.Equal(0.3f, Time.timeScale);
		gm.btn_Next();
		Assert.Equal(2, Preferences.Instance.Level);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// For example, row 3: level 2 is the highest unlocked level of 3, so unlock rises to 3, Next
	/// shows, and the level becomes 3. In row 2, level 3 is the last, so nothing rises and no Next
	/// shows.
	/// </summary>
	[Theory]
	[InlineData(1, 3, 3, 3, true)]  // not the highest unlocked level
	[InlineData(3, 3, 3, 3, false)] // the last level
	[InlineData(2, 2, 3, 3, true)]
	public void UnlockOnlyFromTheHighestLevelAndNotPastTheLast(int level, int unlock, int levels, int unlocked, bool next)
	{
		Preferences.Instance.Level = level;
		Preferences.Instance.LevelUnlock = unlock;
		Level(M.Mission9, levels);
		Run(0.1f);
		gm.LevelComplete();
		Assert.Equal(unlocked, Preferences.Instance.LevelUnlock);
		Assert.Equal(next, gm.nextButton.activeSelf);
		gm.btn_Next();
		Assert.Equal(next ? level + 1 : level, Preferences.Instance.Level);
	}

	[Fact]
	public void ReplayReloadsTheLoadingScene()
	{
		// Replay works without a started level.
		NewGameManager().btn_Replay();
		Assert.True(gm.pnPleaseWait.activeSelf);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void OnlyVehiclesAndABombHitEndTheGameOnce()
	{
		Level();
		Run(0.1f);
		GameOverInSea sea = Add<GameOverInSea>("Sea");
		gameOver edge = Add<gameOver>("Edge");
		BombBlast bomb = Add<BombBlast>("Bomb");
		bomb.bombParticle = Make("Fx", null, false);
		// A vehicleBody in the sea, a Car at the edge and a Car hitting the bomb are each expected
		// to leave the game running.
		Enter(sea, Body("vehicleBody"));
		Enter(edge, Body("Car"));
		Hit(bomb, Body("Car"));
		Assert.False(Over);
		// A vehicleBody hitting the bomb shows the blast. Game over follows between 1.4 and 1.6 s
		// later, and the bomb is gone by 2.1 s.
		Hit(bomb, Body("vehicleBody"));
		Assert.True(bomb.bombParticle.activeSelf);
		Run(1.4f);
		Assert.False(Over);
		Run(0.2f);
		Assert.True(Over);
		Assert.False(gm.pnGamePlay.activeSelf);
		Run(0.5f);
		Assert.False(bomb);
		// The game-over panel is hidden by hand, so a second game over or a completion after it
		// would show.
		gm.pnGameOver.SetActive(false);
		Enter(sea, Body("Car"));
		gm.LevelComplete();
		Run(0.1f);
		Assert.False(Over);
		Assert.False(Complete);
	}

	[Fact]
	public void NoGameOverAfterACompletion()
	{
		Level();
		Run(0.1f);
		gm.LevelComplete();
		// A game-over trigger after a completion must not end the game.
		Enter(Add<gameOver>("Edge"), Body("vehicleBody"));
		Run(0.2f);
		Assert.True(Complete);
		Assert.False(Over);
	}

	[Fact]
	public void PauseResumeMenuAndMoreGames()
	{
		Level(M.Mission6);
		Run(0.1f);
		ai.rcc_ControlButtons.SetActive(true);
		// Pause stops time, and resume restores it with both gameplay panels. The car control
		// buttons stay off in Mission6.
		gm.btn_pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(gm.pnPause.activeSelf);
		Assert.False(gm.pnGamePlay.activeSelf);
		gm.btn_resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(gm.pnPause.activeSelf);
		Assert.True(gm.pnGamePlay.activeSelf && gm.pnGamePlay1.activeSelf);
		Assert.False(ai.rcc_ControlButtons.activeSelf);
		// More games opens the address the ad SDK gives.
		gm.btn_moreFun();
		Assert.Equal(ZalrefenSdk.moreFunURL, Application.openedURL);
		gm.btn_pause();
		gm.btn_MainMenu();
		// Leaving from the pause menu still reaches MainMenu, between 0.4 and 0.6 s later.
		Run(0.4f);
		Assert.Equal("Test", SceneManager.GetActiveScene().name);
		Run(0.2f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheFirstPersistentObjectSurvivesAndASecondDestroysItself()
	{
		GameObject first = Make("Music");
		first.AddComponent<DontDestroyOnLoad>();
		// The load comes between the two, so the first object has already survived a scene change
		// when the second one starts.
		SceneManager.LoadScene("Other");
		GameObject second = Make("Music");
		second.AddComponent<DontDestroyOnLoad>();
		Run(0.1f);
		Assert.True(first);
		Assert.False(second);
	}

	// Each mission's briefings, start first, one MissionDone per step, then the step that completes,
	// at once or through the mission's own call selfCall seconds later.
	[Theory]
	[InlineData(M.Mission1, 0, "Steer crane to the construction place.|Pick walls using mobile crane|place walls on highlighted area")]
	[InlineData(M.Mission2, 0, "Floor texture|place pillars on highlighted area|pick walls of stadium|place walls on highlighted area")]
	[InlineData(M.Mission3, 0, "Drive concrete mixer to construction place.|Press button to unload concrete")]
	[InlineData(M.Mission4, 30, "Steer to construction place.|Pick roof from Loader.|place on highlighted place")]
	[InlineData(M.Mission5, 0, "Pick stairs|Place On highlighted area.|Pick next stairs|place on highlighted place")]
	[InlineData(M.Mission6, 0, "pick pillars using mobile crane.|Place pillers in loader|park loader on highlited place|Pick piller from loader|Place piller on highlighted place")]
	[InlineData(M.Mission7, 0, "Pick the front part.|place on highlighted area.|pick front part with crane|place on highlighted area.|pick front part with crane|place on highlighted area.")]
	[InlineData(M.Mission8, 80, "Pick bricks|fix on hilighted place.")]
	[InlineData(M.Mission9, 0, "pick and drop on highlighter|pick and drop on highlighter|pick and drop on highlighter|pick and drop on highlighter")]
	public void MissionStepsLeadToLevelComplete(M mission, float selfCall, string briefings)
	{
		Level(mission);
		Run(0.1f);
		string[] steps = briefings.Split('|');
		// Brief(12) leaves time for each briefing to finish typing before it is compared.
		Assert.Equal(steps[0], Brief(12));
		for (int i = 1; i < steps.Length; i++)
		{
			ai.MissionDone();
			Assert.Equal(steps[i], Brief(12));
			Assert.False(Complete);
		}
		ai.MissionDone();
		// Missions with a self call complete only after their delay. For example, Mission4 is not
		// complete 29 s after its last step and is complete by 31 s.
		if (selfCall > 0)
		{
			Run(selfCall - 1);
			Assert.False(Complete);
			Run(2);
		}
		Assert.True(Complete);
	}

	[Fact]
	public void MissionStartStatesSetCamerasAndControls()
	{
		Level(M.Mission3);
		Run(0.1f);
		Assert.True(ai.car_cam.activeSelf && !ai.free_cam.activeSelf);
		RCC_Camera cam = ai.car_cam.GetComponent<RCC_Camera>();
		// In Mission3 the car camera follows the player at distance 5 and height 3. Car controls
		// stay on until the first MissionDone.
		Assert.Equal(new object[] { player.transform, 5f, 3f }, new object[] { cam._playerCar, cam.TPSDistance, cam.TPSHeight });
		Assert.True(MissionAI.isCarControlsActive);
		ai.MissionDone();
		Assert.False(MissionAI.isCarControlsActive);

		// Reset clears the first level's state, so a second level can start in the same test.
		Reset();
		Level(M.Mission6);
		Run(0.1f);
		FreeLookCam free = ai.free_cam.GetComponent<FreeLookCam>();
		Assert.True(ai.free_cam.activeSelf && !ai.car_cam.activeSelf && ai.mobileTowerCraneControls.activeSelf);
		// In Mission6 the free-look camera targets the Hook-tagged object, and the loader cannot
		// be driven yet.
		Assert.Equal(new object[] { "Hook", -180f, 15f }, new object[] { free.Target.tag, free.m_LookAngle, ai.free_cam.GetComponent<ProtectCameraFromWallClip>().closestDistance });
		Assert.False(ai.loader.GetComponent<RCC_CarControllerV3>().canControl);
		// After the second step the loader becomes drivable, and the car camera follows it.
		ai.MissionDone();
		ai.MissionDone();
		Assert.True(ai.loader.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Equal(ai.loader.transform, ai.car_cam.GetComponent<RCC_Camera>()._playerCar);
	}

	[Theory]
	[InlineData(10, true)]
	[InlineData(9, false)]
	public void Mission9KeepsThePercentageOnlyOnLevel10(int level, bool shown)
	{
		Preferences.Instance.Level = level;
		Level(M.Mission9);
		Run(0.1f);
		// The percentage display stays on only on level 10.
		Assert.Equal(shown, ai.percentage.activeSelf);
	}

	[Fact]
	public void Mission10ShowsTheChairButtonAfter18SecondsAndMissionDoneHidesIt()
	{
		Level(M.Mission10);
		Run(0.1f);
		// The chair button is still hidden at 17.6 s and shown by 18.2 s.
		Assert.Equal("press Chair button for Cinema chair", Brief(17.5f));
		Assert.False(ai.chairButton.activeSelf);
		Run(0.6f);
		Assert.True(ai.chairButton.activeSelf);
		ai.MissionDone();
		Assert.False(ai.chairButton.activeSelf);
	}

	[Theory]
	[InlineData(M.Mission11, "press Perfume button to place them", "perfumeButton")]
	[InlineData(M.Mission12, "press shoe button", "shoeButton")]
	[InlineData(M.Mission13, "press button to make shop", "mobileButton")]
	public void ButtonMissionsShowTheirButton(M mission, string briefing, string button)
	{
		Level(mission);
		Run(0.1f);
		Assert.Equal(briefing, Brief());
		// The button is read by its field name, so each row can name a different field.
		Assert.True(((GameObject)typeof(MissionAI).GetField(button).GetValue(ai)).activeSelf);
		Assert.False(ai.car_cam.activeSelf || ai.free_cam.activeSelf || ai.rcc_ControlButtons.activeSelf);
	}
}
