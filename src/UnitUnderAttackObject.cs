using Spine.Unity;

/// <summary>
/// A hit on a unit's skeleton, handed to HurtAnimationDisplay.unitUnderAttack.
/// </summary>
public class UnitUnderAttackObject
{
	public SkeletonAnimation sa;
	public UnitHurtType type;
}
