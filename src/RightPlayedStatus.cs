/// <summary>
/// Show and leave animation state of a right side button.
/// </summary>
public enum RightPlayedStatus
{
	None,
	ShowInStart,
	ShowInEnd,
	LeaveStart,
	LeaveEnd,
}
