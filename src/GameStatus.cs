/// <summary>
/// Phases of the main scene. EducationNode sets Prepare when it starts, so the default None must
/// differ from it for the change-detecting setter to pass it on.
/// </summary>
public enum GameStatus
{
	None,
	Prepare,
	Start,
	Progress,
	Stop,
	Over,
}
