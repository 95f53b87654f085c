/// <summary>
/// Specializes the MoPub model for rewarded video. It sets the reward notification names, sends the
/// SDK a rewarded-video request on each RequestVideoAd, and shows an ad only when both the model
/// and the SDK report one loaded.
/// </summary>
public class AdMopubRewardModelData : AdMopubModelData
{
	public 			AdMopubRewardModelData()	{}
	public override void	InitData()
	{
		base.InitData();

		//相关回调消息事件
		this.playAdResultNotification = AdsNotification.PlayRewardAdResult;
		this.requestAdResultNotification = AdsNotification.RequestRewardAdResult;
		this.againRequestTimeOutNotification = AdsNotification.AgainRequestRewardTimeOut;
		this.againRequestSuccessNotification = AdsNotification.AgainRequestRewardSuccess;
	}

	public override void	RequestVideoAd(object param)
    {
        base.RequestVideoAd(param);

		//申请广告时，载入视频
		MoPubAndroid.RequestRewardedVideo( this._adUnitId, null, null, null, 99999, 99999);
	}
	public override bool		ShowVideoAd()
    {
		if (!this.HasVideoAd)
        {
            return false;
        }
		if (!MoPubAndroid.HasRewardedVideo(this._adUnitId))
        {
            return false;
        }

        MoPubAndroid.ShowRewardedVideo(this._adUnitId);
		// The base call marks the play as Show.
		return base.ShowVideoAd();
    }

}
