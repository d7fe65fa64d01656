// Stand-in for the Unity engine (UnityEngine): Time, Application, Debug and Input, driven by the Host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float timeSinceLevelLoad { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float unscaledDeltaTime { get; internal set; }
		// Real time, as on a device: unlike the frame's times it moves on within a frame.
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor { get { return false; } }

		// The level is switched at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void OpenURL(string url) { Host.Say("[url] " + url); }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Host.AddLog(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.AddLog("Error: " + message); }
	}

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		// Host side: what the keys or a pad would give.
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static Vector3 acceleration { get; set; }
	}
}
