using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's level and experience (module "user"). The config user.json gives, under "level",
/// each level's entry by its number: {"level": {"1": {"needExp": 100, "rewardId": 1}, ...}}.
/// </summary>
public sealed class UserDataHandler : DataHandler<UserDataHandler>
{
	public GameUserData GameUserData { get; private set; }

	protected override void OnInit()
	{
		_configRelativeURL = "user.json";
		_tableName = "user";
	}

	protected override void OnLoadUserData()
	{
		GameUserData = new GameUserData();
		GameUserData.ReloadData(_userData);
	}

	public override void SaveCacheData()
	{
		_userData["level"] = GameUserData.userLevel;
		_userData["exp"] = GameUserData.exp;
		base.SaveCacheData();
	}

	/// <summary>
	/// Level number (as a string) to that level's entry.
	/// </summary>
	public Dictionary<string, object> GetUserLevelConfig()
	{
		return _config.dictionaryValue("level");
	}
}
