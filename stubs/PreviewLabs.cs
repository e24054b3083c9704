// Stand-in for PreviewLabs.PlayerPrefs, the third-party file-backed PlayerPrefs that DataCentre uses.
// Values live in memory; the first use reads PlayerPrefs.txt in Application.persistentDataPath, and
// Flush writes them all back as plain text, one "key=value" a line.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		static string Get(string key) { return Values.TryGetValue(key, out var value) ? value : null; }

		public static int GetInt(string key, int defaultValue) { return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue; }
		public static bool GetBool(string key, bool defaultValue) { return bool.TryParse(Get(key), out var v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetBool(string key, bool value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Flush()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
