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
			return Data.strings.ContainsKey(key);
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Data.strings[key] = value;
			Save();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}
}
