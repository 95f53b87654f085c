/// <summary>
/// What sits on a plate. None and Nothing are the same empty value, which is also the default.
/// </summary>
public enum PlateFillType
{
	None = 0,
	Nothing = None,
	Food,
	Gourmet,
	Newspaper,
	FreeGemGift,
}
