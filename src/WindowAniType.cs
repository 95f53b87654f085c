/// <summary>
/// Show animation of a popup window. Windows that set nothing get None.
/// </summary>
public enum WindowAniType
{
	None,
	Normal,
}
