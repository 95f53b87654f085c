using System.Collections.Generic;

/// <summary>
/// One system of unlockSystem.json's "config" table, keyed by system name:
/// {"type": "normal" | "parent", "unlockId", "hideUnlockUI", "triggerGuide", "config"}. unlockId
/// names an entry of the "unlock" table. A parent holds its child systems under "config", keyed by
/// child id, each in the same form.
/// </summary>
public class UnlockSystemConfig
{
	public const string TypeNormal = "normal";
	public const string TypeParent = "parent";

	public string Key { get; set; }
	public Dictionary<string, object> Config { get; private set; }
	public UnlockSystemType Type { get; private set; }
	public int UnlockId { get; private set; }
	public bool HideUnlockUI { get; private set; }
	public bool TriggerGuide { get; private set; }
	public Dictionary<string, UnlockSystemConfig> Configs { get; private set; }

	/// <summary>
	/// The condition is looked up in the handler's "unlock" table on each read, so it follows a
	/// reload of that table.
	/// </summary>
	public UnlockConditionConfig UnlockConditionConfig
	{
		get
		{
			return DataHandler<UnlockSystemDataHandler>.Instance.GetUnlockConditionConfig(UnlockId);
		}
	}

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Config = config;
		Type = DictionaryConvert.stringValue(Config, "type") == TypeParent ? UnlockSystemType.Parent : UnlockSystemType.Normal;
		UnlockId = DictionaryConvert.intValue(Config, "unlockId");
		HideUnlockUI = DictionaryConvert.boolValue(Config, "hideUnlockUI");
		TriggerGuide = DictionaryConvert.boolValue(Config, "triggerGuide");

		Configs = new Dictionary<string, UnlockSystemConfig>();
		Dictionary<string, object> children = DictionaryConvert.dictionaryValue(Config, "config");
		if (children != null)
		{
			foreach (var item in children)
			{
				var child = new UnlockSystemConfig();
				child.Key = item.Key;
				child.ReloadConfig(item.Value.toDictionary());
				Configs[item.Key] = child;
			}
		}
	}

	/// <summary>
	/// Null when the system has no child of that name.
	/// </summary>
	public UnlockSystemConfig GetChildSystemConfig(string key)
	{
		return Configs.objectValue(key, null);
	}
}
