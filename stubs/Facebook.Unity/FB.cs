// Stand-in for the Facebook Unity SDK, Facebook.Unity (it is not to be had here): it initialises, and
// activates, at once; it is never logged in, so a login answers without a sign-in. App events are
// only logged. Answers come at the SDK tick of the frame loop, after the calling code has returned.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void FacebookDelegate<T>(T result);

	public interface ILoginResult
	{
	}

	public static class FB
	{
		class LoginResult : ILoginResult
		{
		}

		static FB()
		{
			Engine.onReset += () => IsInitialized = false;
		}

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return false; } }

		public static void Init(InitDelegate onInitComplete)
		{
			SdkAnswers.Later(() =>
			{
				IsInitialized = true;
				Debug.Log("FB Init: initialised");
				onInitComplete();
			});
		}

		public static void ActivateApp()
		{
			Debug.Log("FB ActivateApp");
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Debug.Log("FB LogInWithReadPermissions: not logged in");
			SdkAnswers.Later(() => callback(new LoginResult()));
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			Debug.Log("FB LogAppEvent " + logEvent);
		}
	}
}
