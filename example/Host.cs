// The host's commands: taps, keys, drives and frames, and what it shows of the scene.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Builds the scene table, with that screen in "levelselection", and opens "menu".
	/// </summary>
	public static void Start (string levelScreen)
	{
		Scenes.Register (levelScreen);
		PlayerLoop.LoadScene ("menu");
	}

	/// <summary>
	/// Runs one command; an error prints one line.
	/// </summary>
	public static void Execute (string line)
	{
		// Empty entries are dropped, so extra spaces don't shift the words; a blank line becomes
		// an empty command and prints nothing.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		if (command == "tap" && (words.Length == 3 || words.Length == 4))
			Tap (words);
		else if (command == "key" && words.Length == 2) {
			// TryParse also accepts digits, so IsDefined turns away a number that names no KeyCode
			// value.
			if (Enum.TryParse (words [1], out KeyCode key) && Enum.IsDefined (key)) {
				PlayerLoop.Press (key);
				// Frame clears the held keys at its end, so the key lasts one frame.
				PlayerLoop.Frame ();
			} else
				Console.WriteLine ("unknown key: " + words [1]);
		} else if (command == "drive" && words.Length == 5)
			Drive (words);
		else if (command == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			// The count is seconds over the fixed 0.02 s frame, rounded to even: wait 1 runs 50
			// frames and wait 0.01 runs none. Time.timeScale changes only how far each frame moves
			// the clock, not the count.
			for (int i = (int)Math.Round (seconds / PlayerLoop.frameTime); i > 0; i--)
				PlayerLoop.Frame ();
		} else if (command == "show" && words.Length > 1)
			Show (line.Trim ().Substring (4).Trim ());
		else if (command == "status" && words.Length == 1) {
			Console.WriteLine ("scene:" + PlayerLoop.sceneName + " timeScale:" + Format (Time.timeScale) + " audioPaused:" + AudioListener.pause);
			foreach (string key in PlayerPrefs.Keys)
				Console.WriteLine (key + "=" + PlayerPrefs.GetInt (key));
		} else if (line.Trim () != "")
			Console.WriteLine ("unknown command: " + line.Trim ());
	}

	/// <summary>
	/// Any object of the loaded scene with that name, inactive ones too.
	/// </summary>
	public static GameObject Find (string name)
	{
		// Unlike GameObject.Find, this sees inactive objects too; among repeated names such as
		// "Lock", the first one made wins.
		return PlayerLoop.objects.Find (o => o.name == name);
	}

	static GameObject Active (string name)
	{
		GameObject o = GameObject.Find (name);
		if (o == null)
			Console.WriteLine ("no active object: " + name);
		return o;
	}

	static void Tap (string[] words)
	{
		GameObject button = Active (words [1]);
		if (button == null)
			return;
		if (words.Length == 3)
			button.SendMessage (words [2]);
		else if (int.TryParse (words [3], out int number))
			button.SendMessage (words [2], number);
		else {
			Console.WriteLine ("not a whole number: " + words [3]);
			return;
		}
		// Reached only once a message went out, so a missing button or a bad number runs no frame.
		PlayerLoop.Frame ();
	}

	static void Drive (string[] words)
	{
		GameObject car = Active (words [1]);
		float[] point = new float [3];
		for (int i = 0; i < 3; i++)
			if (!float.TryParse (words [i + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out point [i])) {
				Console.WriteLine ("not a number: " + words [i + 2]);
				return;
			}
		if (car == null)
			return;
		Rigidbody body = car.GetComponent<Rigidbody> ();
		RCC_CarControllerV3 controller = car.GetComponent<RCC_CarControllerV3> ();
		// Without a Rigidbody, when kinematic, or without canControl, the car stays put, yet the
		// frame below still runs.
		if (body == null || body.isKinematic || controller == null || !controller.canControl)
			Console.WriteLine (car.name + " cannot move");
		else
			car.transform.position = new Vector3 (point [0], point [1], point [2]);
		PlayerLoop.Frame ();
	}

	static void Show (string name)
	{
		GameObject o = Find (name);
		if (o == null) {
			Console.WriteLine ("no object: " + name);
			return;
		}
		Console.WriteLine (name + " active:" + o.activeSelf + " position:" + Format (o.transform.position) + " rotation:" + Format (o.transform.eulerAngles));
		foreach (Component c in o.GetComponents<Component> ()) {
			string fields = "";
			// Only public fields are read, not properties, so a Transform lists nothing beyond the
			// line above.
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				string value = Value (f.GetValue (c), f.FieldType);
				if (value != null)
					fields += " " + f.Name + ":" + value;
			}
			Console.WriteLine ("  " + c.GetType ().Name + fields);
		}
		for (int i = 0; i < o.transform.childCount; i++) {
			GameObject child = o.transform.GetChild (i).gameObject;
			Console.WriteLine ("  child " + child.name + " active:" + child.activeSelf);
		}
	}

	/// <summary>
	/// Plain values as text, references by their object's name; null for anything else.
	/// </summary>
	static string Value (object value, Type type)
	{
		switch (value) {
		case float f:
			return Format (f);
		case bool or int or string:
			return value.ToString ();
		case Vector3 v:
			return Format (v);
		case Color c:
			return "RGBA(" + Format (c.r) + ", " + Format (c.g) + ", " + Format (c.b) + ", " + Format (c.a) + ")";
		case Rect r:
			return "(x:" + Format (r.x) + ", y:" + Format (r.y) + ", width:" + Format (r.width) + ", height:" + Format (r.height) + ")";
		// Matched before UnityEngine.Object because AddComponent never names a component, so the
		// owning object's name is shown instead.
		case Component c:
			return c.gameObject.name;
		case UnityEngine.Object o:
			return o.name;
		}
		// A null field of a UnityEngine.Object type prints "null"; other nulls and unhandled
		// types, such as arrays, are left out.
		return typeof (UnityEngine.Object).IsAssignableFrom (type) ? "null" : null;
	}

	/// <summary>
	/// Two decimals, invariant culture, no negative zero.
	/// </summary>
	public static string Format (float number)
	{
		// Rounding works on the value widened to double and rounds halves to even. A negative
		// zero, as from -0.004, equals 0 and is swapped for it, so it prints "0.00", not "-0.00".
		double rounded = Math.Round (number, 2);
		return (rounded == 0 ? 0 : rounded).ToString ("F2", CultureInfo.InvariantCulture);
	}

	static string Format (Vector3 v)
	{
		return "(" + Format (v.x) + ", " + Format (v.y) + ", " + Format (v.z) + ")";
	}
}
