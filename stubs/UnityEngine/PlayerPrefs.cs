// Stand-in for UnityEngine.PlayerPrefs (UnityEngine is not to be had here). The keys are kept in
// <persistentDataPath>/PlayerPrefs.json, written on each Set and on Save, and read again after a new
// boot (Engine.onReset).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
		}

		static Store _store;

		static PlayerPrefs()
		{
			Engine.onReset += () => _store = null;
		}

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Store Data
		{
			get
			{
				if (_store == null)
				{
					string file = FilePath;
					_store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				}
				return _store;
			}
		}

		public static bool HasKey(string key)
		{
			return Data.strings.ContainsKey(key) || Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key);
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			float value;
			return Data.floats.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Remove(key);
			Data.strings[key] = value;
			Save();
		}

		public static void SetInt(string key, int value)
		{
			Remove(key);
			Data.ints[key] = value;
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			Remove(key);
			Data.floats[key] = value;
			Save();
		}

		public static void DeleteKey(string key)
		{
			Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			_store = new Store();
			Save();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}

		static void Remove(string key)
		{
			Data.strings.Remove(key);
			Data.ints.Remove(key);
			Data.floats.Remove(key);
		}
	}
}
