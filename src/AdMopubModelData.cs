/*
 * Wraps the MoPub rewarded-video SDK as an AdModelData. InitData subscribes to the static
 * MoPubManager events and starts the SDK with one ad unit and its mediated networks; OnDestroy
 * unsubscribes them. No request goes out until the SDK-initialized event sets _sdkInited; that
 * event then starts the first request if the model is still in its Init state. Load and failure
 * events for other ad units are ignored. ShowVideoAd marks the play as Show, and only the first of
 * the reward, failed-to-play or closed events seen in that state reports a result through
 * PlayAdWithResult.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDesign;

public class AdMopubModelData : AdModelData
{
	/// <summary>
	/// Set by the SDK-initialized callback; ScheduleRequestVideoAd does nothing while it is false.
	/// </summary>
	protected bool _sdkInited = false;
	/// <summary>
	/// Assigned at the end of InitData and compared against every incoming load or failure event.
	/// </summary>
	protected string _adUnitId = null;
	#region override functions
	public 	AdMopubModelData()	{}
	public override void	OnDestroy()
	{
		Debug.Log("AdMopubModelData OnDestroy");

		// MoPubManager events are static, so these removals must match the subscriptions in
		// InitData, or a destroyed model would keep receiving callbacks.
		MoPubManager.OnSdkInitializedEvent -= OnSdkInitializedEvent;
		MoPubManager.OnRewardedVideoLoadedEvent -= OnRewardedVideoLoadedEvent;
		MoPubManager.OnRewardedVideoFailedEvent -= OnRewardedVideoFailedEvent;
		MoPubManager.OnRewardedVideoExpiredEvent -= OnRewardedVideoExpiredEvent;
		MoPubManager.OnRewardedVideoShownEvent -= OnRewardedVideoShownEvent;
		MoPubManager.OnRewardedVideoClickedEvent -= OnRewardedVideoClickedEvent;
		MoPubManager.OnRewardedVideoFailedToPlayEvent -= OnRewardedVideoFailedToPlayEvent;
		MoPubManager.OnRewardedVideoReceivedRewardEvent -= OnRewardedVideoReceivedRewardEvent;
		MoPubManager.OnRewardedVideoClosedEvent -= OnRewardedVideoClosedEvent;
		MoPubManager.OnRewardedVideoLeavingApplicationEvent -= OnRewardedVideoLeavingApplicationEvent;

		// Drops a pending RequestVideoAd timer if one is registered.
		FairyGUI.Timers.inst.Remove(this.RequestVideoAd);
	}
	public override void	InitData()
	{
		base.InitData();

		string adUnitId = string.Empty;
		adUnitId = "YOUR_MOPUB_AD_UNIT_ID";

		// Handlers are attached before InitializeSdk so they are in place when the SDK starts
		// reporting.
		MoPubManager.OnSdkInitializedEvent +=	OnSdkInitializedEvent;
		MoPubManager.OnRewardedVideoLoadedEvent +=	OnRewardedVideoLoadedEvent;
		MoPubManager.OnRewardedVideoFailedEvent +=	OnRewardedVideoFailedEvent;
		MoPubManager.OnRewardedVideoExpiredEvent +=	OnRewardedVideoExpiredEvent;
		MoPubManager.OnRewardedVideoShownEvent +=	OnRewardedVideoShownEvent;
		MoPubManager.OnRewardedVideoClickedEvent +=  OnRewardedVideoClickedEvent;
		MoPubManager.OnRewardedVideoFailedToPlayEvent +=	OnRewardedVideoFailedToPlayEvent;
		MoPubManager.OnRewardedVideoReceivedRewardEvent +=	OnRewardedVideoReceivedRewardEvent;
		MoPubManager.OnRewardedVideoClosedEvent +=	OnRewardedVideoClosedEvent;
		MoPubManager.OnRewardedVideoLeavingApplicationEvent +=	OnRewardedVideoLeavingApplicationEvent;

		MoPubAndroid.EnableLocationSupport(false);
		
		MoPubAndroid.InitializeSdk(new MoPubBase.SdkConfiguration {
			AdUnitId = adUnitId, 
			LogLevel = MoPubBase.LogLevel.MPLogLevelNone, 
			MediatedNetworks = new MoPubBase.MediatedNetwork[] {new MoPubBase.SupportedNetwork.AppLovin()
				, new MoPubBase.SupportedNetwork.Facebook()
				, new MoPubBase.SupportedNetwork.Unity()
				, new MoPubBase.SupportedNetwork.AdMob()
				, new MoPubBase.SupportedNetwork.Vungle()
			}
		});

		// Rewarded-video plugins are loaded for the same single ad unit that was given to the SDK.
		MoPubAndroid.LoadRewardedVideoPluginsForAdUnits(new [] { adUnitId});

		_adUnitId = adUnitId;

		Debug.Log("AdMopubModelData InitData end");
	}

	void	OnSdkInitializedEvent(string adUnitId)
	{
		Debug.Log("AdMopubModelData OnSdkInitializedEvent: " + adUnitId);

		_sdkInited = true;

		// A model that is already past Init is left alone, so a late initialization event does not
		// restart its request.
		if (this.status == AdsStatus.Init)
		{
			this.ScheduleRequestVideoAd();
		}
	}

	void	OnRewardedVideoLoadedEvent(string adUnitId)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoLoadedEvent: " + adUnitId);

		// Events for other ad units are ignored.
		if (this._adUnitId == adUnitId)
		{
			this.RequestVideoAdResultSuccess();
		}
	}
	void	OnRewardedVideoFailedEvent(string adUnitId, string error)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoFailedEvent: " + adUnitId);
		if (this._adUnitId == adUnitId)
		{
			this.RequestVideoAdResultFailed();
		}
	}
	void	OnRewardedVideoExpiredEvent(string adUnitId)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoExpiredEvent: " + adUnitId);
	}
	void	OnRewardedVideoShownEvent(string adUnitId)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoShownEvent: " + adUnitId);
		GameSoundManager.playAds();
	}
	void	OnRewardedVideoClickedEvent(string adUnitId)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoClickedEvent: " + adUnitId);
	}
	void	OnRewardedVideoFailedToPlayEvent(string adUnitId, string error)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoFailedToPlayEvent: " + adUnitId + " error: " + error);

		// A failed play counts only while this model is showing an ad.
		if (this.playStatus == AdsPlayStatus.Show)
		{
			this.PlayAdWithResult(false);
		}
	}
	void	OnRewardedVideoReceivedRewardEvent(string adUnitId, string label, float amount)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoReceivedRewardEvent for ad unit id " + adUnitId + " currency:" + label + " amount:" + amount);

		if (this.playStatus == AdsPlayStatus.Show)
		{
			this.PlayAdWithResult(true);
		}
	}
	void	OnRewardedVideoClosedEvent(string adUnitId)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoClosedEvent: " + adUnitId);

		// If the reward event has already arrived, the status is no longer Show and the close adds
		// no second result; closing without a reward reports false.
		if (this.playStatus == AdsPlayStatus.Show)
		{
			this.PlayAdWithResult(false);
		}

		//当我们观看了视频之后，我们需要再次申请下一个视频
		this.ScheduleRequestVideoAd();
	}
	void	OnRewardedVideoLeavingApplicationEvent(string adUnitId)
	{
		Debug.Log("AdMopubModelData OnRewardedVideoLeavingApplicationEvent: " + adUnitId);
	}

	public override void	ScheduleRequestVideoAd(float delay = 0)
	{
		// Until the SDK reports initialization no request is scheduled; OnSdkInitializedEvent
		// makes the first call.
		if (!this._sdkInited)
		{
			return;
		}

		base.ScheduleRequestVideoAd(delay);
	}

	public override void	RequestVideoAd(object param)
	{
		base.RequestVideoAd(param);
	}
	public override bool		ShowVideoAd()
	{
		Debug.Log("AdMopubModelData 广告开始播放");

		this.playStatus = AdsPlayStatus.Show;
		// Resets the interstitial manager's seconds counter, so its time measures seconds since
		// the last MoPub ad was shown.
		SingletonData<IntersAdsManager>.Instance.time = 0;

		// Always true here; the availability checks are done in subclasses such as
		// AdMopubRewardModelData.
		return true;
	}
	#endregion
	public void	PlayAdWithResult(bool rewarded)
	{
		// ClosedEarly is kept rather than overwritten with Rejected when no reward was earned.
		if (rewarded)
		{
			this.playStatus = AdsPlayStatus.Rewarded;
		}
		else if (this.playStatus != AdsPlayStatus.ClosedEarly)
		{
			this.playStatus = AdsPlayStatus.Rejected;
		}

		this.PlayAdWithRewarded(rewarded);
		//	关闭声音
		GameSoundManager.stopAds();
	}
}
