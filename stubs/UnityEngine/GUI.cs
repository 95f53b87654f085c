// Stand-in for UnityEngine's immediate-mode GUI: GUI, GUIStyle, GUIStyleState, TextAnchor and
// GUIUtility (UnityEngine is not to be had here). Nothing is drawn; the clipboard is a string.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}
}
