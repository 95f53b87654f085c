/// <summary>
/// Plate looks passed as the source of a merged food. The chef merge skill uses PlateSnow, which is
/// FoodSource.AutoCompound, so its result plays the merge animation.
/// </summary>
public enum FoodPlateId
{
	PlateSnow = FoodSource.AutoCompound,
}
