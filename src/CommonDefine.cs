/// <summary>
/// Sound names.
/// </summary>
public static class CommonDefine
{
	public const string FoodMergeSFX = "FoodMergeSFX";
	public const string ShopBGMSFX = "ShopBGMSFX";
}
