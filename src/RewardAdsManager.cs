/*
 * Rewarded ad manager that starts on, and registers only, the MoPub reward model; TrackingAds
 * reports an ad view for the current user to the channel SDK.
 */
using UnityEngine;
using GameDesign;

public class RewardAdsManager : AdsManager<RewardAdsManager>
{
	public static void TrackingAds(int eventId, string adScene)
	{
		GameBaseUserData userData = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData;
		// No report is sent while user data is missing.
		if (null == userData)
		{
			return;
		}

		GameSDK.ChannelManager.Instance.TrackingAdView(userData.userId, "rewarded_video", "USD", eventId, adScene);
	}

	#region override functions
	protected override string 		defaultType
	{
		get
		{
			return AdvertisersName.MopubReward;
		}
	}
	protected override string[]		adsKeys
	{
		get
		{
			return new string[] {
				AdvertisersName.MopubReward
			};
		}
	}
	#endregion
}
