using UnityEngine;

/// <summary>
/// Builds the drive scenes: the city (MainCity, free drive) and the four tracks (Track_1 to
/// Track_4, track day), with the objects the drive scripts look up by name and their public fields
/// wired. Fonts, sprites, clips and models are blank placeholders.
/// </summary>
public static class DriveScenes {

	// Boxes of the city per colour: as many as the dearest car of CarUnlockData / CarOffroadUnlockData asks.
	static readonly string[] boxColours = { "Yellow", "Blue", "Red", "Green", "Orange" };
	static readonly int[] boxCounts = { 100, 80, 70, 100, 100 };

	// Track lengths in metres, as TrackDataLoader gives them; each track is a square loop.
	static readonly float[] trackLengths = { 3500f, 5100f, 2300f, 2600f };
	const int trackResetPoints = 8;

	public static void Register()
	{
		Host.RegisterScene("MainCity", City);
		for(int i = 1; i <= 4; i++) {
			int track = i;
			Host.RegisterScene("Track_" + track, () => Track(track));
		}
	}

	// ---------------- MainCity ----------------

	static void City()
	{
		Common(Vector3.zero);

		// The road loop of the city; the car starts on the saved reset point (ResetPoint1 when none).
		ResetPoints(new Vector3[] { Vector3.zero, new Vector3(0, 0, 150), new Vector3(150, 0, 150), new Vector3(150, 0, 0) },
			new float[] { 0, 90, 180, 270 });

		// Boxes: Box_<Colour>_<n>, a row per colour beside the road.
		GameObject debris = Build.Prefab("BoxDebris");
		for(int c = 0; c < boxColours.Length; c++)
			for(int n = 1; n <= boxCounts[c]; n++) {
				GameObject box = Physical("Box_" + boxColours[c] + "_" + n, new Vector3(10 + c * 5, 0, n * 3), "box break");
				box.AddComponent<ItemLifeScript>().destroyEffectPrefab = debris;
			}

		// Breakables: a barrel, and a mine that explodes.
		ObjectLifeScript barrel = Physical("Barrel_1", new Vector3(-5, 0, 20), "barrel hit").AddComponent<ObjectLifeScript>();
		barrel.destroyEffectPrefab = Build.Prefab("BarrelDebris");
		ObjectLifeScript mine = Physical("Mine_1", new Vector3(-5, 0, 40), "explosion").AddComponent<ObjectLifeScript>();
		mine.isExplosive = true;
		mine.isMineBomb = true;
		GameObject explosion = Build.Prefab("Explosion");
		explosion.AddComponent<DetonatorForce>();
		mine.destroyEffectPrefab = explosion;

		Traffic();
	}

	/// <summary>
	/// Traffic: AI_CarManager on the root "Traffic" starts AI_Car_1 on Path_1 (a loop) and AI_Car_2
	/// on Path_2 (open, it stops at the end); AI_Car_3 waits inactive until AddCar_1 asks for it at
	/// 50 m on Path_3; PathChange_1 (end of Path_2) moves a car onto Path_1, PathChange_2 onto
	/// Path_3 driven backwards. AI_Car_1 pulls a passive part "Trailer".
	/// </summary>
	static void Traffic()
	{
		GameObject traffic = Build.Obj("Traffic");
		AI_CarManager manager = traffic.AddComponent<AI_CarManager>();
		WhiteCat.Path path1 = Path(traffic, "Path_1", true, new Vector3(30, 0, 30), new Vector3(30, 0, 120), new Vector3(120, 0, 120), new Vector3(120, 0, 30));
		WhiteCat.Path path2 = Path(traffic, "Path_2", false, new Vector3(-30, 0, 0), new Vector3(-30, 0, 300));
		WhiteCat.Path path3 = Path(traffic, "Path_3", true, new Vector3(200, 0, 0), new Vector3(200, 0, 100), new Vector3(300, 0, 100), new Vector3(300, 0, 0));

		AI_Car car1 = TrafficCar(traffic, "AI_Car_1", path1);
		AI_Car car3 = TrafficCar(traffic, "AI_Car_3", path3);
		car3.gameObject.SetActive(false);
		manager.ai_cars = new AI_Car[] { car1, TrafficCar(traffic, "AI_Car_2", path2), car3 };
		manager.paths = new WhiteCat.Path[] { path1, path2 };

		GameObject trailer = Build.Obj("Trailer", car1.gameObject);
		trailer.tag = "AICars";
		trailer.AddComponent<BoxCollider>();
		trailer.AddComponent<AudioSource>();
		trailer.AddComponent<AI_Car>().isPassive = true;

		AI_addCar add = Trigger<AI_addCar>(traffic, "AddCar_1", new Vector3(30, 0, 75));
		add.path = path3;
		add.location = 50;
		AiCarPathChange change1 = Trigger<AiCarPathChange>(traffic, "PathChange_1", new Vector3(-30, 0, 300));
		change1.path = path1;
		AiCarPathChange change2 = Trigger<AiCarPathChange>(traffic, "PathChange_2", new Vector3(120, 0, 75));
		change2.path = path3;
		change2.reverseForward = true;
	}

	static WhiteCat.Path Path(GameObject parent, string name, bool circular, params Vector3[] nodes)
	{
		WhiteCat.Path path = Build.Comp<WhiteCat.Path>(name, parent);
		path.isCircular = circular;
		for(int i = 0; i < nodes.Length; i++)
			Build.Obj("Node" + i, path.gameObject).transform.position = nodes[i];
		return path;
	}

	static AI_Car TrafficCar(GameObject parent, string name, WhiteCat.Path path)
	{
		GameObject go = Build.Obj(name, parent);
		go.tag = "AICars";
		go.transform.position = path.transform.GetChild(0).position;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		go.AddComponent<WhiteCat.PathDriver>().path = path;
		AI_Car car = go.AddComponent<AI_Car>();
		car.engineSound = new AudioClip("engine");
		car.hornSound = new AudioClip("horn");
		return car;
	}

	// ---------------- Track_1 .. Track_4 ----------------

	/// <summary>
	/// A square loop of the track's length, driven clockwise seen from above: north (+z) from the
	/// start line at the origin, then east, south and west back. The car starts 10 m before the line;
	/// ResetPoint1 is 10 m after it, the others evenly spaced, each facing the way of the track.
	/// </summary>
	static void Track(int track)
	{
		Common(new Vector3(0, 0, -10));

		float length = trackLengths[track - 1];
		Vector3[] points = new Vector3[trackResetPoints];
		float[] yaws = new float[trackResetPoints];
		for(int i = 0; i < trackResetPoints; i++)
			points[i] = OnLoop(length / 4, 10 + i * length / trackResetPoints, out yaws[i]);
		TrackCuttingDetector detector = ResetPoints(points, yaws).AddComponent<TrackCuttingDetector>();
		detector.restPoints = new ResetPointManager[trackResetPoints];

		Trigger<TimerTrigger>(null, "TimerTrigger", Vector3.zero);

		if(track == 4)
			Build.Comp<MissedAchievementCheck>("MissedAchievementCheck");
	}

	// The point at distance d along the square loop of side s, and the yaw of the way there.
	static Vector3 OnLoop(float s, float d, out float yaw)
	{
		int side = (int)(d / s) % 4;
		float t = d - (int)(d / s) * s;
		yaw = side * 90f;
		if(side == 0) return new Vector3(0, 0, t);
		if(side == 1) return new Vector3(t, 0, s);
		if(side == 2) return new Vector3(s, 0, s - t);
		return new Vector3(s - t, 0, 0);
	}

	// ---------------- both ----------------

	/// <summary>
	/// What every drive scene has: the objects kept from the menu (made when the level is started
	/// without it), CarSetupInit at the start, cameras, HUDs, screen controls, pause panel, timer,
	/// notification, ads, achievement checks, a parked second car (ButtonNextCar) and two far and
	/// one near object hidden by distance.
	/// </summary>
	static void Common(Vector3 start)
	{
		Kept();

		// Made first, so that its Awake loads the selected car before CarHudUpdate reads its km.
		CarSetupInit init = Build.Comp<CarSetupInit>("CarSetupInit");
		init.isGarageMode = false;
		init.transform.position = start;
		init.circleFloor = Build.Obj("CircleFloor", init.gameObject);
		Build.CarPrefabs(init);

		GameObject cam = Build.Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CamSmoothFollow>();
		cam.AddComponent<CamFixTo>();
		cam.AddComponent<CameraControl>();

		GameObject main = Build.Obj("MAIN");
		CarTelemetry telemetry = main.AddComponent<CarTelemetry>();
		main.AddComponent<CarMain>().m_CarTelemetry = telemetry;

		// topHUD: the drive buttons (CarSetupInit broadcasts UpdateCamera to it once the car is set).
		GameObject top = Build.Obj("topHUD");
		Build.Button<ButtonGamePause>(top, "button_Pause", "pause");
		Build.Button<ButtonCameras>(top, "button_Camera", "camera");
		Build.Button<ButtonCarTC>(top, "button_TC", "TC ON");
		Build.Button<ButtonNextCar>(top, "button_NextCar", "next car");
		Build.Button<Button_GameResetCar>(top, "button_ResetCar", "reset");

		// A_HUDmain: the dashboard.
		GameObject hud = Build.Obj("A_HUDmain");
		CarHudUpdate dash = hud.AddComponent<CarHudUpdate>();
		dash.speedText = Build.Text(hud, "Speed", "0");
		dash.speedUnit = Build.Text(hud, "SpeedUnit", "KPH");
		dash.gearText = Build.Text(hud, "Gear", "N");
		dash.maxRPMText = Build.Text(hud, "MaxRPM", "0");
		dash.carTypeText = Build.Text(hud, "CarType", "");
		dash.rangeText = Build.Text(hud, "Range", "0Km");
		WhiteCat.Path gauge = Path(hud, "RpmGauge", false, Vector3.zero, new Vector3(3.3f, 0, 0));
		dash.rpmMark = Build.Comp<WhiteCat.PathDriver>("RpmMark", hud);
		dash.rpmMark.path = gauge;

		// The touch controls, zones in the order of CarScreenControls' constants.
		GameObject controls = Build.Obj("ScreenControls");
		TouchController touch = controls.AddComponent<TouchController>();
		touch.sticks = new TouchStick[] { new TouchStick(), new TouchStick() };
		touch.touchZones = new TouchZone[6];
		for(int i = 0; i < touch.touchZones.Length; i++)
			touch.touchZones[i] = new TouchZone();
		controls.AddComponent<CarScreenControls>().carTelemetry = telemetry;

		TimerPanel();
		Text("NotificationText", "").gameObject.AddComponent<TextGameNotification>();

		// The pause panel: resume on the top panel, restart and quit on the bottom one.
		PausePanelUIEffects pause = Build.Comp<PausePanelUIEffects>("PausePanel");
		pause.controlFreak = controls;
		pause.carHud = hud;
		pause.topHud = top;
		pause.mainCamera = cam;
		pause.panelTop = Build.Obj("PanelTop", pause.gameObject);
		pause.panelBottom = Build.Obj("PanelBottom", pause.gameObject);
		Build.Button<ButtonGamePause>(pause.panelTop, "button_Play", "play");
		Build.Button<ButtonRestart>(pause.panelBottom, "button_Restart", "restart");
		Build.Button<ButtonGotoMain>(pause.panelBottom, "button_Quit", "quit");

		Build.Comp<GoogleAdmobAds>("GoogleAdmobAds");
		Build.Comp<AchievementsChecks>("AchievementsChecks");

		GameObject parked = Build.Car("ParkedCar", "Parked car", 1, 1400f, 200f);
		parked.transform.position = start + new Vector3(8, 0, 0);

		Solid("Building_1", start + new Vector3(20, 0, 20)).AddComponent<SimpleDistanceOculling>();
		Solid("Building_2", new Vector3(1000, 0, 1000)).AddComponent<SimpleDistanceOculling>();
		GameObject trees = Build.Obj("Trees_1");
		trees.transform.position = new Vector3(-1000, 0, 0);
		trees.AddComponent<BoxCollider>();
		Build.Obj("Tree_1", trees).AddComponent<MeshRenderer>();
		Build.Obj("Tree_2", trees).AddComponent<MeshRenderer>();
		trees.AddComponent<SimpleDistanceOculling>();
	}

	/// <summary>
	/// FontManager, LoadingScreen and MusicManager, kept across loads from the menu; made here only
	/// when the level is started without it. The loading screen is then on screen, as when a level
	/// is entered from ButtonStart or ButtonRestart.
	/// </summary>
	static void Kept()
	{
		foreach(string name in new string[] { "FontManager", "LoadingScreen", "MusicManager" })
			if(GameObject.Find(name) == null)
				Build.Kept(name, true);
	}

	/// <summary>TimerPanel: the lap time and the best lap (HudGameTimer hides them in free drive).</summary>
	static void TimerPanel()
	{
		GameObject panel = Build.Obj("TimerPanel");
		Shown(panel);
		HudGameTimer timer = panel.AddComponent<HudGameTimer>();
		timer.timerText = Build.Text(panel, "TimerText", "00:00.0");
		timer.lapTimeBest = Build.Text(panel, "LapTimeBest", "--:--.-");
	}

	/// <summary>
	/// "_ResetPoints" with ResetPoint1..N at the given places, facing the given yaws; returns the
	/// holder.
	/// </summary>
	static GameObject ResetPoints(Vector3[] points, float[] yaws)
	{
		GameObject holder = Build.Obj("_ResetPoints");
		for(int i = 0; i < points.Length; i++) {
			ResetPointManager point = Trigger<ResetPointManager>(holder, "ResetPoint" + (i + 1), points[i]);
			point.transform.rotation = Quaternion.Euler(0, yaws[i], 0);
			Shown(point.gameObject);
		}
		return holder;
	}

	// A trigger zone name carrying a T, at position.
	static T Trigger<T>(GameObject parent, string name, Vector3 position) where T : Component
	{
		GameObject go = Build.Obj(name, parent);
		go.transform.position = position;
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go.AddComponent<T>();
	}

	// A seen thing with a collider at position.
	static GameObject Solid(string name, Vector3 position)
	{
		GameObject go = Build.Obj(name);
		go.transform.position = position;
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>();
		return go;
	}

	// A loose thing the car can hit: a Solid with a body and a sound.
	static GameObject Physical(string name, Vector3 position, string sound)
	{
		GameObject go = Solid(name, position);
		go.AddComponent<Rigidbody>();
		go.AddComponent<AudioSource>().clip = new AudioClip(sound);
		return go;
	}

	// A root text object with its renderer.
	static tk2dTextMesh Text(string name, string text)
	{
		tk2dTextMesh mesh = Build.Text(null, name, text);
		Shown(mesh.gameObject);
		return mesh;
	}

	// Gives go a renderer if it has none yet.
	static void Shown(GameObject go)
	{
		if(go.GetComponent<Renderer>() == null)
			go.AddComponent<MeshRenderer>();
	}
}
