/// <summary>
/// Phases of a guide step.
/// </summary>
public enum GuideStepStatus
{
	None,
	Start,
	Prepare,
	Process,
	Complete,
}
