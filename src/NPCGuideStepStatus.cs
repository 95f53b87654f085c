/// <summary>
/// Phases of the NPC dialogue of a guide step.
/// </summary>
public enum NPCGuideStepStatus
{
	None,
	ShowInPrepare,
	ShowIn,
	ShowTextPrepare,
	ShowText,
	ShowTextEnd,
	ShowOutPrepare,
	ShowOut,
}
