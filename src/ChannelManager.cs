using UnityEngine;

namespace GameSDK
{
	/// <summary>
	/// The channel SDK facade: account, pay and analytics. ChannelManagerImpl is the only channel;
	/// Instance makes it on first use. LoadingUI.LoadingNode starts the SDKs when the game loads.
	/// </summary>
	public abstract class ChannelManager
	{
		static ChannelManager _instance;

		/// <summary>
		/// The analytics SDKs are ready; the Tracking calls do nothing until then.
		/// </summary>
		public static bool isStatSDKStarted;

		// A new boot (the tests boot more than once) starts with a fresh channel.
		static ChannelManager()
		{
			Engine.onReset += () =>
			{
				_instance = null;
				isStatSDKStarted = false;
			};
		}

		public static ChannelManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ChannelManagerImpl();
				}
				return _instance;
			}
		}

		public abstract string[] GetSupportedThirdType();
		public abstract void InitAppsflyer();
		public abstract void InitStatSDK();
		public abstract void InitOrActiviteAccountSDK();
		public abstract void Login(int platform = 0);
		public abstract void OnLoginSuccessful(string param);
		public abstract void OnLoginFail(string param);
		public abstract void SendRoleInfo(string service, string role, string grade);
		public abstract void OnSendRoleInfoSuccessful(string param);
		public abstract void OnSendRoleInfoFail(string param);
		public abstract void Pay(string amount, string productName);
		public abstract void OnPaySuccessful(string param);
		public abstract void OnPayFail(string param);
		public abstract void OnPayCancel(string param);
		public abstract void TrackingAliveTime(string userId, float time, int level);
		public abstract void TrackingClickButton(string userId, string buttonName, int level);
		public abstract void TrackingPopupWindow(string userId, string view);
		public abstract void TrackingLevelAchievedEvent(string userId, int level);
		public abstract void TrackingEventLevelAchievedEvent(string userId, int level, int eventId);
		public abstract void TrackingCompoundFood(string userId, int level);
		public abstract void TrackingScreenView(string screenName);
		public abstract void TrackingAdView(string userId, string adType, string currency, int eventId, string adScene);
		public abstract void TrackingBinding(string userId, string socialType);
		public abstract void TrackingShare(string userId, string description, int itemId = 0);
		public abstract void TrackingPurchaseEvent(GamePurchasing.IAPData data);
		public abstract void TrackingSubscription(string userId, GamePurchasing.IAPData data, int level);
		public abstract void TrackingRetentionEvent(string userId);
		public abstract void TrackingStageProgress(string userId, int stage, int wave);
		public abstract void TrackingShopBuy(string userId, int level, int foodId);
		public abstract void TrackingClickTapButton(string userId, int count, int level);
		public abstract void TrackingUnlockChef(string userId, int id, int level);
		public abstract void TrackingUpgradeChef(string userId, int id, int level);
		public abstract void TrackingScene(string userId, string scene);
	}
}

// ChannelManagerImpl imports these namespaces of the channel's data layer; nothing in the game uses
// a type from them.
namespace DataProvider
{
}

namespace DataConfigs
{
}
