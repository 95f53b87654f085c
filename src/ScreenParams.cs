/// <summary>
/// Safe-area heights of the iPhone X family, in design pixels.
/// </summary>
public static class ScreenParams
{
	public static float IphoneXTopHeight = 60f;
	public static float IphoneXBottomHeight = 40f;
}
