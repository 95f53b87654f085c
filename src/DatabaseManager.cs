using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The store of the user data tables: one JSON document per table, in the "database" folder under
/// Application.persistentDataPath.
/// </summary>
public class DatabaseManager : SingletonData<DatabaseManager>
{
	string folder
	{
		get
		{
			return Path.Combine(Application.persistentDataPath, "database");
		}
	}

	string FilePath(string table)
	{
		return Path.Combine(folder, table + ".json");
	}

	/// <summary>
	/// The stored table, or null when there is none.
	/// </summary>
	public Dictionary<string, object> Load(string table)
	{
		string file = FilePath(table);
		if (!File.Exists(file))
		{
			return null;
		}
		return JsonParse.DeserializeObject(File.ReadAllText(file)).toDictionary();
	}

	public void Save(string table, Dictionary<string, object> data)
	{
		Directory.CreateDirectory(folder);
		File.WriteAllText(FilePath(table), JsonParse.SerializeObject(data));
	}

	public void Delete(string table)
	{
		string file = FilePath(table);
		if (File.Exists(file))
		{
			File.Delete(file);
		}
	}

	/// <summary>
	/// Deletes every stored table.
	/// </summary>
	public void Drop()
	{
		if (!Directory.Exists(folder))
		{
			return;
		}
		foreach (string file in Directory.GetFiles(folder, "*.json"))
		{
			File.Delete(file);
		}
	}
}
