// One test for each thing the game does, then the rules it rests on, driven as the host drives the scripts.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the Engine, Input, Time and PlayerPrefs statics, which is why parallel runs are
/// disabled for the assembly.
/// </summary>
public class GameTests
{
	// An empty scene, with the scripts' static fields and PlayerPrefs as a fresh run has them.
	public GameTests()
	{
		// xUnit makes a new instance for each test, so this runs before every one. Without it,
		// objects and statics would carry over from the previous test.
		Engine.objects.Clear();
		Engine.sceneBuilder = Host.Build;
		foreach (var field in typeof(GAMEStates).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		PlayerPrefs.DeleteAll();
		Input.held.Clear();
		// Time.deltaTime is the 1/60 step times this scale, so a 0 left over from a pause test
		// would give every later frame a step of 0.
		Time.timeScale = 1;
		Application.pendingLevel = null;
		Application.quitRequested = false;
	}

	/// <summary>
	/// One Step runs a frame of the old scene, builds the new one and runs its first frame, so the
	/// new scripts have had Start. A name missing from the build settings builds nothing.
	/// </summary>
	static void Load(string scene) { Application.LoadLevel(scene); Host.Step(); }
	static void Steps(int count) { for (int i = 0; i < count; i++) Host.Step(); }
	/// <summary>
	/// The key is down for that frame only, since Frame clears Input.down.
	/// </summary>
	static void Press(KeyCode key) { Input.down.Add(key); Host.Step(); }
	/// <summary>
	/// Calls OnTriggerEnter on the target's scripts directly, with the other object's collider,
	/// because nothing raises trigger events here.
	/// </summary>
	static void Touch(GameObject target, GameObject other) { target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }
	/// <summary>
	/// Unlike Host's Obj, this adds a BoxCollider, so Touch has a collider to pass.
	/// </summary>
	static GameObject Obj(string name, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.AddComponent<BoxCollider>();
		o.SetActive(active);
		return o;
	}

	[Fact]
	public void MenuAsksForAdsAndPlaysOpensStoreAndQuits()
	{
		var output = new StringWriter();
		var console = Console.Out;
		// Output is captured so the lines printed by the ad classes can be counted. Escape only
		// sets quitRequested, which nothing checks here, so Play still runs after it.
		Console.SetOut(output);
		Load("MainMenu");
		Host.Button("More");
		Assert.Equal("market://search?q=pub:Example+Studio", Application.openedURL);
		Host.Button("Rate");
		Assert.Equal("market://details?id=com.example.firefighterrescue", Application.openedURL);
		Press(KeyCode.Escape);
		Assert.True(Application.quitRequested);
		Host.Button("Play");
		Console.SetOut(console);
		Assert.Equal("LevelsScene", Application.loadedLevelName);
		var lines = output.ToString().Split('\n').Select(l => l.Trim()).ToList();
		// Expects the placeholder section to be loaded twice over the run and one interstitial
		// shown. Chartboost.showInterstitial prints "show" only after a cacheInterstitial call.
		Assert.Equal(2, lines.Count(l => l == "AdController: load ad for section YOUR_AD_SECTION_ID"));
		Assert.Contains("Chartboost: show interstitial at Default", lines);
	}

	[Fact]
	public void LevelSelectUnlocksUpToProgressAndLoadsAClickedLevel()
	{
		// Progress 1 is expected to unlock button 2, at index 1, and leave button 3 locked.
		PlayerPrefs.SetInt("opl", 1);
		Load("LevelsScene");
		var levels = Object.FindObjectOfType<LevelsScript>().levels;
		Assert.Equal(new Color(0, 0, 0, 0), levels[1].GetComponent<SpriteRenderer>().color);
		Assert.True(levels[1].GetComponent<BoxCollider>().enabled);
		Assert.False(levels[2].GetComponent<BoxCollider>().enabled);

		// Button 3 exists, so Click succeeds, but with its collider disabled the scene is expected
		// to stay.
		Host.Click("3");
		Assert.Equal("LevelsScene", Application.loadedLevelName);

		var menu = GameObject.Find("Levels");
		var loading = menu.transform.parent.FindChild("loading").gameObject;
		// Button 2 is at (4, 0, 10) and the camera at the origin, so the screen point is (4, 0,
		// 10). ScreenPointToRay starts at (4, 0, 0) along +z and meets the unit box at distance
		// 9.5. Down and up are split so the gray pressed color can be checked in between.
		Input.mousePosition = Camera.main.WorldToScreenPoint(levels[1].transform.position);
		Input.mouseDown.Add(0);
		Host.Step();
		Assert.Equal(Color.gray, levels[1].GetComponent<SpriteRenderer>().color);
		Input.mouseUp.Add(0);
		Host.Step();
		Assert.Equal(Color.white, levels[1].GetComponent<SpriteRenderer>().color);
		// After the load the old objects are gone from Engine.objects, but the references kept
		// here still show the states they were left in.
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.False(menu.activeSelf);
		Assert.True(loading.activeSelf);
	}

	[Fact]
	public void BackAndEscapeLeaveLevelSelectForMainMenu()
	{
		Load("LevelsScene");
		Host.Click("back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Load("LevelsScene");
		Press(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesAndResumesTimeAndSound()
	{
		Load("Level1");
		var states = Object.FindObjectOfType<GAMEStates>();
		Press(KeyCode.Escape);
		Host.Step();
		Assert.True(states.pause.activeSelf);
		Assert.False(states.butttons.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Press(KeyCode.Escape);
		Host.Step();
		Assert.False(states.pause.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void PauseAndResumeHideTheControlsThatIsssplayerPicks()
	{
		Load("Level1");
		var b = Object.FindObjectOfType<ButtonScripts>();
		Host.Button("Pause");
		Assert.True(b.PausePanel.activeSelf);
		Assert.False(b.RccCanvas.activeSelf);
		Host.Button("Resume");
		Assert.False(b.PausePanel.activeSelf);
		Assert.True(b.RccCanvas.activeSelf);

		// With isOnFoot set, pausing is expected to hide the on-foot controls and keep RccCanvas,
		// the reverse of the case above.
		ReachedPoint.isOnFoot = true;
		Host.Button("Pause");
		Assert.False(b.cntrolfrick.activeSelf || b.WaterBtn.activeSelf || b.JoyStick.activeSelf);
		Assert.True(b.RccCanvas.activeSelf);
		Host.Button("Resume");
		Assert.True(b.cntrolfrick.activeSelf && b.WaterBtn.activeSelf && b.JoyStick.activeSelf);
	}

	[Fact]
	public void EscapeIsIgnoredWhileAnEndPanelShows()
	{
		Load("Level1");
		var states = Object.FindObjectOfType<GAMEStates>();
		states.complete.SetActive(true);
		Press(KeyCode.Escape);
		Assert.False(states.pause.activeSelf);
	}

	[Fact]
	public void FinishingHidesTheHudShowsThePanel29UpdatesLaterAndSavesProgress()
	{
		Load("Level1");
		var states = Object.FindObjectOfType<GAMEStates>();
		// isfinish is called outside a frame, so 28 frames leave the panel hidden and the 29th
		// shows it.
		states.isfinish();
		Assert.False(states.butttons.activeSelf || states.CCCanvas.activeSelf);
		Steps(28);
		Assert.False(states.complete.activeSelf);
		Host.Step();
		Assert.True(states.complete.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("opl"));
	}

	[Fact]
	public void ProgressOnlyRisesAndLevel10NeverSavesIt()
	{
		// Progress 5 must not drop to 3, and Level10 must leave an empty store at 0.
		PlayerPrefs.SetInt("opl", 5);
		Load("Level3");
		Object.FindObjectOfType<GAMEStates>().isfinish();
		Assert.Equal(5, PlayerPrefs.GetInt("opl"));
		PlayerPrefs.DeleteAll();
		Load("Level10");
		Object.FindObjectOfType<GAMEStates>().isfinish();
		Assert.Equal(0, PlayerPrefs.GetInt("opl"));
	}

	[Fact]
	public void ASecondFailDuringTheDelayDoesNotRestartIt()
	{
		Load("Level1");
		var states = Object.FindObjectOfType<GAMEStates>();
		states.isfailed();
		Steps(10);
		// The second call comes after 10 frames. The panel is expected 10 + 19 = 29 frames after
		// the first call, whereas a restarted delay would need 10 + 29 = 39.
		states.isfailed();
		Steps(19);
		Assert.True(states.failed.activeSelf);
	}

	[Fact]
	public void NextRestartAndMenuClearThePauseAndLoadTheirScene()
	{
		Load("Level1");
		var states = Object.FindObjectOfType<GAMEStates>();
		// The flag is set and a frame run so the level is paused before Next. Next is then
		// expected to clear the flag and set timeScale back to 1.
		GAMEStates.ispauseActive = true;
		Host.Step();
		Host.Button("Next");
		Assert.False(GAMEStates.ispauseActive);
		Assert.True(states.loading.activeSelf);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Host.Button("Restart");
		Assert.Equal("Level2", Application.loadedLevelName);
		Host.Button("Menu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SprayModeTogglesAndDrainsHealthUntilTheLevelFails()
	{
		Load("Level1");
		var b = Object.FindObjectOfType<ButtonScripts>();
		var bar = Object.FindObjectOfType<playerhealth>().helthtxt;
		Host.Button("AnimChangeBtn");
		Assert.True(b.player1.GetComponent<PlayerGas>().enabled && b.fireobj.activeSelf && b.Gasobj.activeSelf && b.Cam2.activeSelf);
		Assert.False(b.player1.GetComponent<PlayerMove1>().enabled || b.Cam1.activeSelf);
		// Starting from 100, 99 frames in spray mode are expected to leave 99 health and a bar x
		// scale of 99 / 100 = 0.99.
		Steps(99);
		Assert.Equal(99f, playerhealth.playerhlth, 3);
		Assert.Equal(0.99f, bar.localScale.x, 3);

		Host.Button("AnimChangeBtn");
		Assert.False(b.player1.GetComponent<PlayerGas>().enabled || b.fireobj.activeSelf || b.Gasobj.activeSelf || b.Cam2.activeSelf);
		Assert.True(b.player1.GetComponent<PlayerMove1>().enabled && b.Cam1.activeSelf);
		Steps(10);
		Assert.Equal(99f, playerhealth.playerhlth, 3);

		// Health at 0 is expected to fail the level on the next frame, which hides the HUD.
		playerhealth.playerhlth = 0;
		Host.Step();
		Assert.False(b.states.butttons.activeSelf);

		Host.Button("AnimChangeBtn");
		// The rebuilt level starts in walking mode, so health, expected back at 100, should stay
		// there over the 10 frames.
		Host.Button("Restart");
		Steps(10);
		Assert.Equal(100f, playerhealth.playerhlth, 3);
	}

	[Fact]
	public void HoldingPMovesEachMoverAndLettingGoStopsIt()
	{
		var walker = new GameObject("Walker");
		var move = walker.AddComponent<PlayerMove1>();
		move.player1 = walker.AddComponent<Animator>();
		move.Walk = Host.Anim("Walk");
		move.FireStand = Host.Anim("FireStand");
		var sprayer = new GameObject("Sprayer");
		var gas = sprayer.AddComponent<PlayerGas>();
		gas.player1 = sprayer.AddComponent<Animator>();
		gas.FireWalk = Host.Anim("FireWalk");
		gas.Fireidle = Host.Anim("Fireidle");
		var truck = new GameObject("Truck").AddComponent<MainPMove>();
		var plane = new GameObject("Plane").AddComponent<Rigidbody>();
		plane.gameObject.AddComponent<PlayerPlaneSpeed>();
		var tilt = new GameObject("Tilt").AddComponent<ExampleClass>();
		// 60 frames of 1/60 s make one second, so each expected distance is a speed per second.
		// That is 5 for the walker and sprayer, 10 for the truck and 20 for the plane. For the
		// tilt it is 10 per unit of acceleration on each axis, so the z acceleration of 0.5 gives
		// 5.
		Input.acceleration = new Vector3(1, 0, 0.5f);

		Input.held.Add(KeyCode.P);
		Steps(60);
		Assert.Equal(5f, walker.transform.position.z, 3);
		Assert.Equal(5f, sprayer.transform.position.z, 3);
		Assert.Equal(10f, truck.transform.position.z, 3);
		Assert.Equal(20f, plane.transform.position.z, 3);
		Assert.Equal(10f, tilt.transform.position.x, 3);
		Assert.Equal(5f, tilt.transform.position.z, 3);
		Assert.Equal("Walk FireWalk", move.player1.runtimeAnimatorController.name + " " + gas.player1.runtimeAnimatorController.name);
		Assert.False(plane.useGravity);

		Input.held.Clear();
		Host.Step();
		Assert.Equal(5f, walker.transform.position.z, 3);
		Assert.Equal("FireStand Fireidle", move.player1.runtimeAnimatorController.name + " " + gas.player1.runtimeAnimatorController.name);
		Assert.True(plane.useGravity);
	}

	[Fact]
	public void WaterShrinksAndPutsOutFiresAndFire1FinishesTheLevel()
	{
		Load("Level1");
		var b = Object.FindObjectOfType<ButtonScripts>();
		// Before spray mode the water object is inactive, so Hit gives an error.
		Assert.NotNull(Host.Hit("DestroyFire1", 1));
		Host.Button("AnimChangeBtn");
		var water = b.Gasobj.GetComponent<Particalcollission>();
		var fire1 = water.Fire1.GetComponent<EllipsoidParticleEmitter>();
		var fire2 = water.Fire2.GetComponent<EllipsoidParticleEmitter>();
		// 1000 hits are expected to take Fire2's max size to 0 without finishing the level.
		Host.Hit("DestroyFire2", 1000);
		Assert.Equal(0, fire2.maxSize);
		Assert.True(b.states.butttons.activeSelf);
		// Fire1's min size is expected to stay at 15 through 499 hits and fall to 10 on the 500th.
		Host.Hit("DestroyFire1", 499);
		Assert.Equal(15, fire1.minSize);
		Host.Hit("DestroyFire1", 1);
		Assert.Equal(10, fire1.minSize);
		Host.Hit("DestroyFire1", 500);
		Assert.Equal(0, fire1.minSize + fire1.maxSize);
		Assert.False(b.states.butttons.activeSelf);

		// After Restart, one hit on each fire should change neither Fire2's size nor the HUD.
		Host.Button("Restart");
		Host.Button("AnimChangeBtn");
		Host.Hit("DestroyFire1", 1);
		Host.Hit("DestroyFire2", 1);
		Assert.Equal(15, Object.FindObjectOfType<Particalcollission>().Fire2.GetComponent<EllipsoidParticleEmitter>().minSize);
		Assert.True(Object.FindObjectOfType<GAMEStates>().butttons.activeSelf);
	}

	[Fact]
	public void StakeFinishesOnlyWhenBothFiresAreOut()
	{
		// Builds a fresh Level1 and a stake script that shares its fires and states, then steps
		// once so the stake's Start has run.
		ParticalcollissionStake Stake()
		{
			Load("Level1");
			var water = Object.FindObjectOfType<ButtonScripts>().Gasobj.GetComponent<Particalcollission>();
			var s = new GameObject("Stake").AddComponent<ParticalcollissionStake>();
			s.Fire1 = water.Fire1;
			s.Fire2 = water.Fire2;
			s.states = water.states;
			Host.Step();
			return s;
		}
		var stake = Stake();
		for (int i = 0; i < 1000; i++) stake.gameObject.SendMessage("OnParticleCollision", stake.Fire1);
		Host.Step();
		Assert.True(stake.states.butttons.activeSelf);
		for (int i = 0; i < 1000; i++) stake.gameObject.SendMessage("OnParticleCollision", stake.Fire2);
		Host.Step();
		Assert.Equal(0, stake.Fire2.GetComponent<EllipsoidParticleEmitter>().maxSize);
		Assert.False(stake.states.butttons.activeSelf);

		stake = Stake();
		stake.gameObject.SendMessage("OnParticleCollision", stake.Fire1);
		stake.gameObject.SendMessage("OnParticleCollision", stake.Fire2);
		Host.Step();
		Assert.True(stake.states.butttons.activeSelf);
	}

	/// <summary>
	/// dynamic lets one helper fill the same-named fields of PassengerDist and PassengerDist1. Each
	/// passenger starts at x = 8 with the bus's transform as its target.
	/// </summary>
	static GameObject Passenger<T>(GameObject bus, GameObject stop) where T : Component, new()
	{
		var o = new GameObject("Passenger");
		o.transform.position = new Vector3(8, 0, 0);
		dynamic p = o.AddComponent<T>();
		p.targit = bus.transform;
		p.anim = o.AddComponent<Animator>();
		p.Walk = Host.Anim("Walk");
		p.playerbus = bus;
		p.Passenger = o;
		p.buscol = stop;
		return o;
	}

	[Fact]
	public void BusStopsHoldTheBusUntilTheirPassengerBoardsAndTheLastFinishes()
	{
		Load("Level1");
		var bus = new GameObject("Bus");
		var body = bus.AddComponent<Rigidbody>();
		bus.AddComponent<PlayerBus>().states = Object.FindObjectOfType<GAMEStates>();
		var stop1 = Obj("BusCol1");
		var stop2 = Obj("BusCol2");
		var one = Passenger<PassengerDist>(bus, stop1);
		var two = Passenger<PassengerDist1>(bus, stop2);
		Host.Step();
		// The bus stays at the origin. Touching stop 1 is expected to hold it kinematic while only
		// passenger one walks, 2 units in 30 frames.
		Touch(bus, stop1);
		Assert.True(body.isKinematic);
		Steps(30);
		Assert.Equal(6f, one.transform.position.x, 3);
		Assert.Equal(8f, two.transform.position.x, 3);
		Assert.Equal("Walk", one.GetComponent<Animator>().runtimeAnimatorController.name);
		// By frame 61, passenger one is expected to have boarded: it and its stop are hidden and
		// the bus is released.
		Steps(31);
		Assert.False(one.activeSelf || stop1.activeSelf || body.isKinematic);

		Touch(bus, stop2);
		Assert.True(body.isKinematic);
		Steps(61);
		Assert.False(two.activeSelf || stop2.activeSelf || body.isKinematic);

		// A third stop has no passenger and is expected to finish the level while the bus stays
		// held.
		Touch(bus, Obj("BusCol3"));
		Assert.True(body.isKinematic);
		Assert.False(Object.FindObjectOfType<GAMEStates>().butttons.activeSelf);
	}

	[Fact]
	public void TruckOpensTheGateAndAtItsPointSwitchesToOnFoot()
	{
		var truck = new GameObject("Truck");
		var body = truck.AddComponent<Rigidbody>();
		var driver = new GameObject("Driver");
		driver.transform.parent = truck.transform;
		// The truck moves after the driver is parented to it, so the driver's world position also
		// becomes (3, 0, 7).
		truck.transform.position = new Vector3(3, 0, 7);
		var panel = new GameObject("DashbordPanel").AddComponent<UIPanel>();
		var reached = truck.AddComponent<ReachedPoint>();
		reached.anim = new GameObject("Gate");
		var gate = reached.anim.AddComponent<Animator>();
		gate.enabled = false;
		reached.canvas = Obj("Canvas");
		reached.cam = Obj("TruckCam");
		reached.Player = Obj("Player", false);
		reached.WaterBtn = Obj("WaterBtn", false);
		reached.joyStick = Obj("JoyStick", false);
		reached.CCbootcam = Obj("PlayerCam", false);
		reached.Point = Obj("Point", true, "BusReachedPoint");
		reached.TruckPlayer = truck;
		reached.Playerd = driver.transform;
		Host.Step();
		Touch(truck, Obj("GateOpenCol"));
		Assert.True(gate.enabled);

		Touch(truck, reached.Point);
		// Moving the truck after the point checks that the driver was detached, since the driver
		// should stay at (3, 0, 7).
		truck.transform.Translate(5, 0, 0);
		Assert.False(reached.canvas.activeSelf || reached.cam.activeSelf || reached.Point.activeSelf);
		Assert.True(reached.Player.activeSelf && reached.WaterBtn.activeSelf && reached.joyStick.activeSelf && reached.CCbootcam.activeSelf);
		Assert.True(body.isKinematic && ReachedPoint.isOnFoot);
		Assert.Null(driver.transform.parent);
		Assert.Equal(new Vector3(3, 0, 7), driver.transform.position);
		Assert.Equal(0, panel.alpha);
	}

	[Fact]
	public void APlayerTaggedColliderSwitchesToTheFlyingPlayer()
	{
		var fly = new GameObject("FlyCol").AddComponent<flyCol>();
		fly.PlayerFly = Obj("PlayerFly", false);
		fly.GroundPlayer = Obj("GroundPlayer");
		Touch(fly.gameObject, Obj("Rock"));
		Assert.False(fly.PlayerFly.activeSelf);
		Touch(fly.gameObject, Obj("Player", true, "Player"));
		Assert.True(fly.PlayerFly.activeSelf);
		Assert.False(fly.GroundPlayer.activeSelf);
	}

	[Fact]
	public void ParentDetachesOnStart()
	{
		var parent = new GameObject("Car");
		var child = new GameObject("Rider");
		child.transform.parent = parent.transform;
		child.AddComponent<Parent>();
		Host.Step();
		// Had the child kept its parent, its x would have followed to 4.
		parent.transform.Translate(4, 0, 0);
		Assert.Null(child.transform.parent);
		Assert.Equal(0, child.transform.position.x);
	}

	[Fact]
	public void SliderTiltsTheObjectAndTurnsIt90OnZ()
	{
		var slider = new GameObject("Slider");
		slider.AddComponent<Slider>().value = 3;
		var rotate = slider.AddComponent<g>();
		rotate.ObjectToRotate = new GameObject("Ladder");
		slider.SendMessage("RotateMyObject");
		var angles = rotate.ObjectToRotate.transform.eulerAngles;
		Assert.Equal(3, angles.x);
		Assert.Equal(90, angles.z);
		slider.GetComponent<Slider>().value = 1;
		slider.SendMessage("RotateMyObject");
		// Calling twice with 1 gives 1, not 2, so the angles are set, not added.
		slider.SendMessage("RotateMyObject");
		angles = rotate.ObjectToRotate.transform.eulerAngles;
		Assert.Equal(1, angles.x);
		Assert.Equal(90, angles.z);
	}
}
