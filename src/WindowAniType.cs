/// <summary>
/// Show animation of a popup window. Windows that set nothing get Normal.
/// </summary>
public enum WindowAniType
{
	None,
	Normal,
}
