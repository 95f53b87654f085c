/// <summary>
/// Direction of the guide hand, one per GesturesTypeString.
/// </summary>
public enum GesturesType
{
	Left,
	Right,
	Top,
	Down,
	LeftOblique,
}
