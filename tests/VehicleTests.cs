/*
 * Checks the construction vehicles and mission scripts through their visible effects. Each test
 * builds only the objects and fields a script reads, sets CF2Input keys or axes, advances time
 * with Run and sends triggers with Enter. It then asserts transforms, Rigidbody settings, UI texts
 * and the GameManager panels. Time spans are split so that an assertion lands just before and just
 * after an expected moment.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;
using M = MissionAI.Mission;

public class VehicleTests : Play
{
	/// <summary>
	/// Unity reports local Euler angles in [0, 360); folding anything above 180 gives a signed
	/// angle, so 350 reads as -10 and 10 stays 10.
	/// </summary>
	static float Folded(Transform t)
	{
		float y = t.localEulerAngles.y;
		return y > 180 ? y - 360 : y;
	}

	[Fact]
	public void TowerCraneTurnsScrollsAndWindsWithinItsLimits()
	{
		CranController crane = Add<CranController>("Crane");
		crane.rotatPart = Make("Base").transform;
		crane.scrollPart = Make("Trolley").transform;
		crane.rope = Make("Rope");
		crane.hook = Make("Hook");
		crane.hookPosition = Make("RopeEnd", crane.rope).transform;
		crane.hookPosition.localPosition = new Vector3(1, -3, 0);
		crane.minRotatePart = -10;
		crane.maxRotatePart = 10;
		crane.maxScroll = 2;
		// The test expects a 0.9 axis to leave the base unturned, while the full axis below turns
		// it.
		CF2Input.SetAxis("CraneTurn", 0.9f);
		Run(0.5f);
		Assert.Equal(0, Folded(crane.rotatPart));
		CF2Input.SetAxis("CraneTurn", 1);
		Run(1);
		Assert.InRange(Folded(crane.rotatPart), 10, 10.8f);
		CF2Input.SetAxis("CraneTurn", -1);
		Run(1);
		Assert.InRange(Folded(crane.rotatPart), -10.8f, -10);
		CF2Input.SetAxis("ScrollPivot", 1);
		Run(1);
		Assert.InRange(crane.scrollPart.localPosition.x, 2, 2.1f);
		CF2Input.SetAxis("ScrollPivot", -1);
		Run(1);
		Assert.InRange(crane.scrollPart.localPosition.x, -0.1f, 0);
		CF2Input.SetKey(KeyCode.Alpha9, true);
		Run(2);
		Assert.InRange(crane.rope.transform.localScale.y, 2.59f, 2.61f);
		// The hook follows RopeEnd, whose local y of -3 is stretched by the rope's y scale of
		// about 2.6: -3 × 2.6 = -7.8, checked to one decimal.
		Assert.Equal(-7.8f, crane.hook.transform.position.y, 1);
		CF2Input.SetKey(KeyCode.Alpha9, false);
		CF2Input.SetKey(KeyCode.Alpha0, true);
		Run(5.1f);
		// Holding Alpha0 for 5.1 s winds the rope down to a scale of about 0.1 rather than to
		// zero.
		Assert.InRange(crane.rope.transform.localScale.y, 0.09f, 0.11f);
		Assert.Equal(crane.hookPosition.position, crane.hook.transform.position);
	}

	[Fact]
	public void TelescopicCraneTurnsAndExtendsAndRetractsInStages()
	{
		CraneControl crane = Add<CraneControl>("Crane");
		crane.rotatPart = Make("Base").transform;
		crane.bigScrollPart = Make("Big").transform;
		crane.medScrollPart = Make("Med", crane.bigScrollPart.gameObject).transform;
		crane.smallScrollPart = Make("Small", crane.medScrollPart.gameObject).transform;
		crane.medScrollPart.localEulerAngles = crane.smallScrollPart.localEulerAngles = new Vector3(0, 180, 0);
		crane.bigMaxScroll = 2;
		crane.medMaxScroll = crane.smallMaxScroll = 3;
		CF2Input.SetAxis("CraneTurn", 1);
		Run(0.1f);
		Assert.InRange(crane.rotatPart.localEulerAngles.y, 3.9f, 4.1f);
		// Out, in and out again: the big part first, then the medium, then the small.
		foreach (int dir in new[] { 1, -1, 1 })
		{
			// Where the medium and small parts start this pass: 0 going out, 3 (their max) coming
			// back.
			float from = dir > 0 ? 0 : 3;
			CF2Input.SetAxis("ScrollPivot", dir);
			// At 0.5 s the big part is mid-travel while the medium one has not left its start; at
			// 0.85 s the medium is mid-travel and the small one has not left its start.
			Run(0.5f);
			Assert.InRange(crane.bigScrollPart.localPosition.x, 0.1f, 1.9f);
			Assert.InRange(crane.medScrollPart.localPosition.z, from - 0.4f, from + 0.4f);
			Run(0.35f);
			Assert.InRange(crane.medScrollPart.localPosition.z, 0.1f, 2.9f);
			Assert.InRange(crane.smallScrollPart.localPosition.z, from - 0.4f, from + 0.4f);
			Run(1.15f);
			// After 2 s the big part sits at 1 + dir × 1.5, so 2.5 out and -0.5 in, and the small
			// part has reached its other end: 3 out, 0 in.
			Assert.Equal(1 + dir * 1.5f, crane.bigScrollPart.localPosition.x, 3);
			Assert.InRange(crane.smallScrollPart.localPosition.z, 2.6f - from, 3.4f - from);
		}
	}

	[Fact]
	public void MobileCraneTurnsWithinItsLimitsRopeFollowsAndExhaustShowsOnGas()
	{
		GameObject go = Make("MobileCrane");
		RCC_CarControllerV3 car = go.AddComponent<RCC_CarControllerV3>();
		MobileCran crane = go.AddComponent<MobileCran>();
		crane.body = Make("Body").transform;
		crane.rope = Make("Rope");
		crane.position = Make("Anchor", crane.body.gameObject).transform;
		crane.position.localPosition = new Vector3(1, 2, 3);
		crane.SilencerParticles = Make("Exhaust");
		crane.minBody = -20;
		crane.maxBody = 20;
		CF2Input.SetAxis("StateBody", 1);
		Run(1);
		// The limits are -20 and 20; the folded angle may pass them by up to one degree.
		Assert.InRange(Folded(crane.body), 20, 21);
		CF2Input.SetAxis("StateBody", -1);
		Run(1);
		Assert.InRange(Folded(crane.body), -21, -20);
		// The rope sits at the anchor: local (1, 2, 3) turned with the body by about -20 degrees
		// gives x ≈ -0.09 and z ≈ 3.16.
		Assert.InRange(crane.rope.transform.position.x, -0.2f, 0);
		Assert.InRange(crane.rope.transform.position.z, 3.1f, 3.2f);
		// The exhaust is hidden at rest, shows once Vertical is -1, and hides again when the car
		// loses control.
		Assert.False(crane.SilencerParticles.activeSelf);
		CF2Input.SetAxis("Vertical", -1);
		Run(0.1f);
		Assert.True(crane.SilencerParticles.activeSelf);
		car.canControl = false;
		Run(0.1f);
		Assert.False(crane.SilencerParticles.activeSelf);
	}

	[Fact]
	public void BulldozerBladeRisesOnUAndLowersOnIWithinItsLimits()
	{
		Bulldozer blade = Add<Bulldozer>("Blade");
		blade.minRotate = -10;
		blade.maxRotate = 15;
		blade.rotateRate = 1;
		CF2Input.SetKey(KeyCode.I, true);
		Run(1);
		// The minRotate of -10 is reported as 350; a second of U then lifts the blade past zero to
		// maxRotate 15.
		Assert.Equal(350, blade.transform.localEulerAngles.x, 3);
		CF2Input.SetKey(KeyCode.I, false);
		CF2Input.SetKey(KeyCode.U, true);
		Run(1);
		Assert.Equal(15, blade.transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void HookPicksTheFirstListedObjectOnceAndTheMarkerTurnsGreen()
	{
		Level(M.Mission5);
		HookPick hook = Add<HookPick>("Hook");
		Add<HookPick>("Hook2");
		hook.tagsToBePicked = new[] { "Wall", "Stairs" };
		hook.pickHand = Make("PickHand");
		hook.DropHand = Make("DropHand", null, false);
		AutoMaterials marker = Add<AutoMaterials>("Marker");
		marker.gameObject.AddComponent<MeshRenderer>();
		marker.red = new Material();
		marker.green = new Material();
		HideCubeAnim guide = Add<HideCubeAnim>("Guide");
		guide.cubeAnimation = Make("Cube");
		Run(0.1f);
		Assert.Same(marker.red, marker.GetComponent<MeshRenderer>().material);
		// Rock is not listed and is ignored, Wall is picked, and Stairs comes after a pick and is
		// ignored, so temp stays on the wall.
		Enter(hook, Body("Rock"));
		GameObject wall = Body("Wall");
		GameObject arrow = Make("Arrow", wall);
		Enter(hook, wall);
		Enter(hook, Body("Stairs"));
		Assert.Equal(wall.transform, hook.temp);
		// Picking hides the wall's child arrow and the pick hand and shows the drop hand.
		Assert.False(arrow.activeSelf || hook.pickHand.activeSelf);
		Assert.True(hook.DropHand.activeSelf);
		// After the hook moves, running through the six-second briefing lets the wall follow it to
		// the same position.
		hook.transform.position = new Vector3(4, 5, 6);
		Assert.Equal("Place On highlighted area.", Brief());
		Assert.Equal(hook.transform.position, wall.transform.position);
		Assert.Same(marker.green, marker.GetComponent<MeshRenderer>().material);
		Enter(guide, Body("Rock"));
		Assert.True(guide.cubeAnimation.activeSelf);
		Enter(guide, Body("PillerFork"));
		Assert.False(guide.cubeAnimation.activeSelf);
		guide.cubeAnimation.SetActive(true);
		Enter(guide, Body("Hook"));
		Assert.False(guide.cubeAnimation.activeSelf);
	}

	[Fact]
	public void LoaderTipsAtEachSpotAndTheFirstAndThirdUnloadsComplete()
	{
		Level();
		LoaderTroley loader = Add<LoaderTroley>("Loader");
		Fill(loader, null);
		loader.vehicle.AddComponent<Rigidbody>();
		Rigidbody body = loader.vehicle.GetComponent<Rigidbody>();
		Run(0.1f);
		// Each pass uses a new unLoad spot whose Pile child starts at zero scale.
		for (int unload = 1; unload <= 3; unload++)
		{
			GameObject spot = Body("unLoad");
			GameObject pile = Make("Pile", spot);
			pile.transform.localScale = Vector3.zero;
			Enter(loader, spot);
			Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
			Assert.Equal(100, body.drag);
			Assert.False(spot.GetComponent<BoxCollider>().enabled);
			// About 5 s in, the road particles are on; by 8.1 s the pile has grown to (0.4, 0.8,
			// 0.4) and the vehicle is free again with drag 0.15.
			Run(5.1f);
			Assert.True(loader.roadParticles.activeSelf);
			Run(3);
			Assert.Equal(new Vector3(0.4f, 0.8f, 0.4f), pile.transform.localScale);
			Assert.Equal(RigidbodyConstraints.None, body.constraints);
			Assert.Equal(0.15f, body.drag);
			// Only the first unload has completed by 8.1 s; by 13.2 s the first and third have,
			// while the second instead scales roadMaterial to 1.5 in x.
			Assert.Equal(unload == 1, Complete);
			// Put back to 1 so the next Run advances at normal speed.
			Time.timeScale = 1;
			Run(5.1f);
			Assert.Equal(unload != 2, Complete);
			Assert.Equal(unload == 2 ? 1.5f : 0, loader.roadMaterial.transform.localScale.x);
			// The used GameManager is switched off and a new one built, so Complete reads fresh
			// panels on the next pass.
			gm.gameObject.SetActive(false);
			NewGameManager();
		}
	}

	[Fact]
	public void ParkedMixerUnloadsForEightSecondsAndCompletes()
	{
		Level(M.Mission3);
		player.AddComponent<RCC_CarControllerV3>();
		CementMixer mixer = player.AddComponent<CementMixer>();
		mixer.mixer = Make("Drum", player).transform;
		mixer.thrower = Make("Thrower", player, false);
		mixer.thrower.AddComponent<CapsuleCollider>();
		MixerParking parking = Add<MixerParking>("Parking");
		parking.mixerUnloadButton = Make("Unload", null, false);
		Run(0.1f);
		Enter(parking, Body("Rock"));
		Assert.False(parking.mixerUnloadButton.activeSelf);
		// vehicleBody is a child of the player, and it is the player's Rigidbody that gets frozen.
		Enter(parking, Body("vehicleBody", player));
		Assert.Equal(RigidbodyConstraints.FreezeAll, player.GetComponent<Rigidbody>().constraints);
		Assert.True(parking.mixerUnloadButton.activeSelf);
		Assert.Equal("Press button to unload concrete", Brief());
		CF2Input.SetKey(KeyCode.U, true);
		Run(0.1f);
		CF2Input.SetKey(KeyCode.U, false);
		Assert.False(parking.mixerUnloadButton.activeSelf);
		Assert.True(mixer.thrower.activeSelf && mixer.thrower.GetComponent<CapsuleCollider>().enabled);
		// Completion lands between 7.8 s and 8.2 s after the tap; after it the thrower stops and
		// the truck is freed.
		Run(7.7f);
		Assert.False(Complete);
		Run(0.4f);
		Assert.True(Complete);
		Assert.False(mixer.thrower.activeSelf || mixer.thrower.GetComponent<CapsuleCollider>().enabled);
		Assert.Equal(RigidbodyConstraints.None, player.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void ConcretePipeShowsOnBAndTheSecondLooseRoadMatCompletes()
	{
		Level();
		ConcreteMixer mixer = Add<ConcreteMixer>("Mixer");
		mixer.throwingPipe = Make("Pipe", null, false);
		Run(0.1f);
		CF2Input.SetKey(KeyCode.B, true);
		Run(0.1f);
		Assert.True(mixer.throwingPipe.activeSelf);
		// A roadMat under a parent (Truck) is ignored. A loose one is destroyed within a frame,
		// which Unity's bool conversion of a destroyed object reports as false. The second loose
		// one completes the level.
		Enter(mixer, Body("roadMat", Make("Truck")));
		GameObject first = Body("roadMat");
		Enter(mixer, first);
		Run(0.1f);
		Assert.False(first);
		Assert.False(Complete);
		Enter(mixer, Body("roadMat"));
		Assert.True(Complete);
	}

	[Fact]
	public void ForkliftTakesControlWhileItsBaseRisesForEightSeconds()
	{
		Level();
		AutoLift lift = Add<AutoLift>("Lift");
		Fill(lift, null);
		lift.baseLifter.SetActive(true);
		Run(0.1f);
		RCC_CarControllerV3 car = player.GetComponent<RCC_CarControllerV3>();
		// Rock changes nothing; Lifter takes control away from the player's car.
		Enter(lift, Body("Rock"));
		Assert.True(car.canControl);
		Enter(lift, Body("Lifter"));
		Assert.False(car.canControl);
		// Control stays off through 7.9 s with the base below its end height, and returns by 8.2 s
		// with y at exactly 0.06349.
		Run(7.8f);
		Assert.False(car.canControl);
		Assert.InRange(lift.baseLifter.transform.localPosition.y, 0.06f, 0.0634f);
		Run(0.3f);
		Assert.True(car.canControl);
		Assert.Equal(0.06349f, lift.baseLifter.transform.localPosition.y);
		Assert.False(lift.frontUp.activeSelf);
	}

	[Fact]
	public void OnlyTheHouseHoldingTheBombBlastsOnB()
	{
		Level();
		FreeLookCam cam = Add<FreeLookCam>("FreeLookCam");
		GameObject target = Make("lv_cam_tg");
		BlastingHouse[] houses = new BlastingHouse[2];
		for (int i = 0; i < 2; i++)
		{
			houses[i] = Add<BlastingHouse>("House");
			houses[i].gameObject.AddComponent<MeshRenderer>();
			// blastParticle is set before Fill and so kept, while bombBtn is a Transform that Fill
			// does not touch.
			houses[i].blastParticle = Make("Blast", null, true, "Blast");
			Fill(houses[i], null);
			houses[i].bombBtn = Make("BombBtn").transform;
		}
		Run(0.1f);
		CF2Input.SetKey(KeyCode.B, true);
		Run(0.1f);
		CF2Input.SetKey(KeyCode.B, false);
		Assert.True(houses[0].GetComponent<MeshRenderer>().enabled);
		GameObject bomb = Body("Bomb");
		// The bomb is destroyed after a frame, and house 0 then shows its bomb and its button.
		Enter(houses[0], bomb);
		Run(0.1f);
		Assert.False(bomb);
		Assert.True(houses[0].bombInsideHouse.activeSelf && houses[0].bombBtn.gameObject.activeSelf);
		CF2Input.SetKey(KeyCode.B, true);
		Run(0.1f);
		CF2Input.SetKey(KeyCode.B, false);
		// The two blast particles made above plus one more object tagged Blast gives 3.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Blast").Length);
		Assert.False(houses[0].GetComponent<MeshRenderer>().enabled || houses[0].bombBtn.gameObject.activeSelf);
		Assert.True(houses[1].GetComponent<MeshRenderer>().enabled);
		Assert.Same(target.transform, cam.Target);
		// The level completes between 4.9 s and 5.1 s after the blast, and house 0 is destroyed by
		// 9.1 s.
		Run(4.8f);
		Assert.False(Complete);
		Run(0.2f);
		Assert.True(Complete);
		Assert.True(houses[0]);
		Run(4);
		Assert.False(houses[0]);
	}

	[Fact]
	public void ParkedVehicleFreezesAfterAQuarterSecondAndTheMissionMovesOn()
	{
		Level(M.Mission5);
		ParkingPlace place = Add<ParkingPlace>("Parking");
		Run(0.1f);
		Rigidbody body = player.GetComponent<Rigidbody>();
		// A Rock child of the player is ignored; the vehicleBody child freezes the Rigidbody
		// between 0.2 s and 0.3 s after entry.
		Enter(place, Body("Rock", player));
		Enter(place, Body("vehicleBody", player));
		Run(0.2f);
		Assert.True(body.useGravity);
		Run(0.1f);
		Assert.False(body.useGravity);
		Assert.True(body.isKinematic);
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Assert.Equal("Place On highlighted area.", Brief());
	}

	[Fact]
	public void CementReachingTheTargetCompletesAndTheTargetKeepsPunching()
	{
		Level();
		LevelComplete target = Add<LevelComplete>("Target");
		// The target's scale is punched: off one at 0.9 s, back to one at 4.1 s, off again at 5.6
		// s.
		Run(0.9f);
		Assert.NotEqual(Vector3.one, target.transform.localScale);
		Run(3.2f);
		Assert.Equal(Vector3.one, target.transform.localScale);
		Run(1.5f);
		Assert.NotEqual(Vector3.one, target.transform.localScale);
		Enter(target, Body("Rock"));
		Assert.False(Complete);
		Enter(target, Body("Cement"));
		Assert.True(Complete);
	}

	static (Text, Image) Bar()
	{
		return (Add<Text>("Percent"), Add<Image>("Fill"));
	}

	[Fact]
	public void EachTreeCountsOnceAndTheLevelCompletesAt60Percent()
	{
		Level();
		GameObject[] trees = new GameObject[5];
		for (int i = 0; i < 5; i++) trees[i] = Body("Tree");
		Level1AI ai1 = Add<Level1AI>("Level1AI");
		(ai1.workPercentValue, ai1.workPercentFillImg) = Bar();
		ai1.completeWork = Make("Work");
		CleanerBulldozer dozer = Add<CleanerBulldozer>("Dozer");
		dozer.levelAI = ai1;
		dozer.particleOfPile = Make("Pile");
		Run(0.1f);
		// Rock is ignored and a second entry of the same tree is not counted: one tree reads
		// 54.0%, and two read 81.0%, past the 60% that completes the level.
		Enter(dozer, Body("Rock"));
		Enter(dozer, trees[0]);
		Enter(dozer, trees[0]);
		Assert.Equal("54.0%", ai1.workPercentValue.text);
		Assert.False(Complete);
		// The fill catches up with the text over time, reaching 0.54 after 1.1 s, by which point
		// the tree has shrunk to zero.
		Run(1.1f);
		Assert.Equal(Vector3.zero, trees[0].transform.localScale);
		Assert.Equal(0.54f, ai1.workPercentFillImg.fillAmount, 3);
		Enter(dozer, trees[1]);
		Assert.Equal("81.0%", ai1.workPercentValue.text);
		Assert.True(Complete);
		// After 14 s a third tree reads 100%, and 4 s later the fill is full and completeWork has
		// shrunk to zero.
		Run(14);
		Enter(dozer, trees[2]);
		Assert.Equal("100%", ai1.workPercentValue.text);
		Run(4);
		Assert.Equal(1, ai1.workPercentFillImg.fillAmount);
		Assert.Equal(Vector3.zero, ai1.completeWork.transform.localScale);
	}

	[Fact]
	public void EachGrassPatchCountsOnceAndTheMissionMovesOnAt60Percent()
	{
		Level(M.Mission5);
		GameObject[] patches = new GameObject[5];
		for (int i = 0; i < 5; i++) (patches[i] = Body("Grass")).AddComponent<MeshRenderer>();
		GrassGrow grass = Add<GrassGrow>("Grass");
		(grass.workPercentValue, grass.workPercentFillImg) = Bar();
		grass.grassMat = new Material();
		Run(0.1f);
		// The readout starts at 20.0%; Rock and a repeated patch add nothing, so one patch brings
		// it to 40.0% and a second moves the briefing on.
		Assert.Equal("20.0%", grass.workPercentValue.text);
		Enter(grass, Body("Rock"));
		Enter(grass, patches[0]);
		Enter(grass, patches[0]);
		Assert.Equal("40.0%", grass.workPercentValue.text);
		Assert.Same(grass.grassMat, patches[0].GetComponent<MeshRenderer>().material);
		Assert.Equal("Pick stairs", Brief());
		Enter(grass, patches[1]);
		Assert.Equal("Place On highlighted area.", Brief());
	}

	[Fact]
	public void EachStoneCountsOnceAndTheLevelCompletesAt99Percent()
	{
		Level();
		GameObject[] stones = new GameObject[100];
		// Stones get a MeshCollider because Make adds none and Enter passes the object's collider.
		for (int i = 0; i < 100; i++) (stones[i] = Make("Stone", null, true, "Stone")).AddComponent<MeshCollider>();
		RoadRoller roller = Add<RoadRoller>("Roller");
		(roller.workPercentValue, roller.workPercentFillImg) = Bar();
		Run(0.1f);
		// Each of the 100 stones counts 1%, shown with two decimals; a repeated stone is not
		// counted.
		Assert.Equal("0.00%", roller.workPercentValue.text);
		Enter(roller, stones[0]);
		Enter(roller, stones[0]);
		Assert.Equal("1.00%", roller.workPercentValue.text);
		// A rolled stone is flattened within 1 s and destroyed by 2.1 s.
		Run(1);
		Assert.InRange(stones[0].transform.localScale.y, 0.1f, 0.99f);
		Run(1.1f);
		Assert.False(stones[0]);
		for (int i = 1; i < 98; i++) Enter(roller, stones[i]);
		Assert.Equal("98.00%", roller.workPercentValue.text);
		// 98 stones do not complete the level; the 99th does.
		Assert.False(Complete);
		Enter(roller, stones[98]);
		Assert.True(Complete);
	}
}
