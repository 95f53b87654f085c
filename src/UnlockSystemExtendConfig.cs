using System.Collections.Generic;

/// <summary>
/// The food rule of a system that unlocks from play rather than from the "unlock" table
/// (unlockSystem.json's "turntableExtend" and "freeGemGiftExtend"): open while the highest dish is
/// foodId with at least compoundCount merges made at it, or once the highest dish reaches maxFoodId.
/// </summary>
public class UnlockSystemExtendConfig
{
	public Dictionary<string, object> Config { get; private set; }
	public int foodId { get; private set; }
	public int compoundCount { get; private set; }
	public int maxFoodId { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Config = config;
		foodId = DictionaryConvert.intValue(Config, "foodId");
		compoundCount = DictionaryConvert.intValue(Config, "compoundCount");
		maxFoodId = DictionaryConvert.intValue(Config, "maxFoodId");
	}
}
