/// <summary>
/// What a finished drag did with the food.
/// </summary>
public enum FoodTouchOverStatus
{
	Trash,
	RollBack,
	Move,
	Compound,
	Exchange,
}
