using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace LoadingUI
{
	/// <summary>
	/// Content of LoadingWindow: the loading screen, with the version and user id labels. On the
	/// first start it loads the game (modules, configs and user data, the UI packages' bindings and
	/// the SDKs) and then the main scene. When a scene reload passes through the loading scene, the
	/// game is already loaded and TransitionWindow loads the next scene.
	/// </summary>
	public class LoadingNode : GComponent
	{
		public LoadingAdapterNode adapterNode;

		public const string URL = "ui://qzw832siqqb0x";

		public static LoadingNode CreateInstance()
		{
			return (LoadingNode)UIPackage.CreateObject("LoadingUI", "LoadingNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (LoadingAdapterNode)GetChildAt(0);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			adapterNode.versionLabel.text = Application.version;

			if (!Global.Instance.gameLoaded)
			{
				// The loading starts once the screen's animation has played.
				adapterNode.ani.Play(LoadGame);
			}
		}

		private void LoadGame()
		{
			Global.Instance.gameLoaded = true;

			ModuleManager.Instance.ReloadGameData();
			BindPackages();
			SettingManager.Instance.AddCommonPackage();
			NetworkLoadingUI.NetworkLoadingNode.Listen();

			SingletonData<NotificationManager>.Instance.Awake();
			SingletonData<GamePurchasing.IAPManager>.Instance.Awake();
			GameSDK.ChannelManager.Instance.InitAppsflyer();
			GameSDK.ChannelManager.Instance.InitStatSDK();
			GameSDK.ChannelManager.Instance.InitOrActiviteAccountSDK();
			SingletonData<RewardAdsManager>.Instance.ScheduleRequestVideoAd();

			Global.Instance.UpdateLoadingNodeView();
			Global.Instance.LoadNewScene(SceneName.EatingScene);
		}

		private static void BindPackages()
		{
			AdUpgradeFoodUI.AdUpgradeFoodUIBinder.BindAll();
			ButtonUI.ButtonUIBinder.BindAll();
			ChefUI.ChefUIBinder.BindAll();
			CollectEffectUI.CollectEffectUIBinder.BindAll();
			CollectUI.CollectUIBinder.BindAll();
			CommonUI.CommonUIBinder.BindAll();
			EducationBgUI.EducationBgUIBinder.BindAll();
			EducationUI.EducationUIBinder.BindAll();
			EducationmainUI.EducationmainUIBinder.BindAll();
			GastronomeInfoUI.GastronomeInfoUIBinder.BindAll();
			GuideUI.GuideUIBinder.BindAll();
			InterstitialUI.InterstitialUIBinder.BindAll();
			LevelUpUI.LevelUpUIBinder.BindAll();
			MergeFoodUI.MergeFoodUIBinder.BindAll();
			MissionUI.MissionUIBinder.BindAll();
			NetworkLoadingUI.NetworkLoadingUIBinder.BindAll();
			OfflineRewardUI.OfflineRewardUIBinder.BindAll();
			RateUI.RateUIBinder.BindAll();
			RewardGetUI.RewardGetUIBinder.BindAll();
			SettingUI.SettingUIBinder.BindAll();
			ShopProductUI.ShopProductUIBinder.BindAll();
			ShopUI.ShopUIBinder.BindAll();
			StageSwitchUI.StageSwitchUIBinder.BindAll();
			TestUI.TestUIBinder.BindAll();
			TransitionUI.TransitionUIBinder.BindAll();
			TurntableUI.TurntableUIBinder.BindAll();
			WorldMapUI.WorldMapUIBinder.BindAll();
		}
	}
}
