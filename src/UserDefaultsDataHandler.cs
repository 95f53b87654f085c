/*
 * Binds the data handler to the userDefaults table with no config URL and loads user data on init;
 * DropDB replaces that data with an empty dictionary and saves it.
 */
using System.Collections.Generic;
using UnityEngine;

internal sealed class UserDefaultsDataHandler : DataHandler<UserDefaultsDataHandler>
{
	protected override void OnInit()
	{
		_configRelativeURL = null;
		_tableName = "userDefaults";
		ReloadUserData();
	}

	public override void DropDB()
	{
		_userData = new Dictionary<string, object>();
		SaveUserData();
	}
}
