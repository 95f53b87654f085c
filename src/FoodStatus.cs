/// <summary>
/// Food states are stored as ints in FoodData.status and Food.foodStatus. A new food is made with
/// status 1 and shows its lid; once revealed it is 2, the resting state in which it can be dragged,
/// merged and pays output.
/// </summary>
public class FoodStatus
{
	public const int LOCK			= 1;		// under the lid
	public const int Circle			= 1;		// not draggable, half transparent
	public const int UNLOCK			= 2;		// revealed
	public const int Stay			= 2;		// resting on its plate, draggable
	public const int IN_PLATE		= 2;
	public const int ComputerFood	= 2;		// the chef merge skill merges these
}
