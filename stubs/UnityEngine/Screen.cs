// Stand-in for UnityEngine.Screen and SystemInfo (UnityEngine is not to be had here): a fixed
// 750x1334 portrait phone screen, and a desktop device (not an iPhone).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 750; } }
		public static int height { get { return 1334; } }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Desktop"; } }
	}
}
