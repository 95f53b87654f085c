using System.Collections.Generic;

/// <summary>
/// A config handler that also keeps one table of user data, _userData, stored under _tableName by
/// DatabaseManager. Values are JSON values: strings, bools, numbers, dictionaries and lists.
/// </summary>
public abstract class DataHandler<T> : ConfigHandler<T>, IDataHandler where T : DataHandler<T>, new()
{
	protected string _tableName;

	protected Dictionary<string, object> _userData;

	/// <summary>
	/// The table name is prefixed with DataHandlerUtils.ExtraPrefix.
	/// </summary>
	protected bool hasTableExtraPrefix;

	string tableKey
	{
		get
		{
			return hasTableExtraPrefix ? DataHandlerUtils.ExtraPrefix + _tableName : _tableName;
		}
	}

	/// <summary>
	/// Reads the table, then calls OnLoadUserData. When nothing is stored yet, the table starts as a
	/// copy of the config's "initData", or empty.
	/// </summary>
	public virtual void LoadUserData()
	{
		_userData = null;
		if (!string.IsNullOrEmpty(_tableName))
		{
			_userData = SingletonData<DatabaseManager>.Instance.Load(tableKey);
		}
		if (_userData == null)
		{
			Dictionary<string, object> initData = _config != null ? _config.dictionaryValue<string, object>("initData", null) : null;
			_userData = initData != null ? JsonParse.DeserializeObject(JsonParse.SerializeObject(initData)).toDictionary() : new Dictionary<string, object>();
		}
		OnLoadUserData();
	}

	protected virtual void OnLoadUserData()
	{
	}

	public void ReloadUserData()
	{
		CleanCacheData();
		LoadUserData();
	}

	public virtual void CleanCacheData()
	{
	}

	/// <summary>
	/// Handlers write their state into _userData, then call this to store it.
	/// </summary>
	public virtual void SaveCacheData()
	{
		SaveUserData();
	}

	public void SaveUserData()
	{
		if (string.IsNullOrEmpty(_tableName) || _userData == null)
		{
			return;
		}
		SingletonData<DatabaseManager>.Instance.Save(tableKey, _userData);
	}

	public void SetUserData(string key, object value, bool save = true)
	{
		_userData[key] = value;
		if (save)
		{
			SaveUserData();
		}
	}

	public object GetUserData(string key)
	{
		object value;
		_userData.TryGetValue(key, out value);
		return value;
	}

	public void DelUserData(string key)
	{
		_userData.Remove(key);
		SaveUserData();
	}

	public virtual void RemoveDelegate()
	{
	}

	/// <summary>
	/// Erases the stored table and empties the user data.
	/// </summary>
	public virtual void DropDB()
	{
		if (!string.IsNullOrEmpty(_tableName))
		{
			SingletonData<DatabaseManager>.Instance.Delete(tableKey);
		}
		_userData = new Dictionary<string, object>();
	}

	/// <summary>
	/// Erases the table stored under the current prefix. Only handlers with a prefixed table act,
	/// and only while a prefix is set, so the unprefixed tables are never touched.
	/// </summary>
	public void ClearGameDataByPrefix()
	{
		if (!hasTableExtraPrefix || string.IsNullOrEmpty(DataHandlerUtils.ExtraPrefix))
		{
			return;
		}
		SingletonData<DatabaseManager>.Instance.Delete(tableKey);
		_userData = new Dictionary<string, object>();
	}

	/// <summary>
	/// Reloads the config of a handler with a prefixed config file, after the prefix changed.
	/// </summary>
	public void ReloadConfigByPrefix()
	{
		if (hasConfigExtraPrefix)
		{
			LoadConfig();
		}
	}

	/// <summary>
	/// Reloads the user data of a handler with a prefixed table, after the prefix changed.
	/// </summary>
	public void ReloadUserDataByPrefix()
	{
		if (hasTableExtraPrefix)
		{
			ReloadUserData();
		}
	}
}
