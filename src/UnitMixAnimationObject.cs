using Spine.Unity;

/// <summary>
/// A request to HurtAnimationDisplay to play (or, removed, stop looping) an animation on a
/// skeleton. A set blockName overrides the display's block when blockNameExist is true.
/// </summary>
public class UnitMixAnimationObject
{
	public SkeletonAnimation sa;
	public UnitHurtType type;
	public string blockName;
	public bool blockNameExist;
	public string animationName;
	public bool loop;
}
