// Stand-in for UnityEngine.Application, SystemLanguage and RuntimePlatform (UnityEngine is not to
// be had here).
// Saved data goes to the folder named by the environment variable GAME_DATA_DIR, else to
// persistent/ beside the program.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese,
		English
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		public static string version { get { return "1.0.0"; } }
		public static string identifier { get { return "com.brinefen.mergegarden"; } }
		public static int targetFrameRate { get; set; } = -1;
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>This stand-in runs as a desktop player, neither Android nor iOS.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(dataPath, "StreamingAssets"); }
		}

		/// <summary>GAME_DATA_DIR when set, else &lt;app folder&gt;/persistent. The folder is created.</summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(AppContext.BaseDirectory, "persistent");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}
}
