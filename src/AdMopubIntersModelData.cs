/// <summary>
/// Interstitial MoPub model: the MoPub flow with the interstitial notification names. No ads
/// manager lists the MopubInters key yet, so none is made.
/// </summary>
public class AdMopubIntersModelData : AdMopubModelData
{
	public AdMopubIntersModelData()
	{
	}

	public override void InitData()
	{
		base.InitData();

		this.playAdResultNotification = AdsNotification.PlayIntersAdResult;
		this.requestAdResultNotification = AdsNotification.RequestIntersAdResult;
		this.againRequestTimeOutNotification = AdsNotification.AgainRequestIntersTimeOut;
		this.againRequestSuccessNotification = AdsNotification.AgainRequestIntersSuccess;
	}
}
