using System.Collections.Generic;

/// <summary>
/// One entry of unlockSystem.json's "unlock" table: {"type": "level" | "foodId", "level", "exp",
/// "foodId"}. A level condition is met at that player level, a food condition once the highest dish
/// reaches that id. Any type other than "foodId" reads as a level condition.
/// </summary>
public class UnlockConditionConfig
{
	public const string TypeLevel = "level";
	public const string TypeFoodId = "foodId";

	public Dictionary<string, object> Config { get; private set; }
	public UnlockConditionType Type { get; private set; }
	public int Level { get; private set; }
	public int Exp { get; private set; }
	public int FoodId { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Config = config;
		Type = DictionaryConvert.stringValue(Config, "type") == TypeFoodId ? UnlockConditionType.FoodId : UnlockConditionType.Level;
		Level = DictionaryConvert.intValue(Config, "level");
		Exp = DictionaryConvert.intValue(Config, "exp");
		FoodId = DictionaryConvert.intValue(Config, "foodId");
	}
}
