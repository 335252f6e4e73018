// Plays the game through the host's commands, as a player does, and catches what it prints. The
// engine's statics, PlayerPrefs and GameManager are shared, so no two tests run at once.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest
{
	/// <summary>
	/// Clears the saved progress, saves the one given and opens "menu".
	/// </summary>
	protected static void Open (string screen = "LevelController", int level = 0, int last = 0, int allComplete = 0)
	{
		PlayerPrefs.DeleteAll ();
		foreach ((string key, int value) in new[] { ("Level", level), ("levelConditions", last), ("AllComplete", allComplete) })
			if (value > 0)
				PlayerPrefs.SetInt (key, value);
		RCC_Settings.instance.useSteeringWheelForSteering = false;
		Host.Start (screen);
	}

	protected static string Run (params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string line in lines)
				Host.Execute (line);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// From the menu, through LevelController, into level n.
	/// </summary>
	protected static string Play (int n)
	{
		return Run ("tap MainMenu btnPlay", "tap LevelSelection OnButtonClick " + n, "tap LevelSelection PlayButton", "wait 0.2");
	}

	/// <summary>
	/// Drives the car through the level's three rings onto the parking spot, then 1.2 s pass.
	/// </summary>
	protected static string Park (string car, string spot)
	{
		return Run ("drive " + car + " 5600 0.44 -1900", "drive " + car + " 5610 0.44 -1900", "drive " + car + " 5620 0.44 -1900", "drive " + car + " " + spot, "wait 1.2");
	}

	protected static GameObject Get (string name)
	{
		return Host.Find (name);
	}

	protected static T Get<T> (string name)
	{
		return Get (name).GetComponent<T> ();
	}

	protected static bool Active (string name)
	{
		return Get (name).activeSelf;
	}

	/// <summary>
	/// Whether the object's direct child with that name is on.
	/// </summary>
	protected static bool Child (string parent, string child)
	{
		return Get (parent).transform.Find (child).gameObject.activeSelf;
	}

	protected static void At (float x, float y, float z, Vector3 v)
	{
		Assert.Equal ((MathF.Round (x, 3), MathF.Round (y, 3), MathF.Round (z, 3)), (MathF.Round (v.x, 3), MathF.Round (v.y, 3), MathF.Round (v.z, 3)));
	}

	protected static string Scene { get { return PlayerLoop.sceneName; } }
}
