/// <summary>
/// Unit group numbers are the indexes of UnitManager's unit lists; ClassNames gives the class each
/// group creates when no class name is passed.
/// </summary>
public class UnitGroup
{
	public const int Table		= 0;
	public const int Plate		= 1;
	public const int Food		= 2;
	public const int PlateFill	= 3;		// Gourmet, Newspaper, FreeGemGift: always created by name
	public const int Boss		= 4;
	public const int Max		= 6;

	public static string[] ClassNames = new string[Max] {
		"Table", "Plate", "Food", null, "Boss", null
	};
}
