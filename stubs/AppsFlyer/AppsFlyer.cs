// Stand-in for the AppsFlyer Unity SDK (it is not to be had here): every call is only logged.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
	public static void setAppsFlyerKey(string key) { Debug.Log("AppsFlyer setAppsFlyerKey"); }
	public static void setIsDebug(bool shouldEnable) { Debug.Log("AppsFlyer setIsDebug " + shouldEnable); }
	public static void setAppID(string appleAppId) { Debug.Log("AppsFlyer setAppID " + appleAppId); }
	public static void init(string devKey, string callbackObject) { Debug.Log("AppsFlyer init"); }
	public static void setCollectAndroidID(bool isCollect) { Debug.Log("AppsFlyer setCollectAndroidID " + isCollect); }
	public static void setCollectIMEI(bool isCollect) { Debug.Log("AppsFlyer setCollectIMEI " + isCollect); }
	public static void setCustomerUserID(string id) { Debug.Log("AppsFlyer setCustomerUserID " + id); }

	/// <summary>
	/// eventValues is ignored here and not even logged, whereas the AppsFlyer SDK sends these
	/// values with the event.
	/// </summary>
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		Debug.Log("AppsFlyer trackRichEvent " + eventName);
	}
}
