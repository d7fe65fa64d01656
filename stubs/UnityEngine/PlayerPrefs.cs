// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in memory and written to a text file by Save() and when the app quits.
// File: $UNITY_PLAYERPREFS or ./playerprefs.txt; one entry a line: kind (s, i, f) TAB key TAB value, with \ \t \n \r escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, KeyValuePair<char, string>> prefs = Load();
		// Set since the file was last read or written.
		static bool changed;

		public static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }

		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }

		static void Set(string key, char kind, string value)
		{
			prefs[key] = new KeyValuePair<char, string>(kind, value);
			changed = true;
		}

		// As in Unity, a key stored as another kind reads as the default.
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Get(key, 's', out v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue)
		{
			string v; return Get(key, 'i', out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue)
		{
			string v; return Get(key, 'f', out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		static bool Get(string key, char kind, out string value)
		{
			KeyValuePair<char, string> e;
			value = null;
			if (!prefs.TryGetValue(key, out e) || e.Key != kind) return false;
			value = e.Value;
			return true;
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, KeyValuePair<char, string>> p in prefs)
				sb.Append(p.Value.Key).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value.Value)).Append('\n');
			File.WriteAllText(FilePath, sb.ToString());
			changed = false;
		}

		// As Unity does when the app quits: what was set since the file was last read or written is saved.
		internal static void SaveOnQuit()
		{
			if (changed) Save();
		}

		static Dictionary<string, KeyValuePair<char, string>> Load()
		{
			Dictionary<string, KeyValuePair<char, string>> d = new Dictionary<string, KeyValuePair<char, string>>();
			if (!File.Exists(FilePath)) return d;
			foreach (string line in File.ReadAllText(FilePath).Split('\n'))
			{
				string[] f = line.Split('\t');
				if (f.Length == 3 && f[0].Length == 1) d[Unescape(f[1])] = new KeyValuePair<char, string>(f[0][0], Unescape(f[2]));
			}
			return d;
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
