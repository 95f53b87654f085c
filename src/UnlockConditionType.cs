/// <summary>
/// What a system unlock waits for: a player level or a food id.
/// </summary>
public enum UnlockConditionType
{
	Level,
	FoodId,
}
