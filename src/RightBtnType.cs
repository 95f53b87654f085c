/// <summary>
/// Side button kinds. System buttons go to the left list, gourmet and gift buttons to the right.
/// </summary>
public enum RightBtnType
{
	System,
	Gourmet,
	FreeGemGift,
}
