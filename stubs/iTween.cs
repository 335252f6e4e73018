// Stand-in for iTween: a small working replacement of MoveTo and RotateTo. A tween is a component
// on its object, runs in scaled time and, when it ends, sends "oncomplete" to "oncompletetarget"
// (else to the tweened object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutBack,
		easeOutElastic
	}

	string kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;

	/// <summary>
	/// The table from key, value pairs.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>
	/// Tweens the "x", "y", "z" given of the position, or of the local position with "islocal".
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	/// <summary>
	/// Tweens the Euler angles given.
	/// </summary>
	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	/// <summary>
	/// A new tween replaces a running one of the same kind, unless their arguments are the same:
	/// then the new one is dropped.
	/// </summary>
	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			if (tween.kind != kind)
				continue;
			if (Same (tween.args, args))
				return;
			Destroy (tween);
		}
		iTween added = target.AddComponent<iTween> ();
		added.kind = kind;
		added.args = args;
	}

	static bool Same (Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey (e.Key) || !Equals (e.Value, b [e.Key]))
				return false;
		return true;
	}

	float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	bool local { get { return args.ContainsKey ("islocal") && (bool)args ["islocal"]; } }

	Vector3 current {
		get {
			if (kind == "move")
				return local ? transform.localPosition : transform.position;
			return local ? transform.localEulerAngles : transform.eulerAngles;
		}
		set {
			if (kind == "move" && local)
				transform.localPosition = value;
			else if (kind == "move")
				transform.position = value;
			else if (local)
				transform.localEulerAngles = value;
			else
				transform.eulerAngles = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0);
		if (elapsed < delay - 1e-4f)
			return;
		if (!running) {
			running = true;
			from = current;
			to = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		}
		float time = Number ("time", 1);
		float t = time <= 0 ? 1 : Math.Min ((elapsed - delay) / time, 1);
		if (t > 1 - 1e-4f)
			t = 1;
		current = from + (to - from) * Ease (t);
		if (t < 1)
			return;
		Destroy (this);
		if (args.ContainsKey ("oncomplete")) {
			GameObject target = args ["oncompletetarget"] as GameObject ?? gameObject;
			target.SendMessage ((string)args ["oncomplete"]);
		}
	}

	float Ease (float t)
	{
		EaseType type = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
		if (type == EaseType.easeOutBack) {
			const float s = 1.70158f;
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		}
		if (type == EaseType.easeOutElastic && t < 1)
			return (float)(Math.Pow (2, -10 * t) * Math.Sin ((t - 0.075) * 2 * Math.PI / 0.3) + 1);
		return t;
	}
}
