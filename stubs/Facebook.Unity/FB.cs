// Stand-in for the Facebook Unity SDK, Facebook.Unity (it is not to be had here): app events are
// only logged.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			Debug.Log("FB LogAppEvent " + logEvent);
		}
	}
}
