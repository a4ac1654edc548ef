// The scenes, set up in code (the engine's scene and prefab files are not here): each holds what its scripts read; textures and clips are blank placeholders named for what they show.
using System.Linq;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Engine.Load calls this through Engine.setUp: 0 builds the menu, 1 level selection, 2 to 5
	/// the bus levels, 6 to 11 the fire levels and 12 the story. Numbers above 12 build nothing,
	/// and a number below 0 falls into the bus branch.
	/// </summary>
	public static void Build (int n) {
		if (n == 0) {
			MainMenu();
		} else if (n == 1) {
			LevelSelection();
		} else if (n <= 5) {
			BusLevel();
		} else if (n <= 11) {
			FireLevel();
		} else if (n == 12) {
			Story();
		}
	}

	static GameObject Obj (string name, GameObject parent = null) {
		// With no parent the object stays a top object, which Host's path lookups start from.
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static Texture2D Tex (string name) {
		// A texture with nothing but its name.
		return new Texture2D { name = name };
	}

	static Transform Point (string name, Vector3 at) {
		// An unparented marker whose transform scripts use as a position.
		GameObject go = Obj(name);
		go.transform.position = at;
		return go.transform;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// pixelInset is in screen pixels from the bottom-left. On 1280x720, a button at x 1140 with
	/// width 120 ends 20 pixels from the right edge.
	/// </summary>
	static GUITexture Button (string name, GameObject parent, float x, float y, float width, float height) {
		GUITexture t = Add<GUITexture>(name, parent);
		t.texture = Tex(name);
		t.pixelInset = new Rect(x, y, width, height);
		return t;
	}

	// A wheel of radius 0.5 and its mesh.
	static WheelCollider Wheel (string name, GameObject vehicle, out Transform mesh) {
		// The mesh and the collider are separate children of the vehicle, named name_Mesh and
		// name. The mesh comes back through out so the caller fills its transform field in the
		// same line.
		mesh = Obj(name + "_Mesh", vehicle).transform;
		return Add<WheelCollider>(name, vehicle);
	}

	static GUISkin Skin () {
		// Twenty custom styles named style 0 to style 19, so a script that picks a custom style by
		// an index up to 19 finds one.
		return new GUISkin { name = "skin", customStyles = Enumerable.Range(0, 20).Select(i => new GUIStyle { name = "style " + i }).ToArray() };
	}

	// The SDK start comes before the ad caller, so that its Start runs first.
	static void MainMenu () {
		InitializeSDK sdk = Obj("InitializeSDK").AddComponent<InitializeSDK>();
		sdk.HeyzapID = "sample-heyzap-id";
		sdk.AdmobInter = "ca-app-pub-0000000000000000/1111111111";
		sdk.AdmobBanner = "ca-app-pub-0000000000000000/2222222222";
		sdk.UnityID = "1000000";
		AdCaller(true);
		GameObject db = Obj("DB");
		DB codes = db.AddComponent<DB>();
		codes.DefaultLoad = 1;
		codes.DefaultPause = 3;
		codes.DefaultGameOver = 2;
		codes.DefaultLevelClear = 5;
		codes.DefaultReward = 6;
		dataFetchScript fetch = db.AddComponent<dataFetchScript>();
		fetch.Account = "sampleaccount";
		fetch.gameAbbrev = "BFT";
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.BG = Tex("BG");
		menu.ExitBG = Tex("ExitBG");
		menu.HelpScreenT = Tex("HelpScreenT");
		menu.SettingsBG = Tex("SettingsBG");
		menu.skin = Skin();
	}

	static void AdCaller (bool launchAd) {
		AdCallerScript ads = Obj("AdCallerObject").AddComponent<AdCallerScript>();
		// One flag drives both launchAd and displayBanner, so the menu gets both and the fire
		// levels neither.
		ads.launchAd = launchAd;
		ads.displayBanner = launchAd;
		ads.intendedAdPosition = GoogleMobileAds.Api.AdPosition.Bottom;
		Obj("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
	}

	static void LevelSelection () {
		LevelSelection page = Obj("LevelSelection").AddComponent<LevelSelection>();
		// Textures for the four levels, the locked and unlocked marks and the lock screen, each
		// blank and named after its field.
		page.BG = Tex("BG");
		page.L1 = Tex("L1");
		page.L2 = Tex("L2");
		page.L3 = Tex("L3");
		page.L4 = Tex("L4");
		page.L1T = Tex("L1T");
		page.L2T = Tex("L2T");
		page.L3T = Tex("L3T");
		page.L4T = Tex("L4T");
		page.Locked = Tex("Locked");
		page.UnLocked = Tex("UnLocked");
		page.LockScreen = Tex("LockScreen");
		page.skin = Skin();
	}

	// A stop's four passengers, each walking from the kerb in through the bus door at z, or out
	// the other way; "Audience 5" has the longest way.
	static GameObject Passengers (string name, GameObject parent, bool boarding, float z) {
		GameObject group = Obj(name, parent);
		string[] names = { "Audience", "Audience 1", "Audience 2", "Audience 5" };
		for (int i = 0; i < 4; i++) {
			GameObject passenger = Obj(names[i], group);
			// Passenger i starts on the kerb at x = 4 + i when boarding, or at the door at x 1.5
			// when leaving, and walks through x 3 either way. Audience 5, at i = 3, walks 4 + 1.5
			// = 5.5 units, against 2.5 for Audience.
			Vector3 kerb = new Vector3(4 + i, 0, z), door = new Vector3(1.5f, 0, z);
			passenger.transform.position = boarding ? kerb : door;
			PatrolMecScript walk = passenger.AddComponent<PatrolMecScript>();
			// Disabled, so passengers stand still until their walk is enabled; PatrolMecScript
			// then hides each one at its last point.
			walk.enabled = false;
			// Each passenger gets its own two top-level Waypoint objects.
			walk.points = new[] { Point("Waypoint", new Vector3(3, 0, z)), Point("Waypoint", boarding ? door : kerb) };
		}
		return group;
	}

	static void BusLevel () {
		GameObject bus = Obj("Bus");
		CarControlScript car = bus.AddComponent<CarControlScript>();
		bus.AddComponent<AudioSource>();
		bus.AddComponent<Rigidbody>();
		car.FL = Wheel("FL", bus, out car.FL_Transform);
		car.FR = Wheel("FR", bus, out car.FR_Transform);
		car.RL = Wheel("RL", bus, out car.RL_Transform);
		car.RR = Wheel("RR", bus, out car.RR_Transform);
		car.CarCrash = new AudioClip { name = "CarCrash" };
		car.skin = Skin();
		car.GPBG = Tex("GPBG");
		car.LCBG = Tex("LCBG");
		car.GOBG = Tex("GOBG");
		car.BusonTop = Tex("BusonTop");
		car.BusStopT = Tex("BusStopT");
		car.steeringWheelTexture = Tex("SteeringWheel");
		// GoalTimer is 150 here against 60 on the fire levels, and the fire truck sets no
		// TopSpeed.
		car.GoalTimer = 150;
		car.TopSpeed = 60;
		car.ReverseTopSpeed = -20;

		// The groups stand at z 40, 120, 200 and 280, the same z as the four stops and arrows.
		// Only the two Other groups are children of stop objects.
		car.PessengersIn = Passengers("PessengersIn", null, true, 40);
		car.PessengersOut = Passengers("PessengersOut", null, false, 120);
		GameObject stop1 = Obj("BusStop1");
		car.OtherPessengersIn = Passengers("OtherPessengersIn", stop1, true, 200);
		car.OtherPessengersOut = Passengers("OtherPessengersOut", Obj("BusStopEnd1"), false, 280);
		// Each of these fields gets the group's Audience 5, the passenger with the longest walk.
		car.Pessengers = car.PessengersIn.transform.FindChild("Audience 5").gameObject;
		car.EndPessengers = car.PessengersOut.transform.FindChild("Audience 5").gameObject;
		car.OtherPessengers = car.OtherPessengersIn.transform.FindChild("Audience 5").gameObject;
		car.OtherEndPessengers = car.OtherPessengersOut.transform.FindChild("Audience 5").gameObject;

		GameObject buttons = car.Buttons = Obj("Buttons");
		car.AccTexture = Button("Acc", buttons, 1140, 20, 120, 160);
		car.BrakeTexture = Button("Brake", buttons, 1000, 20, 120, 120);
		car.ReverseT = Button("Reverse", buttons, 1140, 200, 120, 80);
		car.DoorT = Button("Door", buttons, 560, 20, 120, 120);
		car.DoorCloseT = Button("DoorClose", buttons, 700, 20, 120, 120);
		// Pause, 80 pixels square at (1180, 620), stops 20 pixels short of the top-right corner.
		car.PauseT = Button("Pause", buttons, 1180, 620, 80, 80);

		car.MainCam = Obj("MainCam");
		car.MainCam.AddComponent<Camera>();
		car.MainCam.AddComponent<SmoothFollow>();
		car.MainCam.AddComponent<MouseOrbit>();
		car.MainCam.AddComponent<CamManager>().target = bus;
		car.PessengerCam = Add<Camera>("PessengerCam").gameObject;
		car.PessengerOutCam = Add<Camera>("PessengerOutCam").gameObject;
		car.OtherPessengerCam = Add<Camera>("OtherPessengerCam").gameObject;
		car.OtherPessengerOutCam = Add<Camera>("OtherPessengerOutCam").gameObject;
		// The four passenger cameras start inactive.
		car.PessengerCam.SetActive(false);
		car.PessengerOutCam.SetActive(false);
		car.OtherPessengerCam.SetActive(false);
		car.OtherPessengerOutCam.SetActive(false);

		// stop1 was made earlier so that OtherPessengersIn could be its child. Here it gets its
		// Renderer like the other three stops.
		stop1.AddComponent<Renderer>();
		car.BusStop1 = stop1;
		car.BusStop2 = Add<Renderer>("BusStop2").gameObject;
		car.BusStop3 = Add<Renderer>("BusStop3").gameObject;
		car.BusStop4 = Add<Renderer>("BusStop4").gameObject;
		car.Nav1 = Obj("Nav1");
		car.Nav2 = Obj("Nav2");
		car.Nav3 = Obj("Nav3");
		car.Nav4 = Obj("Nav4");
		car.SpeedText = Add<UnityEngine.UI.Text>("Speed");
		car.Crashtxt = Add<UnityEngine.UI.Text>("Crash");
		car.Timertxt = Add<UnityEngine.UI.Text>("Timer");

		// One arrow per stop, at that stop's z.
		car.Arrow = Arrow("Arrow", 40);
		car.ArrowEnd = Arrow("ArrowEnd", 120);
		car.Arrow1 = Arrow("Arrow1", 200);
		car.ArrowEnd1 = Arrow("ArrowEnd1", 280);
		ArrowDirection guide = Add<ArrowDirection>("GuideArrow");
		// The guide arrow's targets are the four stops in order, each placed below at x 5 beside
		// its passenger group.
		guide.target = new[] { stop1.transform, car.BusStop2.transform, car.BusStop3.transform, car.BusStop4.transform };
		guide.rotationSpeed = 2;
		stop1.transform.position = new Vector3(5, 0, 40);
		car.BusStop2.transform.position = new Vector3(5, 0, 120);
		car.BusStop3.transform.position = new Vector3(5, 0, 200);
		car.BusStop4.transform.position = new Vector3(5, 0, 280);
		Obj("Screenshots").AddComponent<takeScreenshot>();
	}

	static GameObject Arrow (string name, float z) {
		GameObject arrow = Obj(name);
		arrow.transform.position = new Vector3(5, 304, z);
		arrow.AddComponent<arrowScript>();
		return arrow;
	}

	static void FireLevel () {
		// The button set is built in the scene and also registered as the Buttons resource. Water
		// and WaterActive share one rect, as do Alarm and AlarmActive, so each active version sits
		// exactly over its plain one.
		GameObject prefab = Obj("Buttons");
		Button("Acc", prefab, 1140, 20, 120, 160);
		Button("Brake", prefab, 1000, 20, 120, 120);
		Button("Reverse", prefab, 860, 20, 120, 120);
		Button("Pause", prefab, 1180, 620, 80, 80);
		Button("Water", prefab, 1140, 220, 120, 120);
		Button("WaterActive", prefab, 1140, 220, 120, 120);
		Button("Alarm", prefab, 1000, 220, 120, 120);
		Button("AlarmActive", prefab, 1000, 220, 120, 120);
		Engine.AddResource("Buttons", prefab);
		// Registered under these names, with the sounds under a Sounds/ path, for scripts that
		// load them by name.
		foreach (string name in new[] { "bgGP", "bgLF", "bgLC", "TruckHealth", "Gameplay", "stay3" }) {
			Engine.AddResource(name, Tex(name));
		}
		Engine.AddResource("Sounds/Click", new AudioClip { name = "Click" });
		Engine.AddResource("Sounds/Back", new AudioClip { name = "Back" });
		GameObject blast = Obj("Blast");
		// The same Blast object is both a resource and the truck's blastEff.
		Engine.AddResource("Blast", blast);

		GameObject truck = Obj("Truck");
		CanControlScript can = truck.AddComponent<CanControlScript>();
		truck.AddComponent<AudioSource>();
		truck.AddComponent<Rigidbody>();
		can.FL = Wheel("FL", truck, out can.FL_Transform);
		can.FR = Wheel("FR", truck, out can.FR_Transform);
		can.RL = Wheel("RL", truck, out can.RL_Transform);
		can.RR = Wheel("RR", truck, out can.RR_Transform);
		can.waterFall = Obj("Water", truck);
		// The water and the siren each carry their own AudioSource, separate from the truck's.
		can.waterFall.AddComponent<ParticleEmitter>();
		can.waterFall.AddComponent<AudioSource>();
		can.alarm = Obj("Siren", truck);
		can.alarm.AddComponent<AudioSource>();
		can.blastEff = blast;
		can.CarCrash = new AudioClip { name = "CarCrash" };
		can.blastSFX = new AudioClip { name = "Blast" };
		can.SpeedText = Add<UnityEngine.UI.Text>("Speed");
		can.Crashtxt = Add<UnityEngine.UI.Text>("Crash");
		can.Timertxt = Add<UnityEngine.UI.Text>("Timer");
		// FireScript starts at 2000 health and loses 10 per particle hit, so 200 hits put the fire
		// out and call the truck's level_complete.
		can.GoalTimer = 60;
		can.ReverseTopSpeed = -20;
		can.skin = Skin();
		can.steeringWheelTexture = Tex("SteeringWheel");

		GameObject fire = can.firePlace = Obj("Fire");
		fire.transform.position = new Vector3(0, 0, 40);
		// FireScript needs the ParticleEmitter and AudioSource added next: it sets audio.mute each
		// Update and turns off particleEmitter.emit when the fire is out.
		fire.AddComponent<FireScript>().truck = can;
		fire.AddComponent<ParticleEmitter>();
		fire.AddComponent<AudioSource>();

		GameObject intro = Obj("StartCam");
		StartCamCtrl cam = intro.AddComponent<StartCamCtrl>();
		// SplineController's Start looks up SplineInterpolator on its own object, so both go on
		// StartCam.
		EasyRoads3D.SplineController spline = intro.AddComponent<EasyRoads3D.SplineController>();
		intro.AddComponent<EasyRoads3D.SplineInterpolator>();
		Add<Camera>("IntroCam", intro);
		GameObject nodes = Obj("SplineRoot");
		Vector3[] path = { new Vector3(0, 30, 80), new Vector3(30, 20, 40), new Vector3(20, 10, 0), new Vector3(0, 5, -10) };
		foreach (Vector3 at in path) {
			// Nodes become SplineRoot's children in path order, the order the controller hands
			// them on.
			Point("Node", at).parent = nodes.transform;
		}
		spline.SplineRoot = nodes;
		// With the default AUTO end points, four nodes make three segments of 4/3 of a second
		// each. TANGENT turns the camera along the path.
		spline.Duration = 4;
		spline.OrientationMode = eOrientationMode.TANGENT;
		// startPos and endPos sit on the first and last nodes, and the game camera starts
		// disabled.
		cam.startPos = Point("StartPos", path[0]);
		cam.endPos = Point("EndPos", path[3]);
		cam.gameCam = Add<Camera>("GameCam");
		cam.gameCam.enabled = false;

		// No ad launch and no banner on the fire levels.
		AdCaller(false);
	}

	static Animation Animated (string name, Vector3 at) {
		GameObject go = Obj(name);
		go.transform.position = at;
		return go.AddComponent<Animation>();
	}

	// The three story groups, and beside them, active from the start, the pieces each job runs on.
	static void Story () {
		control_scene control = Obj("control_scene").AddComponent<control_scene>();
		control.main_game = Obj("main_game");
		control.mission_scene = Obj("mission_scene");
		control.reporter_scene = Obj("reporter_scene");
		// Of the three groups, only mission_scene starts active.
		control.main_game.SetActive(false);
		control.reporter_scene.SetActive(false);
		control.text = Obj("StoryText");
		control.skin = Skin();

		Animation shooter = Animated("Shooter", Vector3.zero);
		// Shooter moves toward ShooterPoint, and Main and Victim stand near that point.
		shooter.gameObject.AddComponent<movescript>().point1 = Point("ShooterPoint", new Vector3(10, 0, 50));
		shooter.gameObject.AddComponent<AudioSource>();
		Animated("Main", new Vector3(10, 0, 52)).gameObject.AddComponent<play_anim_main>();
		Animated("Victim", new Vector3(12, 0, 52)).gameObject.AddComponent<playanim>();

		movescript1 runner = Animated("Runner", new Vector3(-20, 0, 0)).gameObject.AddComponent<movescript1>();
		runner.Car = Obj("RunnerCar");
		// car_dactivate sits on ParkedCar, but its Car is the separate HiddenCar object.
		Obj("ParkedCar").AddComponent<car_dactivate>().Car = Obj("HiddenCar");

		GameObject walker = Obj("Walker");
		walker.transform.position = new Vector3(-10, 0, 0);
		walker.AddComponent<anim_script>().point1 = Point("WalkerPoint", new Vector3(-10, 0, 30));
		GameObject orbit = Add<Camera>("OrbitCam").gameObject;
		orbit.transform.position = new Vector3(0, 10, -20);
		orbit.AddComponent<cam_rotat>().point1 = Point("OrbitPoint", new Vector3(0, 0, 10));

		GameObject turnedOn = Add<Camera>("TurnedOnCam").gameObject;
		// TurnedOnCam starts inactive and goes to activatecamera, while TurnedOffCam starts active
		// and goes to deactivate.
		turnedOn.SetActive(false);
		Obj("CameraOn").AddComponent<activatecamera>().camera = turnedOn;
		Obj("CameraOff").AddComponent<deactivate>().camera = Add<Camera>("TurnedOffCam").gameObject;

		istrigger dummy = Obj("Dummy").AddComponent<istrigger>();
		dummy.ragdol = Obj("Ragdoll");
		// Ragdoll starts inactive beside the active Model, and istrigger holds both along with two
		// cameras.
		dummy.ragdol.SetActive(false);
		dummy.normal = Obj("Model");
		dummy.cam1 = Add<Camera>("DummyCam1").gameObject;
		dummy.cam2 = Add<Camera>("DummyCam2").gameObject;

		Obj("Spinner").AddComponent<UVScroller>();
		CarControl wheel = Obj("CarControl").AddComponent<CarControl>();
		wheel.SteeringWheel = Tex("SteeringWheel");
		wheel.PivotT = Tex("Pivot");
	}
}
