/// <summary>
/// Buttons of the simple alert window.
/// </summary>
public enum SimpleAlertWindowType
{
	OnlyOkBtn,
	ConfirmBtn,
}
