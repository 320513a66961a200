// The start's scenes: what the Unity scenes would hold, built as GameObjects, components, tags, boxes
// and field values, in the build order that the scripts assume (0 main menu, 1 level selection,
// 2 gameplay). Art and sound are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using EVP;

/// <summary>
/// Builds each scene's objects in code and hands the builders to Host. Program.Main calls Register
/// before it loads scene 0. GamePlay reads PlayerPrefs "LevelNo" while it builds, so the level it
/// wires up is whichever one is stored at that moment.
/// </summary>
public static class Scenes
{
	// Where the vehicles stand when a level starts; GameController.reset puts the vehicle back here.
	// Each level's ground lies ahead of it, along z.
	static readonly Vector3 spawn = new Vector3(-11.13f, 0.99f, -4.19f);
	/// <summary>
	/// Set by the first Register, so a later call returns at once and no scene is added twice.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		Host.AddScene("MainMenu", MainMenu);
		Host.AddScene("LevelSelection", LevelSelection);
		Host.AddScene("GamePlay", GamePlay);
		Host.ExecutionOrder(typeof(Constants), typeof(LevelManager), typeof(VehicleManager));
	}

	/// <summary>
	/// Parents the object first, then sets its active flag; a null parent leaves it at the root.
	/// The other helpers below build on this one.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The position is set after the object is parented.
	/// </summary>
	static GameObject At(string name, Transform parent, Vector3 position)
	{
		GameObject g = Make(name, parent);
		g.transform.position = position;
		return g;
	}

	/// <summary>
	/// Makes an active object, adds a component of type T and returns the component, so callers
	/// reach the object through its gameObject or transform.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// In the engine here a Collider is an axis-aligned box of this size, centred on the object's
	/// position. The tag is set on the object. It returns the same object, so it can wrap At.
	/// </summary>
	static GameObject Box(GameObject g, Vector3 size, string tag, bool trigger = false)
	{
		Collider box = g.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = trigger;
		g.tag = tag;
		return g;
	}

	/// <summary>
	/// Makes an object with a Text whose text starts empty.
	/// </summary>
	static GameObject Label(string name, Transform parent = null, bool active = true)
	{
		GameObject g = Make(name, parent, active);
		g.AddComponent<Text>();
		return g;
	}

	/// <summary>
	/// Each scene gets its own SoundManager, with two sources on one object; all five clip fields
	/// share one blank clip.
	/// </summary>
	static SoundManager Sound()
	{
		GameObject g = Make("SoundManager");
		SoundManager sound = g.AddComponent<SoundManager>();
		sound.source = g.AddComponent<AudioSource>();
		sound.source1 = g.AddComponent<AudioSource>();
		sound.buttonClip = sound.horn = sound.gameoverclip = sound.gamecompleteclip = sound.texttype = new AudioClip();
		return sound;
	}

	/// <summary>
	/// The Play, Rate, MoreFun and Exit objects carry no components, and nothing here refers to
	/// them.
	/// </summary>
	static void MainMenu()
	{
		GameObject menu = Make("MainMenu");
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		menu.AddComponent<InAppStore>();
		script.sound1 = Sound();
		script.listener = Add<AudioListener>("Listener");
		script.soundplaybtn = Make("SoundOn");
		script.soundpausebtn = Make("SoundOff");
		script.exitdialoge = Make("ExitDialog", null, false);
		script.removeadbtn = Make("RemoveAdsButton");
		foreach (string button in new[] { "Play", "Rate", "MoreFun", "Exit" }) Make(button);

		GoogleAnalytics analytics = Add<GoogleAnalytics>("GoogleAnalytics");
		GameObject prefab = Make("GAv3");
		prefab.AddComponent<GoogleAnalyticsV4>();
		Host.Prefab(prefab);
		analytics.GAv3_Prefab = prefab;
		// Holds one view per scene, listed in the order of the scene indices 0, 1 and 2.
		analytics.Scene_Views = new[] { GameAnalytics_Views.MainMenuScene, GameAnalytics_Views.SelectionScene, GameAnalytics_Views.GamePlay };

		MouseOrbitImproved orbit = Add<MouseOrbitImproved>("MenuCamera");
		orbit.transform.position = new Vector3(0f, 2f, -6f);
		orbit.target = Make("ShowVehicle").transform;
	}

	static void LevelSelection()
	{
		LevelSelectionScriptNew selection = Add<LevelSelectionScriptNew>("LevelSelection");
		selection.levelsLock = new GameObject[10];
		// Locks are named from 1: index 0 holds Lock1 and index 9 holds Lock10. All start
		// inactive.
		for (int i = 0; i < 10; i++) selection.levelsLock[i] = Make("Lock" + (i + 1), null, false);
		selection.loading = Make("Loading", null, false);
		selection.sound = Sound();
		selection.listener = Add<AudioListener>("Listener");
		Make("Back");
	}

	// What a level's ground holds for the tractor's tools.
	class Ground
	{
		/// <summary>
		/// A field stays null where a level has no such object. The harvest and parking levels
		/// leave every field empty; only levels 7 and 8 fill detach, toolpos, the second patch
		/// group and the indicators.
		/// </summary>
		public GameObject tool, detach, toolpos;
		public GameObject[] patches = new GameObject[2], indicators = new GameObject[4];
	}

	/// <summary>
	/// Builds all ten levels under LevelManager, each inactive, but wires only the ground of the
	/// level named by "LevelNo" into the tractor's tools. The shared labels, dialogs, cameras and
	/// sound are made first, so the vehicles can take references to them.
	/// </summary>
	static void GamePlay()
	{
		Make("Constants").AddComponent<Constants>();
		SoundManager sound = Sound();
		TextTypingscript typing = Add<TextTypingscript>("Typing");
		typing.sound = sound;
		GameObject small = Make("SmallObjective", null, false);
		small.AddComponent<Animation>();
		// One SmallObjective text is shared by the tool picker and all four tools' CheckPlowArea.
		Text smalltext = Label("SmallObjectiveText", small.transform).GetComponent<Text>();

		GameObject controls = Make("GeneralControls");
		GameCompleteScript result = Add<GameCompleteScript>("GameComplete");
		result.levelcomp = Make("LevelComplete", null, false);
		result.NextBtn = Make("Next", result.levelcomp.transform);
		result.levelfail = Make("LevelFailed", null, false);
		result.timeup = Make("TimeUp", null, false);
		result.timer = Label("TimerText");
		result.timerTextFinal = Label("FinalTime", null, false);
		result.score = Label("Score", null, false);
		result.sound1 = sound;
		result.generalcontrols = controls;
		// Timer and GameCompleteScript point at each other and write to the same TimerText label.
		Timer timer = Add<Timer>("Timer");
		timer.text = result.timer;
		timer.gamecompscript = result;
		result.time = timer;

		GameObject camera = Make("MainCamera");
		camera.AddComponent<FreeRotateCamera>();
		// The follow camera lives on the main camera object and is handed to both VehicleManager
		// and GameController.
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		CameraController cams = Add<CameraController>("CameraController");
		cams.MainCam = camera;

		LevelManager manager = Add<LevelManager>("LevelManager");
		manager.maincam = camera;
		manager.typretext = typing;
		manager.objectivedialoge = Make("ObjectiveDialog", null, false);
		GameObject box = Make("ObjectiveBox", manager.objectivedialoge.transform);
		box.AddComponent<Animation>();
		manager.text = Label("ObjectiveText", box.transform).GetComponent<Text>();
		manager.StartCount = Make("StartCount");
		// The countdown children are made in display order: 3, 2, 1, then GO.
		foreach (string count in new[] { "3", "2", "1", "GO" }) Make(count, manager.StartCount.transform);
		manager.names = Make("Names");
		manager.names.AddComponent<Image>();
		manager.plan = Make("Plan");
		manager.wheatfield = Make("WheatField");
		manager.wheatBundle = Make("WheatBundles", null, false);
		Ground ground = null;
		for (int n = 1; n <= 10; n++)
		{
			Ground built = Level(n, Make("Level" + n, manager.transform, false).transform);
			// LevelNo reads 0 when it is unset, and then no level matches.
			if (n == PlayerPrefs.GetInt("LevelNo")) ground = built;
		}
		// With no match, an empty Ground leaves every tool reference below null. For example,
		// LevelNo 7 keeps Level7's ground, while LevelNo 0 or 11 keeps none.
		ground = ground ?? new Ground();

		GameObject fleet = Make("VehicleManager");
		VehicleManager vehicles = fleet.AddComponent<VehicleManager>();
		vehicles.vehicles = fleet;
		vehicles.follow = follow;
		vehicles.cam = cams;

		GameObject harvester = Vehicle("Harvester", fleet.transform, new Vector3(3f, 2f, 5f));
		harvester.AddComponent<Animation>();
		HarvesterWorking harvesting = harvester.AddComponent<HarvesterWorking>();
		harvesting.wheatparticles = Make("WheatParticles", harvester.transform, false);
		harvesting.raypos = Make("RayPos", harvester.transform);
		// The harvester's ray origin sits 3 units ahead of it, in local space.
		harvesting.raypos.transform.localPosition = new Vector3(0f, 0f, 3f);
		harvesting.gamecond = result;
		harvesting.camcontrol = cams;
		harvesting.vehicle = harvester;
		harvesting.generalControls = controls;
		harvesting.camera = camera;

		GameObject tractor = Vehicle("Tractor", fleet.transform, new Vector3(2f, 2f, 4f));
		toolpickerandworking picker = tractor.AddComponent<toolpickerandworking>();
		picker.smallobj = small;
		picker.typetext = typing;
		picker.smallobjtext = smalltext;
		// Index i holds the tool for Constants.tooltype i + 1: 0 Plough, 1 Seeder, 2 WaterTank, 3
		// Spray.
		picker.tools = new GameObject[4];
		GameObject tyremarks = Make("TyreMarks", tractor.transform);
		string[] tools = { "Plough", "Seeder", "WaterTank", "Spray" };
		for (int i = 0; i < 4; i++)
		{
			GameObject tool = picker.tools[i] = Make(tools[i], tractor.transform, false);
			// Each mounted tool hangs 3 units behind the tractor and stays inactive until it is
			// picked.
			tool.transform.localPosition = new Vector3(0f, 0f, -3f);
			Make("Effect", tool.transform, false);
			CheckPlowArea check = tool.AddComponent<CheckPlowArea>();
			check.vehicle = tractor;
			check.gamecond = result;
			check.camcontrol = cams;
			check.TyreMarks = tyremarks;
			// On levels other than 7 and 8, the detach point, the tool position and the indicators
			// are null.
			check.tooldetatchparking = ground.detach;
			// Both fields take the ground's first Tool; Ground does not keep the Tool2 that Level
			// makes.
			check.plowtool = check.watertool = ground.tool;
			check.toolpos = ground.toolpos;
			check.plowpatch1 = ground.patches[0];
			check.plowpatch2 = ground.patches[1];
			check.smallobj = small;
			check.typetext = typing;
			check.smallobjtext = smalltext;
			check.generalcontrols = controls;
			check.camera = camera;
			check.plowstring = picker;
			check.Plowindicator = ground.indicators[0];
			check.seedingindicator = ground.indicators[1];
			check.waterindicator = ground.indicators[2];
			check.sprayindicator = ground.indicators[3];
		}

		GameObject trolley = Vehicle("TrolleyTractor", fleet.transform, new Vector3(2f, 2f, 4f));
		TractortrollyParking parking = trolley.AddComponent<TractortrollyParking>();
		parking.gamecond = result;
		parking.camcontrol = cams;
		parking.generalControls = controls;
		parking.camera = camera;
		// Add gives each wheel the trolley as its parent, which wheelRotation needs because it
		// reads its parent's forward axis.
		parking.trollywheelleft = Add<wheelRotation>("TrolleyWheelLeft", trolley.transform).gameObject;
		parking.trollywheelright = Add<wheelRotation>("TrolleyWheelRight", trolley.transform).gameObject;
		// Both wheels sit 5 units behind the trolley, one unit either side of it.
		parking.trollywheelleft.transform.localPosition = new Vector3(-1f, -0.5f, -5f);
		parking.trollywheelright.transform.localPosition = new Vector3(1f, -0.5f, -5f);

		// The jeep has only the parts that Vehicle gives every vehicle.
		Vehicle("Jeep", fleet.transform, new Vector3(2f, 2f, 4f));

		GameObject car = Vehicle("Car", fleet.transform, new Vector3(2f, 2f, 4f));
		car.AddComponent<Rigidbody>().mass = 1000f;
		CarController driving = car.AddComponent<CarController>();
		driving.enginePower = 1500f;
		// Child 0 of Componets is the BackLights object made by Vehicle. ReverseLights is added
		// after it, so it becomes the second child.
		driving.BackLights = car.transform.FindChild("Componets").GetChild(0).gameObject;
		driving.ReverseLights = Make("ReverseLights", car.transform.FindChild("Componets"), false);
		driving.steerwheel = Add<SteeringWheel>("SteeringWheel", controls.transform);
		driving.wheels = Make("Wheels", car.transform);
		driving.tyre = Make("Tyres", car.transform);
		// Makes four wheel colliders and four tyres; only the first two tyres get a Rim.
		for (int i = 0; i < 4; i++)
		{
			Add<WheelCollider>("Wheel" + i, driving.wheels.transform);
			GameObject tyre = Make("Tyre" + i, driving.tyre.transform);
			if (i < 2) Make("Rim", tyre.transform);
		}
		CarAudioController carAudio = car.AddComponent<CarAudioController>();
		carAudio.carIdle_audio = car.AddComponent<AudioSource>();
		carAudio.race_break_audio = car.AddComponent<AudioSource>();
		carAudio.caridle = new AudioClip();

		SelectVehicle parked = Add<SelectVehicle>("SelectVehicle");
		parked.camcontrol = cams;
		// Makes ten parked slots, each with a campos that holds a Cam child.
		parked.vehicles = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			parked.vehicles[i] = Make("Parked" + i, parked.transform);
			Make("Cam", Make("campos", parked.vehicles[i].transform).transform);
		}
		manager.vehicle = parked;

		GameController game = Add<GameController>("GameController");
		game.pausedialog = Make("PauseDialog", null, false);
		game.rateusdialoge = Make("RateUsDialog", null, false);
		game.crasheddialoge = Make("CrashDialog", null, false);
		// Rewind starts visible and RewindPlay hidden, as GearForward and GearReverse do below.
		game.rewindbtns = Make("RewindButtons", null, false);
		Make("Rewind", game.rewindbtns.transform);
		Make("RewindPlay", game.rewindbtns.transform, false);
		game.smooth = follow;
		game.sound1 = sound;
		game.gearforward = Make("GearForward", controls.transform);
		game.gearreverse = Make("GearReverse", controls.transform, false);
		game.ObjectiveDialoge = manager.objectivedialoge;
		game.horn = Make("Horn", controls.transform);
		game.gamecond = result;
		game.controllers = Make("Controllers", controls.transform);
		game.generalcontrolls = controls;
		game.vehiclecams = cams;
		// Set here because VehicleManager was built before GameController existed.
		vehicles.controls = game;
		Add<RateUsScript>("RateUs").rateusdialoge = game.rateusdialoge;
	}

	// A vehicle at the spawn point, off until VehicleManager turns it on, with the EVP components, its
	// box, campos with four views and Componets with its backlights.
	static GameObject Vehicle(string name, Transform parent, Vector3 size)
	{
		// At builds the vehicle active at the spawn point, and the next line turns it off.
		GameObject vehicle = Box(At(name, parent, spawn), size, "Untagged");
		vehicle.SetActive(false);
		vehicle.AddComponent<VehicleStandardInput>();
		vehicle.AddComponent<RigidbodyPause>();
		vehicle.AddComponent<VehicleAudio>();
		vehicle.AddComponent<VehicleTireEffects>();
		GameObject campos = Make("campos", vehicle.transform);
		// Places four views 2 units up along the vehicle's local z: View0 at -6, View1 at -3,
		// View2 at 0 and View3 at 3.
		for (int i = 0; i < 4; i++) Make("View" + i, campos.transform).transform.localPosition = new Vector3(0f, 2f, -6f + 3f * i);
		// BackLights is the first child of Componets, which the car's CarController wiring reads
		// by index.
		Make("BackLights", Make("Componets", vehicle.transform).transform, false);
		return vehicle;
	}

	// A level's ground, laid ahead of the spawn point: the tool and the field for the tractor levels,
	// the wheat for the harvest levels, the parking spot for the trolley levels.
	static Ground Level(int n, Transform level)
	{
		Ground ground = new Ground();
		// Harvest levels: a WheatArea 50 units long, centred 35 ahead, covers 10 to 60 ahead of
		// the spawn point. Eight wheat triggers stand at 12, 16 … 40 ahead, one unit to the side.
		if (n == 5 || n == 9)
		{
			Box(At("WheatArea", level, spawn + new Vector3(0f, -1f, 35f)), new Vector3(4f, 0.5f, 50f), "wheatarea");
			for (int i = 0; i < 8; i++) Box(At("Wheat", level, spawn + new Vector3(1f, 0f, 12f + 4f * i)), new Vector3(0.5f, 2f, 0.5f), "wheat", true);
			return ground;
		}
		// Parking levels get a single park trigger 20 ahead.
		if (n == 6 || n == 10)
		{
			Box(At("Park", level, spawn + new Vector3(0f, 0f, 20f)), new Vector3(4f, 2f, 4f), "park", true);
			return ground;
		}
		// The other levels (1 to 4, 7 and 8) get the tool to pick up, a trigger lying 7 ahead.
		ground.tool = Box(At("Tool", level, spawn + new Vector3(0f, 0f, 7f)), new Vector3(2f, 2f, 2f), "tool", true);
		bool twotasks = n == 7 || n == 8;
		GameObject area = Box(At("PlowArea", level, spawn + new Vector3(0f, -1f, 35f)), new Vector3(4f, 0.5f, 50f), "PlowArea");
		// Levels 7 and 8 get two groups of 15 patches; the rest get one group of 10.
		int groups = twotasks ? 2 : 1, each = twotasks ? 15 : 10;
		for (int g = 0; g < groups; g++)
		{
			// Patches are spaced evenly over 45 units, starting 13 ahead. One group of 10 has a
			// spacing of 4.5, at 13, 17.5 … 53.5. Two groups of 15 have a spacing of 1.5: the
			// first at 13 … 34, the second at 35.5 … 56.5.
			ground.patches[g] = Make("plowpatch" + (g + 1), area.transform);
			for (int i = 0; i < each; i++)
				Box(At("Patch", ground.patches[g].transform, spawn + new Vector3(0f, -0.5f, 13f + 45f / (groups * each) * (g * each + i))), new Vector3(2f, 0.4f, 1f), "Patch");
		}
		if (!twotasks) return ground;
		// The detach point beyond the field, where the first tool is left at toolpos; the second tool
		// lies behind the spawn point, to be backed into.
		ground.detach = Box(At("Detach", level, spawn + new Vector3(0f, -0.5f, 75f)), new Vector3(3f, 0.4f, 3f), "detatch");
		// Starts off; it lies 75 ahead, past the end of the field.
		ground.detach.SetActive(false);
		// Lies 10 units to the side of the spawn point.
		ground.toolpos = At("ToolPos", level, spawn + new Vector3(10f, 0f, 0f));
		Box(At("Tool2", level, spawn + new Vector3(0f, 0f, -7f)), new Vector3(2f, 2f, 2f), "tool", true);
		string[] indicators = { "PlowIndicator", "SeedingIndicator", "WaterIndicator", "SprayIndicator" };
		// Only one indicator starts on: the plow indicator on level 7 and the water indicator on
		// level 8.
		for (int i = 0; i < 4; i++) ground.indicators[i] = Make(indicators[i], level, i == (n == 7 ? 0 : 2));
		return ground;
	}
}
