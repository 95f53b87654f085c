// Stand-in for UnityEngine.Input (UnityEngine is not to be had here). There is no touch screen:
// input reaches the game through the FairyGUI stand-in's events.
namespace UnityEngine
{
	public static class Input
	{
		public static bool multiTouchEnabled { get; set; } = true;
	}
}
