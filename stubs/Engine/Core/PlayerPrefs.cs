// Stand-in for the Unity engine: PlayerPrefs (key/value store saved under Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>Saved settings: ints, floats and strings by key. Loaded lazily from the file Save() writes.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		const string FileName = "playerprefs.txt";

		/// <summary>
		/// Unity keeps PlayerPrefs in a platform store, such as the registry on Windows or a plist
		/// on macOS. This stub keeps them in one text file under persistentDataPath.
		/// </summary>
		internal static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, object>();
					ReadFile();
				}
				return s_Values;
			}
		}

		// File format: one entry a line, "i|f|s <tab> base64(key) <tab> value" (string values base64 too).
		static void ReadFile()
		{
			string file = FilePath;
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
				switch (parts[0])
				{
					case "i": s_Values[key] = int.Parse(parts[2], CultureInfo.InvariantCulture); break;
					case "f": s_Values[key] = float.Parse(parts[2], CultureInfo.InvariantCulture); break;
					case "s": s_Values[key] = Encoding.UTF8.GetString(Convert.FromBase64String(parts[2])); break;
				}
			}
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(kv.Key));
				if (kv.Value is int) sb.Append("i\t").Append(key).Append('\t').Append(((int)kv.Value).ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float) sb.Append("f\t").Append(key).Append('\t').Append(((float)kv.Value).ToString("R", CultureInfo.InvariantCulture));
				else sb.Append("s\t").Append(key).Append('\t').Append(Convert.ToBase64String(Encoding.UTF8.GetBytes((string)kv.Value)));
				sb.Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString());
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			if (Values.TryGetValue(key, out v) && v is int) return (int)v;
			return defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			if (Values.TryGetValue(key, out v) && v is float) return (float)v;
			return defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			if (Values.TryGetValue(key, out v) && v is string) return (string)v;
			return defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		/// <summary>Forgets the values in memory; the next access reads the file again.</summary>
		internal static void ResetMemory() { s_Values = null; }
	}
}
