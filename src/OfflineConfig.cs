using System.Collections.Generic;

/// <summary>
/// Offline earnings settings from offline.json: maxTime caps the offline seconds that are paid
/// (chef offline time adds to it), and a shorter stay than minTime pays its gold at once instead of
/// through the offline reward popup.
/// </summary>
public class OfflineConfig
{
	public Dictionary<string, object> Config { get; private set; }
	public int maxTime { get; private set; }
	public int minTime { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Config = config;
		maxTime = DictionaryConvert.intValue(Config, "maxTime");
		minTime = DictionaryConvert.intValue(Config, "minTime");
	}
}
