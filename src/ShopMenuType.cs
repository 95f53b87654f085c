/// <summary>
/// Shop tabs.
/// </summary>
public enum ShopMenuType
{
	Food,
}
