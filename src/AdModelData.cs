using System;
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// One ad source of an AdsManager. It is made ready on construction (InitData). A request moves
/// status from Init to Request, and its result to Success (an ad to show) or back to Init, after
/// which a new request is scheduled Delay seconds later. Showing uses the ad up: the result, given
/// to PlayAdWithRewarded, puts status back to Init. AgainRequestVideoAds is a request on the
/// player's behalf: its success or, after AgainRequestTimeOut seconds, its time-out is posted. The
/// results are posted under the notification names a subclass sets (none: nothing is posted).
/// </summary>
public abstract class AdModelData
{
	/// <summary>
	/// Seconds a request made for the player may take before its time-out is posted.
	/// </summary>
	public const float AgainRequestTimeOut = 10f;

	public AdsStatus status;
	public AdsPlayStatus playStatus;

	/// <summary>
	/// Called with the result of each show.
	/// </summary>
	public Action<bool> OnPlayAdResult;

	/// <summary>
	/// Seconds to wait before requesting again after a request failed.
	/// </summary>
	public float Delay;

	public string playAdResultNotification;
	public string requestAdResultNotification;
	public string againRequestTimeOutNotification;
	public string againRequestSuccessNotification;

	bool _againRequest;

	protected AdModelData()
	{
		InitData();
	}

	public bool HasVideoAd
	{
		get { return status == AdsStatus.Success; }
	}

	/// <summary>
	/// The last show was closed before its end.
	/// </summary>
	public bool ClosedVideoAd
	{
		get { return playStatus == AdsPlayStatus.ClosedEarly; }
	}

	public virtual void InitData()
	{
		status = AdsStatus.Init;
		playStatus = AdsPlayStatus.None;
	}

	public virtual void OnDestroy()
	{
	}

	/// <summary>
	/// Requests an ad now (delay 0) or after delay seconds, unless a request runs or one is
	/// already pending.
	/// </summary>
	public virtual void ScheduleRequestVideoAd(float delay = 0)
	{
		if (status == AdsStatus.Request)
		{
			return;
		}
		Timers.inst.Remove(RequestVideoAd);
		if (FloatConvert.isZero(delay))
		{
			RequestVideoAd(null);
		}
		else
		{
			Timers.inst.Add(delay, 1, RequestVideoAd);
		}
	}

	public virtual void RequestVideoAd(object param)
	{
		status = AdsStatus.Request;
	}

	public virtual bool ShowVideoAd()
	{
		return false;
	}

	public virtual void RequestVideoAdResultSuccess(object param = null)
	{
		status = AdsStatus.Success;
		post(requestAdResultNotification, true);
		if (_againRequest)
		{
			_againRequest = false;
			Timers.inst.Remove(AgainRequestVideoAdsTimeOut);
			post(againRequestSuccessNotification, true);
		}
	}

	public virtual void RequestVideoAdResultFailed(object param = null)
	{
		status = AdsStatus.Init;
		post(requestAdResultNotification, false);
		ScheduleRequestVideoAd(Delay);
	}

	/// <summary>
	/// The ad was shown: passes the result on (posted with the result as user info, and to
	/// OnPlayAdResult). The ad is used up.
	/// </summary>
	public void PlayAdWithRewarded(bool rewarded)
	{
		status = AdsStatus.Init;
		// A rewarded video watched to the end counts for the daily "watch videos" mission.
		if (rewarded && playAdResultNotification == AdsNotification.PlayRewardAdResult && EducationUI.EducationNode.Instance != null)
		{
			EducationUI.EducationNode.Instance.mainData.statWatchAdsMission();
		}
		post(playAdResultNotification, rewarded);
		if (OnPlayAdResult != null)
		{
			OnPlayAdResult(rewarded);
		}
	}

	/// <summary>
	/// The player wanted an ad and there was none: requests one and posts the success, or the
	/// time-out when none comes in time.
	/// </summary>
	public virtual void AgainRequestVideoAds()
	{
		if (HasVideoAd)
		{
			return;
		}
		_againRequest = true;
		Timers.inst.Remove(AgainRequestVideoAdsTimeOut);
		Timers.inst.Add(AgainRequestTimeOut, 1, AgainRequestVideoAdsTimeOut);
		ScheduleRequestVideoAd(0);
	}

	void AgainRequestVideoAdsTimeOut(object param)
	{
		if (!_againRequest)
		{
			return;
		}
		_againRequest = false;
		post(againRequestTimeOutNotification, false);
	}

	/// <summary>
	/// An SDK event by name; the sources here raise none.
	/// </summary>
	public virtual void HandlerEvent(string ev)
	{
	}

	public virtual void onPause()
	{
	}

	public virtual void onResume()
	{
	}

	void post(string name, bool result)
	{
		if (string.IsNullOrEmpty(name))
		{
			return;
		}
		NotificationCenter.Default.Post(name, this, result);
	}
}
