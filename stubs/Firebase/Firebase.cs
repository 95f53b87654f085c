// Stand-in for Firebase and Firebase Analytics (Firebase is not to be had here): the dependency
// check answers Available at once, and analytics calls are only logged.
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available
	}

	public enum LogLevel
	{
		Error
	}

	public static class FirebaseApp
	{
		/// <summary>
		/// Only stored here; in Firebase, setting it changes how much the SDK logs.
		/// </summary>
		public static LogLevel LogLevel { get; set; }

		/// <summary>A completed task: the caller's ContinueWith runs (on the thread pool).</summary>
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
		{
			return Task.FromResult(DependencyStatus.Available);
		}
	}
}

namespace Firebase.Analytics
{
	public class Parameter
	{
		readonly string _name;
		readonly object _value;

		public Parameter(string parameterName, string parameterValue)
		{
			_name = parameterName;
			_value = parameterValue;
		}

		public Parameter(string parameterName, long parameterValue)
		{
			_name = parameterName;
			_value = parameterValue;
		}

		public Parameter(string parameterName, double parameterValue)
		{
			_name = parameterName;
			_value = parameterValue;
		}

		public override string ToString()
		{
			return _name + "=" + _value;
		}
	}

	public static class FirebaseAnalytics
	{
		public static string EventLevelUp { get { return "level_up"; } }
		public static string EventShare { get { return "share"; } }
		public static string ParameterContentType { get { return "content_type"; } }
		public static string ParameterCurrency { get { return "currency"; } }
		public static string ParameterItemId { get { return "item_id"; } }
		public static string ParameterLevel { get { return "level"; } }
		public static string ParameterValue { get { return "value"; } }

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			Debug.Log("Firebase LogEvent " + name + " " + string.Join<Parameter>(", ", parameters));
		}

		/// <summary>
		/// screenClass is ignored here, while Firebase records it with the screen name.
		/// </summary>
		public static void SetCurrentScreen(string screenName, string screenClass)
		{
			Debug.Log("Firebase SetCurrentScreen " + screenName);
		}

		public static void SetUserId(string userId)
		{
			Debug.Log("Firebase SetUserId " + userId);
		}
	}
}
