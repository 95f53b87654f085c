// Stand-in for UnityEngine.Debug (UnityEngine is not to be had here): logs go to standard error, so
// that the player's standard output holds only what its commands print.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool enabled = Environment.GetEnvironmentVariable("GAME_LOG") == "1";

		static void Write(string kind, object message)
		{
			if (enabled || kind != "")
				Console.Error.WriteLine(kind + message);
		}

		public static void Log(object message) { if (enabled) Write("", message); }
		public static void LogFormat(string format, params object[] args) { if (enabled) Write("", string.Format(format, args)); }
		public static void LogWarning(object message) { if (enabled) Write("warning: ", message); }
		public static void LogError(object message) { Write("error: ", message); }
		public static void LogException(Exception exception) { Write("exception: ", exception); }
	}
}
