// Stand-in for the MoPub Unity SDK: MoPubManager, MoPubBase, MoPubAndroid (MoPub is not to be had
// here). The SDK initializes at once. A rewarded video asked for is loaded; one shown is watched to
// the end: Shown, ReceivedReward, then Closed. The events are raised at the SDK tick of the frame
// loop, after the calling code has returned.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPubManager
{
	static MoPubManager()
	{
		Engine.onReset += Reset;
	}

	public static event Action<string> OnSdkInitializedEvent;
	public static event Action<string> OnRewardedVideoLoadedEvent;
	/// <summary>
	/// Failed, Expired, Clicked and LeavingApplication are never raised by this stub.
	/// </summary>
	public static event Action<string, string> OnRewardedVideoFailedEvent;
	public static event Action<string> OnRewardedVideoExpiredEvent;
	public static event Action<string> OnRewardedVideoShownEvent;
	public static event Action<string> OnRewardedVideoClickedEvent;
	public static event Action<string, string> OnRewardedVideoFailedToPlayEvent;
	public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent;
	public static event Action<string> OnRewardedVideoClosedEvent;
	public static event Action<string> OnRewardedVideoLeavingApplicationEvent;

	internal static void SdkInitialized(string adUnitId)
	{
		if (OnSdkInitializedEvent != null)
			OnSdkInitializedEvent(adUnitId);
	}

	internal static void RewardedVideoLoaded(string adUnitId)
	{
		if (OnRewardedVideoLoadedEvent != null)
			OnRewardedVideoLoadedEvent(adUnitId);
	}

	internal static void RewardedVideoFailedToPlay(string adUnitId, string error)
	{
		if (OnRewardedVideoFailedToPlayEvent != null)
			OnRewardedVideoFailedToPlayEvent(adUnitId, error);
	}

	internal static void RewardedVideoWatched(string adUnitId)
	{
		if (OnRewardedVideoShownEvent != null)
			OnRewardedVideoShownEvent(adUnitId);
		if (OnRewardedVideoReceivedRewardEvent != null)
			OnRewardedVideoReceivedRewardEvent(adUnitId, "", 1f);
		if (OnRewardedVideoClosedEvent != null)
			OnRewardedVideoClosedEvent(adUnitId);
	}

	static void Reset()
	{
		OnSdkInitializedEvent = null;
		OnRewardedVideoLoadedEvent = null;
		OnRewardedVideoFailedEvent = null;
		OnRewardedVideoExpiredEvent = null;
		OnRewardedVideoShownEvent = null;
		OnRewardedVideoClickedEvent = null;
		OnRewardedVideoFailedToPlayEvent = null;
		OnRewardedVideoReceivedRewardEvent = null;
		OnRewardedVideoClosedEvent = null;
		OnRewardedVideoLeavingApplicationEvent = null;
		MoPubAndroid.loaded.Clear();
	}
}

public class MoPubBase
{
	public enum LogLevel
	{
		MPLogLevelNone
	}

	public class MediatedNetwork
	{
	}

	public class SupportedNetwork : MediatedNetwork
	{
		public class AdMob : SupportedNetwork { }
		public class AppLovin : SupportedNetwork { }
		public class Facebook : SupportedNetwork { }
		public class Unity : SupportedNetwork { }
		public class Vungle : SupportedNetwork { }
	}

	public class SdkConfiguration
	{
		public string AdUnitId;
		public LogLevel LogLevel;
		public MediatedNetwork[] MediatedNetworks;
	}
}

public class MoPubAndroid : MoPubBase
{
	// The ad units that have a rewarded video loaded.
	internal static readonly HashSet<string> loaded = new HashSet<string>();

	/// <summary>
	/// Empty here, as is LoadRewardedVideoPluginsForAdUnits; in the MoPub SDK these turn on
	/// location use and load the rewarded video plugins.
	/// </summary>
	public static void EnableLocationSupport(bool shouldUseLocation) { }

	public static void InitializeSdk(SdkConfiguration sdkConfiguration)
	{
		Debug.Log("MoPub InitializeSdk " + sdkConfiguration.AdUnitId);
		string adUnitId = sdkConfiguration.AdUnitId;
		SdkAnswers.Later(() => MoPubManager.SdkInitialized(adUnitId));
	}

	public static void LoadRewardedVideoPluginsForAdUnits(string[] rewardedVideoAdUnitIds) { }

	/// <summary>
	/// Every argument but adUnitId is ignored here.
	/// </summary>
	public static void RequestRewardedVideo(string adUnitId, List<object> mediationSettings = null, string keywords = null,
		string userDataKeywords = null, double latitude = 99999, double longitude = 99999, string customerId = null)
	{
		Debug.Log("MoPub RequestRewardedVideo " + adUnitId);
		SdkAnswers.Later(() =>
		{
			loaded.Add(adUnitId);
			MoPubManager.RewardedVideoLoaded(adUnitId);
		});
	}

	public static bool HasRewardedVideo(string adUnitId)
	{
		return loaded.Contains(adUnitId);
	}

	public static void ShowRewardedVideo(string adUnitId, string customData = null)
	{
		Debug.Log("MoPub ShowRewardedVideo " + adUnitId);
		if (!loaded.Remove(adUnitId))
		{
			SdkAnswers.Later(() => MoPubManager.RewardedVideoFailedToPlay(adUnitId, "no video loaded"));
			return;
		}
		SdkAnswers.Later(() => MoPubManager.RewardedVideoWatched(adUnitId));
	}
}
