/// <summary>
/// Animations that PopupManager queues.
/// </summary>
public enum AnimationOption
{
	GuideUnlockSystem,
}
