/// <summary>
/// Kind of hit carried by UnitUnderAttackObject and UnitMixAnimationObject. No caller names a value.
/// </summary>
public enum UnitHurtType
{
	None,
}
