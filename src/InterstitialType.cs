/// <summary>
/// Page of the reward popup, one per gourmet config type: reward, multipleGold, gold, autoAttack,
/// produce.
/// </summary>
public enum InterstitialType
{
	GoldPlate,
	Money,
	Gold,
	AutoAttack,
	Produce,
}
