/*
 * Checks the game's building and effect scripts by putting together small object trees, advancing
 * simulated time with Run, delivering trigger and collision events with Enter and Hit, and
 * asserting on the objects afterwards. Many tests bracket a delay: they run just short of it,
 * assert that nothing has happened yet, then run just past it. Tests tied to a mission start it
 * with Level and read the briefing through Brief to see how many steps the mission moved on.
 * Drawn, Shown, Road and Crane build the renderers, materials and child objects that the scripts
 * reach for.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;
using M = MissionAI.Mission;

public class BuildingTests : Play
{
	/// <summary>
	/// Mission5's second briefing, after "Pick stairs". Reading it shows the mission moved on by
	/// exactly one step.
	/// </summary>
	const string Step1 = "Place On highlighted area.";

	/// <summary>
	/// Four distinct materials, so Assert.Same can tell which one a script picked. Road maps
	/// indexes 0 to 3 to level3 through level6.
	/// </summary>
	static Material[] Mats() { return new[] { new Material(), new Material(), new Material(), new Material() }; }

	/// <summary>
	/// Each call gets its own material, so a test can tell a swapped material from the original.
	/// </summary>
	static GameObject Drawn(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<MeshRenderer>().material = new Material();
		return go;
	}

	/// <summary>
	/// Puts the component on a drawn object, so the script finds a MeshRenderer on its own object.
	/// </summary>
	static T Shown<T>(string name) where T : Component, new() { return Drawn(name).AddComponent<T>(); }

	static roadConstruction Road(Material[] m)
	{
		roadConstruction road = Shown<roadConstruction>("Road");
		road.gameObject.AddComponent<BoxCollider>();
		(road.level3, road.level4, road.level5, road.level6) = (m[0], m[1], m[2], m[3]);
		// The base quad is a separate drawn object, so its material and tiling can be checked
		// apart from thisQuad.
		road.mainSingleQuad = Drawn("Base").GetComponent<MeshRenderer>();
		return road;
	}

	/// <summary>
	/// Each row gives the material index expected on thisQuad, the one expected on the base quad
	/// (-1 skips the base checks) and the base's x tiling. For example, level 13 expects m[2]
	/// (level5) on thisQuad and m[1] (level4) on the base, tiled 2.
	/// </summary>
	[Theory]
	[InlineData(10, 0, -1, 0)]
	[InlineData(5, 1, 0, 10)]
	[InlineData(13, 2, 1, 2)]
	[InlineData(7, 3, 2, 10)]
	public void RoadMaterialsFollowTheLevelPair(int level, int quad, int main, float tiling)
	{
		Preferences.Instance.Level = level;
		Material[] m = Mats();
		roadConstruction road = Road(m);
		// The choice is expected within 1.1 s, and thisQuad stays hidden until the road is
		// reached.
		Run(1.1f);
		Assert.False(road.thisQuad.enabled);
		Assert.Same(m[quad], road.thisQuad.material);
		if (main >= 0) Assert.Equal(tiling, road.mainSingleQuad.material.mainTextureScale.x);
		if (main >= 0) Assert.Same(m[main], road.mainSingleQuad.material);
	}

	[Fact]
	public void RoadQuadRevealsOnceAndMovesTheMissionOnAndConcreteSpreads()
	{
		Level(M.Mission5);
		roadConstruction road = Road(Mats());
		spreadConcrete concrete = Add<spreadConcrete>("Concrete");
		concrete.gameObject.AddComponent<CapsuleCollider>();
		Fill(concrete, null);
		Run(0.1f);
		// A Rock-tagged body must not reveal the quad; the level3 body that follows does.
		Enter(road, Body("Rock"));
		Assert.False(road.thisQuad.enabled);
		Enter(road, Body("level3"));
		Enter(concrete, Body("level4"));
		Assert.True(road.thisQuad.enabled && concrete.p1.activeSelf && concrete.p2.activeSelf);
		// The road's collider is switched off, so a second level3 body cannot trigger the reveal
		// again.
		Assert.False(road.GetComponent<BoxCollider>().enabled);
		Run(1.6f);
		// Assert.False on the component itself checks that the concrete object has been destroyed,
		// not only hidden.
		Assert.False(concrete.p1.activeSelf || concrete.p2.activeSelf || concrete);
		// Two seconds after the level starts, the first briefing still shows. The mission moves on
		// later, and the full read that follows shows a single step taken.
		Assert.Equal("Pick stairs", Brief(0.3f));
		Assert.Equal(Step1, Brief());
	}

	[Fact]
	public void RiverStoneChangesOnceAndMovesTheMissionOn()
	{
		Level(M.Mission5);
		StoneInRiver stone = Shown<StoneInRiver>("Stone");
		stone.roadMaterial = new Material();
		stone.paintMaterial = new Material();
		stone.tag = "River";
		Run(0.1f);
		// Only the first body takes effect: the stone ends with roadMaterial, not paintMaterial.
		// Its tag is cleared, so the Painter body is ignored.
		Enter(stone, Body("roadMaker"));
		Enter(stone, Body("Painter"));
		Assert.Same(stone.roadMaterial, stone.GetComponent<MeshRenderer>().material);
		Assert.Equal("Untagged", stone.tag);
		Assert.Equal(Step1, Brief());
	}

	/// <summary>
	/// Child 0 is the tree and child 1 the pole, both hidden until loaded. Tests use these indexes
	/// as the load slot.
	/// </summary>
	static GameObject Crane(string tag)
	{
		GameObject crane = Body(tag);
		Make("Tree", crane, false);
		Make("Pole", crane, false);
		return crane;
	}

	[Fact]
	public void CranesLoadATreeOrALampOnce()
	{
		GameObject crane = Crane("AutoCranes");
		TreeOnCrane tree = Add<TreeOnCrane>("Tree");
		LampOnCrane lamp = Add<LampOnCrane>("Lamp");
		// A Rock-tagged body is ignored; only the crane tag loads.
		Enter(tree, Body("Rock"));
		Enter(tree, crane);
		Enter(lamp, crane);
		Assert.True(crane.transform.GetChild(0).gameObject.activeSelf && crane.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(tree.gameObject.activeSelf || lamp.gameObject.activeSelf);
		// Once the crane already carries a tree, a second tree is left in place and stays active.
		TreeOnCrane second = Add<TreeOnCrane>("Tree");
		Enter(second, crane);
		Assert.True(second.gameObject.activeSelf);
	}

	/// <summary>
	/// Level 7 loads the tree (child 0) and level 8 the pole (child 1). Only the Crane tag moves
	/// the mission on; AutoCranes leaves "Pick stairs" showing.
	/// </summary>
	[Theory]
	[InlineData(7, "Crane", 0)]
	[InlineData(8, "Crane", 1)]
	[InlineData(7, "AutoCranes", 0)]
	[InlineData(8, "AutoCranes", 1)]
	public void ASpotBecomesATreeInLevel7AndALightPoleInLevel8(int level, string tag, int load)
	{
		Preferences.Instance.Level = level;
		Level(M.Mission5);
		TreeAndLightTower spot = Shown<TreeAndLightTower>("Spot");
		spot.gameObject.AddComponent<CapsuleCollider>();
		Make("Tree", spot.gameObject);
		Make("Pole", spot.gameObject);
		// Both particle fields share one object, because the test only needs each to be set.
		spot.particleOfTree = spot.partcleOfLightPole = Make("Fx");
		spot.callMissionDone = true;
		Run(0.1f);
		GameObject crane = Crane(tag);
		// An empty crane is entered first. Only AutoCranes hides the spot's renderer at this
		// point.
		Enter(spot, crane);
		Assert.Equal(tag == "AutoCranes", !spot.GetComponent<MeshRenderer>().enabled);
		// Loading the child before the second Enter is what makes the spot build. For example,
		// level 8 with Crane ends with the pole shown on the spot, the tree hidden, and Step1 as
		// the briefing.
		crane.transform.GetChild(load).gameObject.SetActive(true);
		Enter(spot, crane);
		Assert.False(crane.transform.GetChild(load).gameObject.activeSelf || spot.GetComponent<MeshRenderer>().enabled);
		Assert.True(spot.transform.GetChild(load).gameObject.activeSelf);
		Assert.False(spot.transform.GetChild(1 - load).gameObject.activeSelf);
		Assert.Equal(tag == "Crane" ? Step1 : "Pick stairs", Brief());
	}

	[Fact]
	public void PillarSpotLoadsTheFirstPickAbleAndClosesAfterFourSeconds()
	{
		Level(M.Mission5);
		LoadPiller spot = Add<LoadPiller>("Spot");
		spot.gameObject.AddComponent<BoxCollider>();
		spot.temp = Make("Pillar", null, false);
		Run(0.1f);
		// Two PickAble bodies arrive. Only the first is taken and hidden; the second stays.
		GameObject first = Body("PickAble"), second = Body("PickAble");
		Enter(spot, first);
		Enter(spot, second);
		Assert.False(first.activeSelf);
		Assert.True(second.activeSelf && spot.temp.activeSelf);
		// At 3.8 s after loading, the collider is still on, and by 4.1 s it is off. The spot
		// therefore closes about four seconds after it takes a pillar.
		Assert.Equal(Step1, Brief(3.8f));
		Assert.True(spot.GetComponent<BoxCollider>().enabled);
		Run(0.3f);
		Assert.False(spot.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void PlacedFrontGrowsFreesTheHookAndMovesTheMissionOn()
	{
		Level(M.Mission5);
		HookPick hook = Add<HookPick>("Hook");
		hook.tagsToBePicked = new[] { "Front" };
		ShoppingPlazaFront plaza = Shown<ShoppingPlazaFront>("Plaza");
		plaza.gameObject.AddComponent<BoxCollider>();
		Transform built = Make("Built", plaza.gameObject).transform;
		built.localScale = new Vector3(2, 2, 2);
		// At start the plaza shrinks its built part to zero scale; the 2,2,2 scale set here is
		// expected back once the front is placed.
		Run(0.2f);
		Assert.Equal(Vector3.zero, built.localScale);
		GameObject part = Body("Front");
		// Picking the Front part moves the mission on once, to Step1.
		Enter(hook, part);
		Assert.Equal(Step1, Brief());
		// Placing the part frees the hook (picked false, temp null), hides the plaza's highlight
		// and clears the part's tag so it cannot be placed twice.
		Enter(plaza, part);
		Assert.False(HookPick.picked || plaza.GetComponent<MeshRenderer>().enabled);
		Assert.Null(hook.temp);
		Assert.Equal("Untagged", part.tag);
		// Step1 still shows 2.9 s after placing; by 3.1 s the built part has regrown, the placed
		// part is destroyed, and the mission is on its third step.
		Assert.Equal(Step1, Brief(2.9f));
		Run(0.2f);
		Assert.Equal(new Vector3(2, 2, 2), built.localScale);
		Assert.False(part);
		Assert.Equal("Pick next stairs", Brief());
	}

	[Fact]
	public void ChairPairsGrowPerPressAndThePressAfterTheLastCompletes()
	{
		Level(M.Mission10);
		CinemaChairs chairs = Add<CinemaChairs>("Chairs");
		Transform[] c = new Transform[4];
		// Chairs alternate y scale 1 and 2 (1 + i % 2). For example, c[1] starts at 1,2,1, and
		// that exact scale is expected back after its pair grows.
		for (int i = 0; i < 4; i++) (c[i] = Make("Chair", chairs.gameObject).transform).localScale = new Vector3(1, 1 + i % 2, 1);
		chairs.prtcle = Make("Fx");
		chairs.camAnim = Make("Cam");
		chairs.camAnim.AddComponent<Animator>();
		// After 1.2 s every chair is expected at zero scale, waiting to be grown.
		Run(1.2f);
		Assert.Equal(Vector3.zero, c[0].localScale);
		// Each press grows the next pair: the first press restores c[0] and c[1] while c[2] stays
		// at zero.
		chairs.MakingChair();
		Run(1.1f);
		Assert.Equal(new Vector3(1, 2, 1), c[1].localScale);
		Assert.Equal(Vector3.zero, c[2].localScale);
		chairs.MakingChair();
		Run(1.1f);
		Assert.Equal(Vector3.one, c[2].localScale);
		// The chair button is switched on by hand, so that the completing press can be seen hiding
		// it.
		ai.chairButton.SetActive(true);
		chairs.MakingChair();
		Assert.True(chairs.camAnim.GetComponent<Animator>().GetBool("LComplete"));
		Assert.False(ai.chairButton.activeSelf);
		// Completion is expected between 14.8 and 15.2 s after the final press.
		Run(14.8f);
		Assert.False(Complete);
		Run(0.4f);
		Assert.True(Complete);
	}

	[Fact]
	public void ShoesGoToTheirSlotsAndThePressAfterTheLastCompletes()
	{
		Level();
		// The placer's object starts inactive, so every field is set before it is switched on.
		GameObject go = Make("Placer", null, false);
		ShoePlacer placer = go.AddComponent<ShoePlacer>();
		placer.shoe = Drawn("Shoe");
		Button button = Add<Button>("ShoeBtn");
		placer.shoeBtn = button.gameObject;
		placer.shoeParent = Make("Shelf").transform;
		placer.shoeParent.position = new Vector3(5, 0, 0);
		// The slots sit at local 0,1,0 and 1,1,0 under a shelf at 5,0,0, so at world 5,1,0 and
		// 6,1,0.
		for (int i = 0; i < 2; i++) Drawn("Slot", placer.shoeParent.gameObject).transform.localPosition = new Vector3(i, 1, 0);
		go.SetActive(true);
		Run(0.1f);
		for (int i = 0; i < 2; i++)
		{
			// Each press disables the button for about a second. It places a shoe copy as the
			// shelf's next child (index 2 + i, after the two slots) at slot i, wearing that slot's
			// material. For example, i = 1 gives child 3 at 6,1,0.
			placer.PlaceShoe();
			Assert.False(button.enabled);
			Run(1.1f);
			Assert.True(button.enabled);
			Transform shoe = placer.shoeParent.GetChild(2 + i);
			Assert.Equal(new Vector3(5 + i, 1, 0), shoe.position);
			Assert.Same(placer.shoeParent.GetChild(i).GetComponent<MeshRenderer>().material, shoe.GetComponent<MeshRenderer>().material);
		}
		// The press after the last slot hides the button, and completion follows between 2.9 and
		// 3.1 s later.
		placer.PlaceShoe();
		Assert.False(placer.shoeBtn.activeSelf);
		Run(2.9f);
		Assert.False(Complete);
		Run(0.2f);
		Assert.True(Complete);
	}

	[Fact]
	public void ShopPiecesFlyInPerPressAndThePressAfterTheLastCompletes()
	{
		Level();
		// The CamTarget-tagged object is where each piece first appears.
		Make("Target", null, true, "CamTarget").transform.position = new Vector3(0, 10, 0);
		LapTopShop shop = Add<LapTopShop>("Shop");
		shop.transform.position = new Vector3(100, 0, 0);
		for (int i = 0; i < 2; i++) Make("Piece", shop.gameObject).transform.localPosition = new Vector3(i, 0, 0);
		Button button = Add<Button>("Btn");
		Run(0.1f);
		for (int i = 0; i < 2; i++)
		{
			Transform piece = shop.transform.GetChild(i);
			Assert.False(piece.gameObject.activeSelf);
			// A press shows the next piece at the camera target, scaled 10, and disables the
			// button. Within 0.6 s the piece is expected back at its own local position and unit
			// scale, with the button enabled.
			shop.MakingShop(button.gameObject);
			Assert.Equal(new Vector3(10, 10, 10), piece.localScale);
			Assert.Equal(new Vector3(0, 10, 0), piece.position);
			Assert.True(piece.gameObject.activeSelf);
			Assert.False(button.enabled);
			Run(0.6f);
			Assert.Equal(Vector3.one, piece.localScale);
			Assert.Equal(new Vector3(i, 0, 0), piece.localPosition);
			Assert.True(button.enabled);
		}
		Assert.False(Complete);
		// With no pieces left, the next press completes the level at once, with no delay.
		shop.MakingShop(button.gameObject);
		Assert.True(Complete);
	}

	[Fact]
	public void ShipHouseGoesOnAnIslandHouseWhileTheWallHoldsTheVehicle()
	{
		Level(M.Mission5);
		GameObject label = Make("Label", Make("PlaceBtn", null, true, "HousePlacerBtn"), false);
		GameObject rcc = Make("RCC", null, true, "CarControl");
		StoppingWall wall = Add<StoppingWall>("Wall");
		wall.gameObject.AddComponent<BoxCollider>();
		HouseMakingShip ship = Add<HouseMakingShip>("Ship");
		ship.rccCam = Make("RccCam");
		ship.myCam = Make("MyCam", null, false);
		Transform hook = Make("Hook", ship.gameObject).transform;
		RopeTrigger rope = Add<RopeTrigger>("Rope");
		GameObject carried = Make("RopeHouse", rope.gameObject, false);
		Run(0.1f);
		// The wall holds the player: its body is frozen on all axes, the CarControl object is off
		// and the house-placer label shows.
		Hit(wall, player);
		Rigidbody body = player.GetComponent<Rigidbody>();
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Assert.False(rcc.activeSelf);
		Assert.True(label.activeSelf);
		// Placer swaps to the ship's own camera for about three seconds and hides the label.
		ship.Placer();
		Assert.True(ship.myCam.activeSelf && !ship.rccCam.activeSelf && !label.activeSelf);
		Run(3.1f);
		Assert.True(ship.rccCam.activeSelf && !ship.myCam.activeSelf);
		// After eight seconds the ship is expected turned to 270 degrees, at unit scale, with the
		// hook lowered to local y 25. The player stays frozen throughout.
		Run(5);
		// Comparing one array checks the three values together.
		Assert.Equal(new[] { 270f, 1f, 25f }, new[] { ship.transform.localEulerAngles.y, ship.transform.localScale.x, hook.localPosition.y });
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		GameObject shipHouse = Body("ShipHouse");
		Make("Base", shipHouse);
		GameObject roof = Make("Roof", shipHouse);
		GameObject island = Body("IslandHouse");
		island.AddComponent<MeshRenderer>();
		GameObject done = Make("Built", island, false);
		// Reaching the island before the ship house has been picked does nothing: the tag stays.
		Enter(rope, island);
		Assert.Equal("IslandHouse", island.tag);
		// Picking the ship house hides its roof and shows the house carried on the rope.
		Enter(rope, shipHouse);
		Assert.False(roof.activeSelf);
		Assert.True(carried.activeSelf);
		// Dropping on the island builds the house there, hides the rope house and island
		// highlight, and untags the island so it cannot be built twice.
		Enter(rope, island);
		Assert.False(carried.activeSelf || island.GetComponent<MeshRenderer>().enabled);
		Assert.True(done.activeSelf);
		Assert.Equal("Untagged", island.tag);
		// After about six more seconds the mission has moved on once, and the player, wall and car
		// controls are released.
		Assert.Equal(Step1, Brief(2.1f + 4));
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
		Assert.False(wall.GetComponent<BoxCollider>().enabled || RopeTrigger.houseplaced || label.activeSelf);
		Assert.True(rcc.activeSelf);
	}

	/// <summary>
	/// Level 4 shows the bare structure on its own about two seconds in; level 5 waits for the
	/// rope. Either way, Rope and then Paint show the bare and complete houses.
	/// </summary>
	[Theory]
	[InlineData(4, true)]
	[InlineData(5, false)]
	public void AutoHousesAppearAndSwap(int level, bool structure)
	{
		Preferences.Instance.Level = level;
		AutoHousing house = Add<AutoHousing>("House");
		GameObject bare = Drawn("Structure", house.gameObject);
		GameObject complete = Drawn("Complete", house.gameObject);
		house.particle = house.paintParticle = Make("Fx");
		AutoRope rope = Add<AutoRope>("Rope");
		rope.ropeHouse = Make("RopeHouse");
		rope.shipAutoHouse = Make("ShipHouse", null, false);
		// Nothing shows at 1.9 s; by 2.1 s the level decides whether the structure appears.
		Run(1.9f);
		Assert.False(bare.activeSelf || complete.activeSelf);
		Run(0.2f);
		Assert.Equal(structure, bare.activeSelf);
		Enter(house, Body("Rope"));
		Assert.True(bare.activeSelf);
		Enter(house, Body("Paint"));
		Assert.True(complete.activeSelf);
		// An island drop shows the ship house and keeps the rope house for about a second before
		// hiding it.
		Enter(rope, Body("IslandAutoHouse"));
		Assert.True(rope.shipAutoHouse.activeSelf && rope.ropeHouse.activeSelf);
		Run(1.1f);
		Assert.False(rope.ropeHouse.activeSelf);
		// A ship pick brings the rope house back and hides the ship house again.
		Enter(rope, Body("ShipAutoHouse"));
		Assert.True(rope.ropeHouse.activeSelf);
		Assert.False(rope.shipAutoHouse.activeSelf);
	}

	[Fact]
	public void PassengerWalksToTheTaxiBoardsAndTheStopCloses()
	{
		StoppingTaxi stop = Add<StoppingTaxi>("Stop");
		stop.gameObject.AddComponent<BoxCollider>();
		Fill(stop, null);
		stop.blackScreen.AddComponent<Image>();
		stop.marker.SetActive(true);
		GameObject car = Make("Taxi", null, true, "MainPlayer");
		car.transform.position = new Vector3(8, 0, 0);
		Run(0.1f);
		// Only the MainPlayer-tagged car at x 8 starts the passenger walking.
		Hit(stop, car);
		Assert.True(stop.passenger.activeSelf);
		// Four seconds in, the passenger is still on the way, somewhere near x 4.
		Run(4);
		Assert.InRange(stop.passenger.transform.position.x, 3.5f, 4.5f);
		// By 8.1 s the passenger has boarded and the marker is gone, but the stop's collider stays
		// on for about another second.
		Run(4.1f);
		Assert.False(stop.passenger.activeSelf || stop.marker.activeSelf);
		Assert.True(stop.GetComponent<BoxCollider>().enabled);
		// The collider goes off together with the black screen, and the screen clears a second
		// after that.
		Run(1);
		Assert.False(stop.GetComponent<BoxCollider>().enabled || !stop.blackScreen.activeSelf);
		Run(1);
		Assert.False(stop.blackScreen.activeSelf);
	}

	[Fact]
	public void WateringButtonStartsTheWaterAndOpensThePivot()
	{
		watering water = Add<watering>("Watering");
		Fill(water, null);
		water.waterParticles.SetActive(true);
		water.pivot.AddComponent<BoxCollider>();
		// At start the water is off and the pivot cannot be touched until the button is pressed.
		Run(0.1f);
		Assert.False(water.waterParticles.activeSelf || water.pivot.GetComponent<BoxCollider>().enabled);
		water.WateringP();
		Assert.True(water.waterParticles.activeSelf && water.pivot.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void AStoneIsThrownDownEveryFifthOfASecondAndGoneAfterFive()
	{
		ThrowObjects thrower = Add<ThrowObjects>("Thrower");
		thrower.player = Make("Player").transform;
		thrower.throwForce = 100;
		thrower.stone = Make("Stone", null, true, "Stone");
		// At 0.25 s there are two Stone-tagged objects, the template and one thrown copy; at 0.45
		// s there are three. That is one throw every 0.2 s.
		Run(0.25f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Stone").Length);
		Run(0.2f);
		GameObject[] stones = GameObject.FindGameObjectsWithTag("Stone");
		Assert.Equal(3, stones.Length);
		Rigidbody rb = stones[1].GetComponent<Rigidbody>();
		// A thrown copy is expected to move down at 2 units per second with a mass of 500.
		Assert.Equal(new Vector3(0, -2, 0), rb.velocity);
		Assert.Equal(500, rb.mass);
		// Each thrown copy is destroyed within five seconds.
		Run(5);
		Assert.False(stones[1]);
	}

	[Fact]
	public void TrafficSpawnsFromTemplatesDrivesAndIsRemoved()
	{
		TrafficAI traffic = Add<TrafficAI>("Traffic");
		// Three Car-tagged children: two car templates and, at index 2, an end point at z 50.
		for (int i = 0; i < 3; i++) Make(i < 2 ? "Car" : "End", traffic.gameObject, true, "Car");
		traffic.transform.GetChild(2).position = new Vector3(0, 0, 50);
		TrafficCreater creator = Add<TrafficCreater>("Creator");
		creator.transform.localEulerAngles = new Vector3(0, 90, 0);
		creator.cars.Add(Add<TrafficMover>("Bus").gameObject);
		TrafficMover mover = Add<TrafficMover>("Mover");
		// life 2 is expected to destroy the mover between 2 and 2.1 s.
		mover.life = 2;
		Run(1);
		GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
		// After one second one clone has been made from a template. It is scaled 60, while the
		// template itself is shrunk to zero, and it has driven to z 5 to 7.5. The mover has gone
		// back 5 units.
		Assert.Equal(4, cars.Length);
		Assert.Equal("Car(Clone)", cars[3].name);
		Assert.Equal(new Vector3(60, 60, 60), cars[3].transform.localScale);
		Assert.Equal(Vector3.zero, traffic.transform.GetChild(0).localScale);
		Assert.InRange(cars[3].transform.position.z, 5, 7.5f);
		Assert.Equal(-5, mover.transform.position.z, 3);
		Run(1.1f);
		Assert.False(mover);
		// The creator spawns nothing for about two seconds, then one car by three seconds.
		Assert.Equal(0, creator.transform.childCount);
		Run(1);
		Assert.Equal(1, creator.transform.childCount);
		// The clone is removed within five more seconds, while the creator's car has driven about
		// 25 units along x. A second creator car follows within the next five seconds.
		Run(5);
		Assert.False(cars[3]);
		Assert.InRange(creator.transform.GetChild(0).position.x, -26, -25);
		Run(5);
		Assert.Equal(2, creator.transform.childCount);
	}

	[Fact]
	public void CutScenesFlyInGlideAndSlideThePanel()
	{
		player = Make("Player", null, true, "MainPlayer");
		FreeLookCam free = Add<FreeLookCam>("FreeCam");
		MovingCam cam = Add<MovingCam>("Cam");
		cam.pt1 = Make("Pt1").transform;
		cam.pt1.position = new Vector3(10, 0, 0);
		cam.pt1.localEulerAngles = new Vector3(0, 90, 0);
		autoFillComplete glide = Add<autoFillComplete>("Glide");
		glide.target = cam.pt1;
		helpingFriendsPanel panel = Add<helpingFriendsPanel>("Panel");
		panel.transform.position = new Vector3(5, 5, 0);
		// At 5.1 s the cut scene has hidden the player and the free-look camera, and the panel has
		// slid to the origin.
		Run(5.1f);
		Assert.False(player.activeSelf || free.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, panel.transform.position);
		// By 10.1 s the moving camera sits on pt1 with its yaw of 90, while the glide is still on
		// its way, between x 3 and 4.
		Run(5);
		Assert.Equal(cam.pt1.position, cam.transform.position);
		Assert.Equal(90, cam.transform.localEulerAngles.y);
		Assert.InRange(glide.transform.position.x, 3, 4);
		// The panel slides back to 5,5,0 about a second later, and the glide reaches pt1 in the
		// end.
		Run(1.1f);
		Assert.Equal(new Vector3(5, 5, 0), panel.transform.position);
		Run(20);
		Assert.Equal(cam.pt1.position, glide.transform.position);
	}

	[Fact]
	public void TrackSceneAtHalfSpeedCompletes()
	{
		Level();
		carsOnTrack track = Add<carsOnTrack>("Track");
		Fill(track, null);
		track.rccCam.SetActive(true);
		Run(0.1f);
		// The track scene halves the time scale and swaps to its own camera.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(track.myCam.activeSelf && !track.rccCam.activeSelf);
		// Completion falls between 13.8 and 14.2 s of Run time.
		Run(13.7f);
		Assert.False(Complete);
		Run(0.4f);
		Assert.True(Complete);
	}

	[Fact]
	public void EffectsBlinkPulseShakeScrollAndHang()
	{
		AnimatObjects arrow = Shown<AnimatObjects>("Arrow");
		(arrow.mat1, arrow.mat2, arrow.arrwo, arrow.arrow) = (new Material(), new Material(), arrow.GetComponent<MeshRenderer>(), arrow.gameObject);
		arrow.newSize = Vector3.one;
		arrow.pointingArea = Make("Area");
		arrow.animatpointingArea = true;
		ShakeIT stone = Shown<ShakeIT>("Stone");
		(stone.green, stone.blue) = (new Material(), new Material());
		WaterEnv water = Shown<WaterEnv>("Water");
		RopeRotation rope = Add<RopeRotation>("Rope");
		rope.prent = Make("Boom").transform;
		rope.prent.localEulerAngles = new Vector3(0, 30, 0);
		Run(0.1f);
		// At start the stone wears blue and is shaken off the origin. The rope's yaw is the
		// negative of the boom's: 360 - 30 = 330.
		Assert.Same(stone.blue, stone.GetComponent<MeshRenderer>().material);
		Assert.NotEqual(Vector3.zero, stone.transform.position);
		Assert.Equal(330, rope.transform.localEulerAngles.y, 3);
		Run(0.15f);
		// The arrow shows mat2 at 0.25 s and mat1 again at 0.45 s. The pointing area pulses below
		// full size.
		Assert.Same(arrow.mat2, arrow.arrwo.material);
		Assert.InRange(arrow.pointingArea.transform.localScale.x, 0.8f, 0.99f);
		Run(0.2f);
		Assert.Same(arrow.mat1, arrow.arrwo.material);
		Run(0.7f);
		// By 1.15 s the stone has turned green and settled within 0.2 of the origin. The water's
		// texture offset runs at half the time.
		Assert.Same(stone.green, stone.GetComponent<MeshRenderer>().material);
		Assert.InRange(stone.transform.position.x, -0.2f, 0.2f);
		Assert.Equal(Time.time * 0.5f, water.GetComponent<MeshRenderer>().material.GetTextureOffset("_MainTex").x);
	}
}
