/*
 * Simulates an ad network with timers instead of an SDK. The first request fails after three
 * seconds, and each later request succeeds after three seconds. Once an ad has loaded, the first
 * ShowVideoAd call returns false. Later calls play a five-second fake ad that ends in
 * PlayAdFinished, which reports a reward and requests the next ad.
 */
using FairyGUI;
using GameLib.NotificationCenter;

public class AdTestModelData : AdModelData
{
	private bool _requestAd;
	private bool _testShowAd;
	#region override functions
	public	AdTestModelData()	{}
	public override void		OnDestroy()
	{
		Timers.inst.Remove(this.RequestVideoAdResultSuccess);
		Timers.inst.Remove(this.PlayAdFinished);
	}
	public override void		InitData()
	{
		base.InitData();
	}

	public override void		ScheduleRequestVideoAd(float delay = 0)
	{
		// A request already in flight is not duplicated.
		if (this.status == AdsStatus.Request)
		{
			return;
		}

		// Removing the pending timer first means a new delay replaces any earlier scheduled
		// request.
		Timers.inst.Remove(this.RequestVideoAd);
        if (FloatConvert.isZero(delay))
            this.RequestVideoAd(null);
        else
            Timers.inst.Add(delay, 1, this.RequestVideoAd);
    }
	public override void		RequestVideoAd(object param)
	{
		base.RequestVideoAd(param);

		if (this._requestAd)
		{
			Timers.inst.Add(3, 1, this.RequestVideoAdResultSuccess);
		}
		else
		{
			this._requestAd = true;
			Timers.inst.Add(3, 1, this.RequestVideoAdResultFailed);
		}
	}
	public override bool		ShowVideoAd()
	{
		if (this.status != AdsStatus.Success)
		{
			return false;
		}

		bool result = this._testShowAd;
		if (!result)
		{
			this._testShowAd = true;
		}

		if (result)
		{
			NotificationCenter.Default.Post("NetworkLoading", null, true);
			Timers.inst.Add(5, 1, this.PlayAdFinished);
			
			GameSoundManager.playAds();
			this.playStatus = AdsPlayStatus.Show;
		}

		return result;
	}
	public override void		RequestVideoAdResultSuccess(object param = null)
	{
		base.RequestVideoAdResultSuccess(param);
	}
	#endregion
	public 	void				PlayAdFinished(object param = null)
	{
		// Clears the loading indicator posted in ShowVideoAd before reporting the reward.
		NotificationCenter.Default.Post("NetworkLoading", null, false);
		bool isRewarded = true;
		this.PlayAdWithRewarded(isRewarded);
		this.ScheduleRequestVideoAd();

		GameSoundManager.stopAds();
	}
}
