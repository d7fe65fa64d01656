// Stand-in for the iTween tweening library: MoveTo/From, ScaleTo/From and RotateTo as a component that runs in Update, then sends oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	/// <summary>
	/// Only easeOutExpo exists here; iTween names many more ease types, with easeOutExpo as its
	/// default.
	/// </summary>
	public enum EaseType { easeOutExpo }

	string kind;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType easeType = EaseType.easeOutExpo;
	bool isLocal;
	bool ignoreTimeScale;
	string onComplete;
	GameObject onCompleteTarget;
	bool stopped;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		// An odd trailing argument is silently dropped here; iTween logs an error for an odd count
		// and returns null.
		for(int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", false); }

	static void Launch(GameObject target, Hashtable args, string kind, bool isFrom) {
		// A new tween of the same kind replaces the one running on the object, which stops where it is.
		foreach(iTween old in target.GetComponents<iTween>()) {
			if(old.kind == kind && !old.stopped) {
				old.stopped = true;
				Destroy(old);
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		if(args.ContainsKey("easetype"))
			tween.easeType = args["easetype"] is EaseType ? (EaseType)args["easetype"] : (EaseType)Enum.Parse(typeof(EaseType), (string)args["easetype"]);
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;

		Vector3 current = tween.Read();
		Vector3 given = current;
		if(args.ContainsKey("x")) given.x = Convert.ToSingle(args["x"]);
		if(args.ContainsKey("y")) given.y = Convert.ToSingle(args["y"]);
		if(args.ContainsKey("z")) given.z = Convert.ToSingle(args["z"]);

		if(isFrom) {
			tween.from = given;
			tween.to = current;
			tween.Write(given);
		} else {
			tween.from = current;
			tween.to = given;
		}
		if(kind == "rotate") {
			// Turn the short way round, as angles wrap at 360.
			Vector3 f = tween.from, e = tween.to;
			tween.to = new Vector3(f.x + ShortTurn(f.x, e.x), f.y + ShortTurn(f.y, e.y), f.z + ShortTurn(f.z, e.z));
		}

		if(tween.time <= 0f)
			tween.Finish();
	}

	static float ShortTurn(float from, float to) {
		return ((to - from) % 360f + 540f) % 360f - 180f;
	}

	void Update() {
		if(stopped)
			return;
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		// Frame times summed in floats fall a hair short of a whole second.
		if(elapsed >= time - 1e-4f) {
			Finish();
			return;
		}
		float t = elapsed / time;
		if(easeType == EaseType.easeOutExpo)
			t = 1f - (float)Math.Pow(2, -10 * t);
		Write(from + (to - from) * t);
	}

	void Finish() {
		stopped = true;
		Write(to);
		Destroy(this);
		if(!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
			onCompleteTarget.SendMessage(onComplete);
	}

	Vector3 Read() {
		if(kind == "move")
			return isLocal ? transform.localPosition : transform.position;
		if(kind == "scale")
			return transform.localScale;
		return isLocal ? transform.localRotation.eulerAngles : transform.rotation.eulerAngles;
	}

	void Write(Vector3 value) {
		if(kind == "move") {
			if(isLocal) transform.localPosition = value;
			else transform.position = value;
		} else if(kind == "scale") {
			transform.localScale = value;
		} else if(isLocal) {
			transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
		} else {
			transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
		}
	}
}
