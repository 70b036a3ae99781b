// Stand-in for iTween, the tween library (not the library): MoveTo and ScaleFrom with the keys that
// the scripts pass, in any case, run linearly over the frames of the Unity stand-in; at the end the
// oncomplete message goes to oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	Vector3 from, to;
	bool scale, local;
	float elapsed;

	public static Hashtable Hash(params object[] keysAndValues) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2) hash[keysAndValues[i]] = keysAndValues[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		bool local = args["isLocal"] is true;
		Vector3 start = local ? target.transform.localPosition : target.transform.position;
		Begin(target, args, false, local, start, Point(args, start));
	}

	/// <summary>Sets the scale to x,y,z and grows it back to the object's own scale.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args) {
		Vector3 own = target.transform.localScale;
		target.transform.localScale = Point(args, own);
		Begin(target, args, true, true, target.transform.localScale, own);
	}

	static Vector3 Point(Hashtable args, Vector3 otherwise) {
		return new Vector3(Value(args, "x", otherwise.x), Value(args, "y", otherwise.y), Value(args, "z", otherwise.z));
	}
	static float Value(Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static void Begin(GameObject target, Hashtable args, bool scale, bool local, Vector3 from, Vector3 to) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.local = local;
		tween.from = from;
		tween.to = to;
	}

	void Update() {
		elapsed += args["ignoretimescale"] is true ? Time.unscaledDeltaTime : Time.deltaTime;
		float duration = Value(args, "time", 1);
		float done = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		Vector3 now = from + (to - from) * done;
		if (scale) transform.localScale = now;
		else if (local) transform.localPosition = now;
		else transform.position = now;
		if (done < 1) return;
		Destroy(this);
		if (args["oncomplete"] is string message)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}
}
