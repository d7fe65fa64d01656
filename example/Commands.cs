using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The typed commands, one a line (see Run). What the player would see goes through Host.Say.
/// </summary>
public static class Commands {

	/// <summary>Runs every line of reader.</summary>
	public static void RunAll(TextReader reader)
	{
		string line;
		while((line = reader.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// One command:
	///   tap path | wait seconds | show path | drive vx vy vz [x y z] |
	///   enter path [collider path] | leave path [collider path] | hit path |
	///   press zone | release zone | dragzone zone dx dy | scroll path value |
	///   focus on|off | axis name value | tilt x [y z] | jump metres | rpm value | load level | ads | # comment.
	/// A path is an object's name or its last names "A/B/C" (tap takes a shown button first);
	/// zone is a CarScreenControls index or gas, hbrake, steer, brake, left, right, rotate (the
	/// menu's ScreenRotateCar zone). tap, drive, enter, leave, hit, press, release, dragzone, scroll,
	/// focus and load end with one frame, jump with two.
	/// </summary>
	public static void Run(string line)
	{
		line = line.Trim();
		if(line.Length == 0 || line.StartsWith("#"))
			return;
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try {
			Do(a);
		} catch(Exception e) {
			Host.Say("[error] " + line + ": " + e.GetType().Name + " " + e.Message);
			if(Environment.GetEnvironmentVariable("UNITY_VERBOSE") != null)
				Console.Error.WriteLine(e);
		}
	}

	static void Do(string[] a)
	{
		switch(a[0]) {
		case "tap":
			Button(a[1]).Tap();
			Host.Frame();
			break;
		case "wait":
			Host.Wait(F(a[1]));
			break;
		case "show":
			if(Find(a[1]) == null)
				Host.Say(a[1] + ": not there");
			else
				Show(Find(a[1]));
			break;
		case "ads":
			Ads();
			break;
		case "drive":
			Drive(a);
			break;
		case "enter":
		case "leave":
			Trigger(Need(a[1]), a[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", a.Length > 2 ? Need(a[2]).GetComponentInChildren<Collider>() : CarCollider());
			break;
		case "hit":
			Hit(Need(a[1]));
			break;
		case "press":
			Zone(a[1]).HostPress();
			Host.Frame();
			break;
		case "release":
			Zone(a[1]).HostRelease();
			Host.Frame();
			break;
		case "dragzone":
			Zone(a[1]).HostDrag(new Vector2(F(a[2]), F(a[3])));
			Host.Frame();
			break;
		case "scroll":
			Need(a[1]).GetComponentInChildren<tk2dUIScrollbar>().Drag(F(a[2]));
			Host.Frame();
			break;
		case "focus":
			Host.Focus(a[1] == "on");
			Host.Frame();
			break;
		case "axis":
			Input.SetAxis(a[1], F(a[2]));
			break;
		case "tilt":
			Input.acceleration = new Vector3(F(a[1]), a.Length > 2 ? F(a[2]) : 0, a.Length > 3 ? F(a[3]) : -1);
			break;
		case "jump":
			Jump(F(a[1]));
			break;
		case "rpm":
			Car().GetComponent<CarSound>().engineRPM = F(a[1]);
			break;
		case "load":
			Application.LoadLevel(a[1]);
			Host.Frame();
			break;
		default:
			Host.Say("[error] unknown command " + a[0]);
			break;
		}
	}

	static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>The object at path "A/B/C" or named path, an active one first, else an inactive one; null if none.</summary>
	public static GameObject Find(string path)
	{
		return GameObject.Find(path) ?? Host.FindAny(path);
	}

	/// <summary>The shown button at path (a list entry before a car of the same name), else the item of the object there.</summary>
	static tk2dUIItem Button(string path)
	{
		string[] parts = path.Trim('/').Split('/');
		foreach(tk2dUIItem item in UnityEngine.Object.FindObjectsOfType(typeof(tk2dUIItem))) {
			Transform t = item.transform;
			int i = parts.Length - 1;
			for(; i >= 0 && t != null && t.name == parts[i]; i--)
				t = t.parent;
			if(i < 0)
				return item;
		}
		tk2dUIItem found = Need(path).GetComponent<tk2dUIItem>();
		if(found == null)
			throw new Exception(path + " is no button");
		return found;
	}

	static GameObject Need(string path)
	{
		GameObject go = Find(path);
		if(go == null)
			throw new Exception("no object " + path);
		return go;
	}

	/// <summary>
	/// Prints "name: active|inactive" then, under it, each text, each sprite, each mesh, each
	/// scrollbar and path follower with where it stands and each audio source with what it plays;
	/// the ones not seen are marked hidden. For the player's car, also the inputs the controls give it.
	/// </summary>
	static void Show(GameObject go)
	{
		float turn = go.transform.localEulerAngles.y;
		Host.Say(go.name + ": " + State(go) + (Mathf.Abs(turn) > 0.01f ? ", turned " + turn.ToString("0.#", CultureInfo.InvariantCulture) + " deg" : ""));
		foreach(tk2dTextMesh text in go.GetComponentsInChildren<tk2dTextMesh>(true))
			Host.Say("  " + Label(go, text.transform) + " = " + text.text.Replace("\n", " | ") + Hidden(text.transform, true));
		foreach(SpriteRenderer sprite in go.GetComponentsInChildren<SpriteRenderer>(true))
			if(sprite.sprite != null)
				Host.Say("  " + Label(go, sprite.transform) + " [" + sprite.sprite.name + "]" + Hidden(sprite.transform, sprite.enabled));
		foreach(MeshRenderer mesh in go.GetComponentsInChildren<MeshRenderer>(true))
			if(mesh.GetComponent<tk2dTextMesh>() == null)
				Host.Say("  " + Label(go, mesh.transform) + " [mesh]" + Hidden(mesh.transform, mesh.enabled));
		foreach(tk2dUIScrollbar bar in go.GetComponentsInChildren<tk2dUIScrollbar>(true))
			Host.Say("  " + Label(go, bar.transform) + " at " + bar.Value.ToString("0.00", CultureInfo.InvariantCulture) + Hidden(bar.transform, true));
		foreach(WhiteCat.PathDriver driver in go.GetComponentsInChildren<WhiteCat.PathDriver>(true))
			Host.Say("  " + Label(go, driver.transform) + " at " + driver.location.ToString("0.00", CultureInfo.InvariantCulture) + Hidden(driver.transform, true));
		CarControl car = go.GetComponent<CarControl>();
		if(car != null && car == Car())
			Host.Say(string.Format(CultureInfo.InvariantCulture, "  inputs: steer {0:0.00}, throttle {1:0.00}, brake {2:0.00}, handbrake {3:0.00}, gear {4}, brake force x{5:0.00}",
				car.steerInput, car.motorInput, car.brakeInput, car.handbrakeInput, car.getGear(), car.brakeForceFactor));
		foreach(AudioSource audio in go.GetComponentsInChildren<AudioSource>(true))
			Host.Say("  " + audio.name + " audio " + (audio.clip != null ? audio.clip.name : "none") + (audio.isPlaying ? " playing" : " stopped"));
	}

	// Its name under the shown object with its parent's (a caption "Text" goes by its button's),
	// leaving out the shown object and the plain holders "Panel" and "Content".
	static string Label(GameObject shown, Transform t)
	{
		if(t.gameObject == shown)
			return t.name;
		if(t.name == "Text")
			t = t.parent;
		Transform p = t.parent;
		if(t.gameObject == shown || p == null || p.gameObject == shown || p.name == "Panel" || p.name == "Content")
			return t.name;
		return p.name + "/" + t.name;
	}

	static string Hidden(Transform t, bool enabled)
	{
		return enabled && t.gameObject.activeInHierarchy && Visible(t) ? "" : " (hidden)";
	}

	/// <summary>ads: whether the banner and the rectangle ad are on screen.</summary>
	static void Ads()
	{
		foreach(string field in new string[] { "bannerView", "rectangleView" }) {
			GoogleMobileAds.Api.BannerView view = (GoogleMobileAds.Api.BannerView)typeof(GoogleAdmobAds)
				.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			Host.Say("[ads] " + field + (view == null ? " none" : view.IsShown ? " shown" : " hidden"));
		}
	}

	static string State(GameObject go)
	{
		if(!go.activeInHierarchy)
			return "inactive";
		return Visible(go.transform) ? "active" : "active, scaled to 0";
	}

	// A panel scaled to nothing (as the dialogs close) is not seen.
	static bool Visible(Transform t)
	{
		for(; t != null; t = t.parent)
			if(t.localScale.x == 0 || t.localScale.y == 0)
				return false;
		return true;
	}

	/// <summary>The player's car: CarMain's selected car in a drive scene, else the garage car.</summary>
	public static CarControl Car()
	{
		GameObject main = GameObject.Find("MAIN");
		if(main != null && main.GetComponent<CarMain>().getSelectedCar() != null)
			return main.GetComponent<CarMain>().getSelectedCar();
		GameObject init = GameObject.Find("CarSetupInit");
		return init != null ? init.GetComponent<CarSetupInit>().carControl : null;
	}

	static Collider CarCollider()
	{
		CarControl car = Car();
		Transform body = car.transform.Find("MainBody");
		return body != null ? body.GetComponent<Collider>() : car.GetComponentInChildren<Collider>();
	}

	/// <summary>drive vx vy vz [x y z]: the car's velocity (and position) as the physics would set them.</summary>
	static void Drive(string[] a)
	{
		CarControl car = Car();
		if(a.Length > 6)
			car.transform.position = new Vector3(F(a[4]), F(a[5]), F(a[6]));
		car.rigidbody.velocity = new Vector3(F(a[1]), F(a[2]), F(a[3]));
		Host.Frame();
	}

	/// <summary>jump metres: as the vehicle package would, the car's wheels leave the ground for a frame, then it lands with that jump height.</summary>
	static void Jump(float metres)
	{
		CarControl car = Car();
		car.isWheelsOnGround = false;
		car.jumpYDistance = metres;
		Host.Frame();
		car.isWheelsOnGround = true;
		Host.Frame();
	}

	/// <summary>
	/// enter / leave path [collider path]: the car's body (or the collider given) enters or leaves
	/// the trigger; as in the physics, a trigger whose collider is off gets nothing.
	/// </summary>
	static void Trigger(GameObject trigger, string message, Collider col)
	{
		Collider own = trigger.GetComponent<Collider>();
		if(own == null || own.enabled)
			trigger.SendMessage(message, col, SendMessageOptions.DontRequireReceiver);
		Host.Frame();
	}

	/// <summary>
	/// hit path: the car and the object touch for a physics step and part; the object is pushed
	/// with the car's velocity, both get OnCollisionEnter, OnCollisionStay and OnCollisionExit.
	/// An object whose collider is off is not touched.
	/// </summary>
	static void Hit(GameObject target)
	{
		CarControl car = Car();
		Collider carCol = CarCollider();
		Collider targetCol = target.GetComponentInChildren<Collider>();
		if(targetCol != null && !targetCol.enabled) {
			Host.Frame();
			return;
		}
		if(target.rigidbody != null && !target.rigidbody.isKinematic)
			target.rigidbody.velocity = car.rigidbody.velocity;
		Vector3 point = target.transform.position;
		Collision onTarget = new Collision(carCol, point);
		onTarget.relativeVelocity = car.rigidbody.velocity;
		Collision onCar = new Collision(targetCol, point);
		onCar.relativeVelocity = -car.rigidbody.velocity;
		foreach(string msg in new string[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" }) {
			target.SendMessage(msg, onTarget, SendMessageOptions.DontRequireReceiver);
			car.gameObject.SendMessage(msg, onCar, SendMessageOptions.DontRequireReceiver);
		}
		Host.Frame();
	}

	static readonly string[] zoneNames = { "gas", "hbrake", "steer", "brake", "left", "right" };

	/// <summary>A touch zone of the controls (CarScreenControls) or of the menu's ScreenRotateCar, by index or name.</summary>
	static TouchZone Zone(string zone)
	{
		int index = Array.IndexOf(zoneNames, zone);
		if(zone == "rotate")
			index = ScreenRotateCar.ROTATE;
		if(index < 0)
			index = int.Parse(zone);
		CarScreenControls controls = (CarScreenControls)UnityEngine.Object.FindObjectOfType(typeof(CarScreenControls));
		if(controls != null)
			return controls.GetComponent<TouchController>().GetZone(index);
		ScreenRotateCar rotate = (ScreenRotateCar)UnityEngine.Object.FindObjectOfType(typeof(ScreenRotateCar));
		if(rotate == null)
			throw new Exception("no touch controls on screen");
		return rotate.GetComponent<TouchController>().GetZone(index);
	}
}
