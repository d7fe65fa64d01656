using UnityEngine;

/// <summary>
/// Short helpers the scene builders share: named objects, components, captioned tk2d buttons and
/// the car prefabs of CarSetupInit.
/// </summary>
public static class Build {

	/// <summary>A new object named name, child of parent (at the root when null).</summary>
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>Adds a T to go and returns it.</summary>
	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>A new object name under parent carrying a T; returns the T.</summary>
	public static T Comp<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A button: object name under parent with a BoxCollider, a tk2dUIItem and a T, and a child
	/// "Text" with the caption tk2dTextMesh (text = caption, or name when null). Returns the T;
	/// the button object is its gameObject.
	/// </summary>
	public static T Button<T>(GameObject parent, string name, string caption = null) where T : Component
	{
		return ButtonOn<T>(Obj(name, parent), caption);
	}

	/// <summary>Makes go a button as Button does (e.g. a list entry prefab); returns the T.</summary>
	public static T ButtonOn<T>(GameObject go, string caption = null) where T : Component
	{
		go.AddComponent<BoxCollider>();
		go.AddComponent<tk2dUIItem>();
		Text(go, "Text", caption ?? go.name);
		return go.AddComponent<T>();
	}

	/// <summary>A child name under parent with a tk2dTextMesh showing text.</summary>
	public static tk2dTextMesh Text(GameObject parent, string name, string text = "")
	{
		tk2dTextMesh mesh = Comp<tk2dTextMesh>(name, parent);
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// A prefab: object name out of the scene (Host.Prefab: not found, woken or updated), only
	/// there to be instantiated.
	/// </summary>
	public static GameObject Prefab(string name)
	{
		return Host.Prefab(Obj(name));
	}

	/// <summary>
	/// An object the menu keeps across loads, at the root: "FontManager" (a tk2dFontData on a child
	/// per language, in FontManager's order), "LoadingScreen" (a "Panel" with "Loading...", on screen
	/// when onScreen) or "MusicManager" (an AudioSource and blank clips).
	/// </summary>
	public static void Kept(string name, bool onScreen = false)
	{
		if(name == "FontManager") {
			FontManager fonts = Comp<FontManager>(name);
			string[] languages = { "english", "russian", "japanese", "portugues" };
			fonts.fonts = new tk2dFontData[languages.Length];
			for(int i = 0; i < languages.Length; i++)
				fonts.fonts[i] = Comp<tk2dFontData>(languages[i], fonts.gameObject);
		} else if(name == "LoadingScreen") {
			LoadingScreen loading = Comp<LoadingScreen>(name);
			loading.loadingPanel = Obj("Panel", loading.gameObject);
			Text(loading.loadingPanel, "Text", "Loading...");
			loading.isOnScreen = onScreen;
		} else {
			MusicManager music = Comp<MusicManager>(name);
			music.gameObject.AddComponent<AudioSource>();
			music.menuMusic = new AudioClip("menu music");
			music.cityMusic = new AudioClip("city music");
			music.trackMusic = new AudioClip("track music");
		}
	}

	// name, description, traction axle (0 FWD, 1 RWD, 2 AWD), mass, max speed, in GetCarObject's order
	public static readonly object[][] Cars = {
		new object[] { "Car_Peugeot_207", "Peugeot 207", 0, 1100f, 190f },
		new object[] { "Car_FordFiestaRS", "Fiesta RS", 0, 1150f, 200f },
		new object[] { "Car_Camaro", "Camaro", 1, 1600f, 250f },
		new object[] { "Car_Porsche911_RWD", "911 RWD", 1, 1400f, 290f },
		new object[] { "Car_FerrariCalifornia", "California", 1, 1700f, 310f },
		new object[] { "Car_AMG_SLS", "SLS", 1, 1600f, 315f },
		new object[] { "Car_AstonRapide", "Rapide", 1, 1900f, 300f },
		new object[] { "Car_Mercedes_CLK", "CLK", 1, 1500f, 280f },
		new object[] { "Car_F1_HRT", "F1 HRT", 1, 640f, 340f },
		new object[] { "Car_F1_REDDULL", "F1 Red", 1, 640f, 350f },
		new object[] { "Car_Porsche911_WHITE", "911 White", 1, 1400f, 295f },
		new object[] { "Car_MitsubishiEvo", "Evo", 2, 1400f, 250f },
		new object[] { "Car_SubaruWRX", "WRX", 2, 1400f, 250f },
		new object[] { "Car_Porsche911_AWD", "911 AWD", 2, 1450f, 300f },
		new object[] { "Car_Aventador", "Aventador", 2, 1600f, 350f },
		new object[] { "Car_xAgera", "Agera", 1, 1400f, 390f },
		new object[] { "Car_xGTR", "GT-R", 2, 1700f, 310f },
		new object[] { "Car_xPorsche964", "964", 1, 1300f, 270f },
		new object[] { "Car_xGT40", "GT40", 1, 1100f, 320f },
		new object[] { "Car_xEtype", "E-Type", 1, 1200f, 240f },
		new object[] { "Car_yBajaBeetle", "Baja Beetle", 1, 900f, 160f },
		new object[] { "Car_yHummer1", "Hummer", 2, 2800f, 150f },
		new object[] { "Car_yMaximusTruck", "Maximus Truck", 2, 3500f, 140f },
		new object[] { "Car_yVantage77", "Vantage 77", 1, 1500f, 240f },
	};

	/// <summary>
	/// One car prefab (Host.Prefab) per name of CarSetupInit.GetCarObject, filling init's
	/// FWDcars (2), RWDcars (9), AWDcars (4), BONUScars (5) and OFFROADcars (4) in that order.
	/// Each car: layer 9, Rigidbody, CarControl, CarSettings, CarSound, CarDamage; a child
	/// "MainBody" with a BoxCollider; children WheelFL/FR/RL/RR with WheelColliders.
	/// </summary>
	public static GameObject[] CarPrefabs(CarSetupInit init)
	{
		GameObject[] all = new GameObject[Cars.Length];
		for(int i = 0; i < Cars.Length; i++)
			all[i] = Car((string)Cars[i][0], (string)Cars[i][1], (int)Cars[i][2], (float)Cars[i][3], (float)Cars[i][4], true);
		init.FWDcars = Slice(all, 0, 2);
		init.RWDcars = Slice(all, 2, 9);
		init.AWDcars = Slice(all, 11, 4);
		init.BONUScars = Slice(all, 15, 5);
		init.OFFROADcars = Slice(all, 20, 4);
		return all;
	}

	/// <summary>One car as CarPrefabs makes them, at the root: a prefab, or a car of the scene.</summary>
	public static GameObject Car(string name, string description, int tractionAxle, float mass, float maxSpeed, bool prefab = false)
	{
		GameObject car = Obj(name);
		if(prefab)
			Host.Prefab(car);
		car.layer = 9;
		car.AddComponent<Rigidbody>().mass = mass;
		GameObject body = Obj("MainBody", car);
		body.layer = 9;
		body.AddComponent<BoxCollider>();

		CarControl control = car.AddComponent<CarControl>();
		control.maxSpeed = maxSpeed;
		control.WheelFL = Wheel(car, "WheelFL", -0.8f, 1.3f);
		control.WheelFR = Wheel(car, "WheelFR", 0.8f, 1.3f);
		control.WheelRL = Wheel(car, "WheelRL", -0.8f, -1.3f);
		control.WheelRR = Wheel(car, "WheelRR", 0.8f, -1.3f);

		CarSettings settings = car.AddComponent<CarSettings>();
		settings.description = description;
		settings.tractionAxle = tractionAxle;
		car.AddComponent<CarSound>();
		car.AddComponent<CarDamage>();
		return car;
	}

	static WheelCollider Wheel(GameObject car, string name, float x, float z)
	{
		GameObject go = Obj(name, car);
		go.layer = 9;
		go.transform.localPosition = new Vector3(x, 0, z);
		WheelCollider wheel = go.AddComponent<WheelCollider>();
		wheel.suspensionDistance = 0.15f;
		JointSpring spring = new JointSpring();
		spring.spring = 35000;
		spring.damper = 500;
		wheel.suspensionSpring = spring;
		return wheel;
	}

	static GameObject[] Slice(GameObject[] all, int start, int count)
	{
		GameObject[] part = new GameObject[count];
		System.Array.Copy(all, start, part, 0, count);
		return part;
	}
}
