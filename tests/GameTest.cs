using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine with its own PlayerPrefs file, the example's scenes
/// registered; Run plays the example's typed commands and fails on any error they report.
/// </summary>
public abstract class GameTest : IDisposable
{
	static GameTest()
	{
		MenuScene.Register();
		DriveScenes.Register();
	}

	readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs_" + Guid.NewGuid().ToString("N") + ".txt");
	readonly CultureInfo culture = CultureInfo.CurrentCulture;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefsFile);
		Host.Reset();
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(prefsFile);
		CultureInfo.CurrentCulture = culture;
	}

	/// <summary>A fresh start of the game: the engine is cleared and the menu scene loads.</summary>
	protected static void Restart()
	{
		Host.Reset();
		Host.Start("MainScene");
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			int before = Host.Said.Count;
			Commands.Run(line);
			string error = Host.Said.Skip(before).FirstOrDefault(s => s.StartsWith("[error]"));
			Assert.True(error == null, error);
		}
	}

	protected static GameObject Find(string path)
	{
		GameObject go = Host.FindAny(path);
		Assert.True(go != null, "no object " + path);
		return go;
	}

	protected static T Get<T>(string path) where T : Component
	{
		return Find(path).GetComponentInChildren<T>();
	}

	/// <summary>The caption under an object (its first tk2dTextMesh).</summary>
	protected static string Text(string path)
	{
		return Get<tk2dTextMesh>(path).text;
	}

	/// <summary>After wait seconds the car comes up to a trigger from 2 m behind it (from ahead
	/// when wrongWay) and passes it, as the physics would tell it.</summary>
	protected static void Pass(string trigger, float wait = 0, bool wrongWay = false)
	{
		Transform t = Find(trigger).transform;
		Vector3 at = t.position + t.forward * (wrongWay ? 2 : -2);
		Run("wait " + wait.ToString(CultureInfo.InvariantCulture),
			string.Format(CultureInfo.InvariantCulture, "drive 0 0 0 {0} {1} {2}", at.x, at.y, at.z), "enter " + trigger, "leave " + trigger);
	}

	/// <summary>A lap of Track_1: its reset points 2 to 8 but skip, wait seconds apart, then the start line.</summary>
	protected static void Lap(float wait, int skip = 0)
	{
		for (int i = 2; i <= 8; i++)
			if (i != skip)
				Pass("ResetPoint" + i, wait);
		Pass("TimerTrigger");
	}

	protected static bool Said(string line)
	{
		return Host.Said.Contains(line);
	}
}
