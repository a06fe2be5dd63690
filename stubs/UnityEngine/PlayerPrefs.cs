// Stand-in for Unity's PlayerPrefs: a small key/value file, so that saved data outlasts a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>The file the values are kept in; the host may name another.</summary>
		public static string path = "PlayerPrefs.json";

		private static Dictionary<string, string> _values;

		private static Dictionary<string, string> values
		{
			get
			{
				if (_values == null)
				{
					_values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				}
				return _values;
			}
		}

		// Each value is kept with its type's letter, so a key read as another type gives the default.
		private static string Get(string key, char type) => values.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;

		public static int GetInt(string key) => int.TryParse(Get(key, 'i'), out var v) ? v : 0;

		public static float GetFloat(string key) => float.TryParse(Get(key, 'f'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;

		public static string GetString(string key) => Get(key, 's') ?? "";

		public static void SetInt(string key, int value) => values[key] = "i" + value.ToString(CultureInfo.InvariantCulture);

		public static void SetFloat(string key, float value) => values[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);

		public static void SetString(string key, string value) => values[key] = "s" + value;

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void DeleteKey(string key) => values.Remove(key);

		public static void DeleteAll() => values.Clear();

		/// <summary>Writes the values to the file.</summary>
		public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(values));

		/// <summary>Drops what is held in memory, so the next read comes from the file, as after a restart.</summary>
		public static void Reload() => _values = null;
	}
}
