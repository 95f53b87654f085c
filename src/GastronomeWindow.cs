/*
 * Offers one reward in a popup, either a gourmet offer or a free gem gift, depending on which
 * constructor ran. Every later branch tests _gourmetConfig against null to pick the path. OnInit
 * fills the reward view, wires the ad and gem buttons, registers for the ad-result notifications
 * and marks the right button ShowInStart. A reward comes from a watched ad (playAdResult to
 * getAdReward) or, for gourmet only, from spending gems in getBtnEvent. Both paths set
 * _hasGetReward, record the result with PopupManager or the main data, and close. Closing without
 * a reward marks the right button ShowInEnd, and hiding then flies a box node into that button.
 */
using UnityEngine;
using FairyGUI;
using GastronomeInfoUI;

using GameSDK;
using GameLib.NotificationCenter;
using EducationUI;

public class GastronomeWindow : PopupWindow<GastronomeMainNode>
{
	private BaseUISource _uiSource;
	private GourmetConfig _gourmetConfig;
	private FreeGemGiftConfig _freeGemGiftConfig;

	private GastronomeAdButton _adsBtn;
	private GastronomeGemButton _gemBtn;
	private GastronomeRewardNode _rewardNode;

	/// <summary>
	/// When true, the constructor records the stay status and OnInit plays the close button's show
	/// animation instead of showing it at once.
	/// </summary>
	private bool _addGourmet;
	/// <summary>
	/// Set once a reward is granted. It stops CloseBtnEvent from marking ShowInEnd and skips the
	/// fly-to-button hide animation.
	/// </summary>
	private bool _hasGetReward;
	/// <summary>
	/// Read only in the gourmet constructor, so it stays false for a free gem gift. It chooses free
	/// or ad values and lets the ad button grant without a video.
	/// </summary>
	private bool _isFree;

	public GastronomeWindow(GourmetConfig config, bool addGourmet = true)
	{
		_gourmetConfig = config;
		_addGourmet = addGourmet;
		if (_addGourmet) {
			educationData.setGourmetStayStatus (_gourmetConfig);
		}

		_isFree = educationData.isGourmetFree;
		ReloadUI (); 
	}

	public GastronomeWindow(FreeGemGiftConfig config, bool addGourmet = true)
	{
		_freeGemGiftConfig = config;
		_addGourmet = addGourmet;
		if (_addGourmet) {
			educationData.setFreeGemGiftStayStatus (_freeGemGiftConfig);
		}
		ReloadUI (); 
	}

	/// <summary>
	/// Both constructors call this to register the UI package and name the main resource.
	/// </summary>
	private void ReloadUI()
	{
		_uiSource = new BaseUISource(true, "GastronomeInfoUI");
		AddUISource(_uiSource);
		PackageName = "GastronomeInfoUI";
		ResourceName = "GastronomeMainNode";
		windowAniType = WindowAniType.Normal;
	}

	public override void Dispose()
	{
		// Undoes the pause that OnInit sets for a gourmet offer.
		if (_gourmetConfig != null) {
			educationData.pauseObject.result = false;
		}

		_uiSource.RemovePackage();
		// Removes the two registrations made in OnInit.
		NotificationCenter.Default.RemoveRegister ("PlayRewardAdResult", this);
		NotificationCenter.Default.RemoveRegister ("AgainRequestRewardSuccess", this);
		base.Dispose();
	}

	protected override void NormalDoHideAnimation ()
	{
		if (_gourmetConfig != null) {
			RightButton rightNode = educationNode.GetRightButtonByGourmet ();

			// Falls back to the normal hide when a reward was taken, when there is no right button
			// or UI data, or when that button has already reached LeaveEnd.
			if (_hasGetReward || rightNode == null || rightNode.uidata == null || rightNode.uidata.rightPlayedStatus == RightPlayedStatus.LeaveEnd) {
				base.NormalDoHideAnimation ();
				return;
			}

			// A temporary cell, set to the page matching the offer, is the object that animates
			// into the right button.
			RightCellNode giftBoxNode1 = RightCellNode.CreateInstance ();
			giftBoxNode1.status.selectedPage = "gourmet";
			NormalDoHideAnimationByBoxNode (rightNode, giftBoxNode1);
		} else {
			RightButton rightNode = educationNode.GetRightButtonByFreeGemGift ();

			if (_hasGetReward || rightNode == null || rightNode.uidata == null || rightNode.uidata.rightPlayedStatus == RightPlayedStatus.LeaveEnd) {
				base.NormalDoHideAnimation ();
				return;
			}
			RightCellNode giftBoxNode2 = RightCellNode.CreateInstance ();
			giftBoxNode2.status.selectedPage = "freeGem";
			NormalDoHideAnimationByBoxNode (rightNode, giftBoxNode2);
		}

	}

	private void NormalDoHideAnimationByBoxNode (RightButton giftBoxNode, RightCellNode node)
	{
		// With a centred pivot the scale happens around the middle. The node starts at screen
		// centre while the modal layer and window content are hidden and touch is blocked, so only
		// the node is seen moving.
		node.SetPivot (0.5f, 0.5f, true);
		GRoot.inst.AddChild(node);
		node.xy =GRoot.inst.size * 0.5f;
		GRoot.inst.modalLayer.alpha = 0f;
		this._mainNode.touchable = false;
		this._mainNode.adapterNode.mainNode.visible = false;
		this._mainNode.adapterNode.closeButton.visible = false;

		GObject rightNode = giftBoxNode.cellNode;

			// The scale makes the node end as wide as the right button's cell. The target point
			// converts that cell's position into GRoot coordinates.
			float gWindowToGimageScale2 = rightNode.actualWidth / node.actualWidth;
			Vector2 pos = rightNode.parent.TransformPoint (rightNode.xy, GRoot.inst);

		node.TweenScale (new Vector2 (gWindowToGimageScale2, gWindowToGimageScale2), 0.23333333f).SetEase (EaseType.SineInOut);
		// When the tween ends, the right buttons refresh, the node is removed with dispose set to
		// true, and the window closes and disposes itself.
		node.TweenMove (pos, 0.23333333f).SetEase (EaseType.SineInOut).OnComplete (()=>{
			this.educationNode.updateRightButtonUI();
			GRoot.inst.RemoveChild(node, true);
			this.CloseAndDispose();
		});
	}

	protected override void OnInit()
	{
		base.OnInit();

		if (_gourmetConfig != null) {
			mainNode.adapterNode.mainNode.iconNode.status.selectedPage = "gourmet";
			// Dispose clears this pause for gourmet offers.
			educationData.pauseObject.result = true;
			// Page 0 when the current stage is below the stage in the handler's gourmet config,
			// otherwise page 1.
			mainNode.adapterNode.mainNode.status.selectedIndex = educationData.stageData.stage < DataHandler<GourmetDataHandler>.Instance.gourmetConfig.stage ? 0 : 1;
		} else {
			mainNode.adapterNode.mainNode.iconNode.status.selectedPage = "freeGem";
			mainNode.adapterNode.mainNode.status.selectedIndex = 0;
		}

		if (_addGourmet) {
			_mainNode.adapterNode.closeBtnShowAni.Play ();
		} else {
			_mainNode.adapterNode.closeButton.visible = true;
		}

		_adsBtn = _mainNode.adapterNode.mainNode.adsBtn;
		_gemBtn = _mainNode.adapterNode.mainNode.getBtn;
		_gemBtn.onClick.Add (getBtnEvent);
		_adsBtn.onClick.Add (adBtnEvent);
		_rewardNode = _mainNode.adapterNode.mainNode.rewardIconNode;

		reloadView ();

		// Registered after reloadView has already enabled the ad button. Dispose removes both
		// registrations.
		NotificationCenter.Default.Register ("PlayRewardAdResult", this, playAdResult);
		NotificationCenter.Default.Register ("AgainRequestRewardSuccess", this, againRequestRewardSuccess);

		rightBtnStatusView ();
	}

	public override void CloseBtnEvent ()
	{
		// Only a dismissal without a reward marks the offer ShowInEnd. Rewarded paths set
		// _hasGetReward before closing.
		if (educationData != null && !_hasGetReward) {
			if (_gourmetConfig != null) {
				RightButtonUIData data = educationData.getRightButtonUIData (_gourmetConfig);
				if (data != null) {
					data.rightPlayedStatus = RightPlayedStatus.ShowInEnd;
				}
			} else if (_freeGemGiftConfig != null) {
				RightButtonUIData data = educationData.getRightButtonUIData (_freeGemGiftConfig);
				if (data != null) {
					data.rightPlayedStatus = RightPlayedStatus.ShowInEnd;
				}
			}
			educationNode.updateRightButtonUI ();
		}
		base.CloseBtnEvent ();
	}

	private void rightBtnStatusView()
	{
		if (educationData == null || educationNode == null) {
			return;
		}
		if (_gourmetConfig != null) {
			RightButtonUIData data = educationData.getRightButtonUIData (_gourmetConfig);
			if (data != null) {
				data.rightPlayedStatus = RightPlayedStatus.ShowInStart;
			}
		} else {
			RightButtonUIData data = educationData.getRightButtonUIData (_freeGemGiftConfig);
			if (data != null) {
				data.rightPlayedStatus = RightPlayedStatus.ShowInStart;
			}
		}
		educationNode.updateRightButtonUI ();
	}

	/// <summary>
	/// A successful re-request of the reward simply runs the ad button flow again.
	/// </summary>
	private void againRequestRewardSuccess (NotificationMessage msg)
	{
		adBtnEvent ();
	}

	private void reloadBtnAdStatus(NotificationMessage msg = null)
	{
		_adsBtn.touchable = true;
	}

	private void playAdResult (NotificationMessage msg)
	{
		// A missing or unconvertible UserInfo counts as not rewarded.
		bool rewarded = ObjectConvert.toBool(msg.UserInfo, false);
		getAdReward (rewarded);
	}

	private void getAdReward (bool rewarded)
	{
		if (rewarded) {
			if (_gourmetConfig != null) {
				_hasGetReward = true;
				PopupManager.Instance.NewGetGourmetConfig = _gourmetConfig;
				PopupManager.Instance.HasGetGourmetByAds = true;
				PopupManager.Instance.GourmetFree = _isFree;
				// Queues an interstitial for PopupManager alongside the recorded gourmet config.
				PopupManager.Instance.AddPopupOption (PopupNodeOption.Interstitial);

				// Sends one tracking tag per known gourmet type. Any other type sends none.
				if (_gourmetConfig.type == "reward") {
					RewardAdsManager.TrackingAds (EducationNode.Instance.mainData.currentEventData.id, "internet_star_plate");
				} else if (_gourmetConfig.type == "multipleGold") {
					RewardAdsManager.TrackingAds (EducationNode.Instance.mainData.currentEventData.id, "internet_star_2x");
				} else if (_gourmetConfig.type == "gold") {
					RewardAdsManager.TrackingAds (EducationNode.Instance.mainData.currentEventData.id, "internet_star_gold");
				} else if (_gourmetConfig.type == "autoAttack") {
					RewardAdsManager.TrackingAds (EducationNode.Instance.mainData.currentEventData.id, "internet_star_autoattack");
				} else if (_gourmetConfig.type == "produce") {
					RewardAdsManager.TrackingAds (EducationNode.Instance.mainData.currentEventData.id, "internet_star_produce");
				}

				EducationNode.Instance.mainData.setGourmetOverStatus ();
			} else if (_freeGemGiftConfig != null) {
				_hasGetReward = true;
				// A gem gift shows the reward window with its reward list, claims it, tracks it,
				// and marks the gift over.
				RewardGetWindow wnd = new RewardGetWindow (_freeGemGiftConfig.rewardList, false);
				PopupManager.Instance.ShowWindow (wnd);
				EducationNode.Instance.mainData.claimFreeGemGiftReward (_freeGemGiftConfig);
				RewardAdsManager.TrackingAds (EducationNode.Instance.mainData.currentEventData.id, "get_free_gem_gift");
				EducationNode.Instance.mainData.setFreeGemGiftOverStatus ();
			}

			// Closes after _hasGetReward is set, so CloseBtnEvent skips marking ShowInEnd.
			CloseBtnEvent ();
		} else {
			// On failure, this undoes the hiding done in adBtnEvent and re-enables the ad button.
			this.visible = true;
			GRoot.inst.modalLayer.alpha = BackgroundAlpha;
			reloadBtnAdStatus (null);
		}
	}

	private void reloadView ()
	{
		reloadBtnAdStatus (null);
		if (_gourmetConfig != null) {
			reloadGourmetView ();
		} else if (_freeGemGiftConfig != null) {
			reloadFreeGemGiftView ();
		}
	}

	private void reloadGourmetView ()
	{
		if (_gourmetConfig.type == "reward") {
			_rewardNode.iconStatus.selectedPage = "goldPlate";
			_rewardNode.title.text = Common.LocalizedStringForKey("gold Plate");
			// The same call with the flag set to true gives the reward count, and with false it
			// gives the count shown on the gem button.
			double count = EducationNode.Instance.mainData.claimGourmetRewardFoodCount (_gourmetConfig, true, _isFree);
			_rewardNode.countLabel.text = string.Format("x{0}", count);

			double gem = EducationNode.Instance.mainData.claimGourmetRewardFoodCount (_gourmetConfig, false, _isFree);
			_gemBtn.titleLabel.text = string.Format("{0} x{1}", Common.LocalizedStringForKey("Get"), gem);
		} else if (_gourmetConfig.type == "multipleGold") {
			_rewardNode.iconStatus.selectedPage = "money";

			// Free offers use the free duration and multiple. Otherwise the ad values apply.
			float duration = _isFree ? _gourmetConfig.multipleGold.freeDuration : _gourmetConfig.multipleGold.adsDuration;
			float multiple = _isFree ? _gourmetConfig.multipleGold.freeMultiple : _gourmetConfig.multipleGold.adsMultiple;
			// The int casts truncate, so a multiple of 2.5 shows as "X2".
			string multipleStr = string.Format("X{0}", (int)multiple);
			string durationStr = string.Format("{0}{1}", (int)duration, ConfigHandler<LocalizableDataHandler>.Instance.TimeUnitS);

			_rewardNode.title.text = string.Format(Common.LocalizedStringForKey("[color=#E44869]{0}[/color] Promotion"), multipleStr);
			_rewardNode.countLabel.text = durationStr;
			_gemBtn.titleLabel.text = string.Format("{0} {1}{2}", Common.LocalizedStringForKey("Time"), _gourmetConfig.multipleGold.noAdsDuration,  ConfigHandler<LocalizableDataHandler>.Instance.TimeUnitS);
		} else if (_gourmetConfig.type == "gold") {
		} else if (_gourmetConfig.type == "autoAttack") {
			_rewardNode.iconStatus.selectedPage = "autoAttack";
			_rewardNode.title.text = Common.LocalizedStringForKey("Auto Click");
			_rewardNode.countLabel.text = string.Format("{0}s", (int)_gourmetConfig.autoAttack.adsDuration);
			_gemBtn.titleLabel.text = string.Format("{0} {1}{2}", Common.LocalizedStringForKey("Time"), (int)_gourmetConfig.autoAttack.noAdsDuration, ConfigHandler<LocalizableDataHandler>.Instance.TimeUnitS);
		} else if (_gourmetConfig.type == "produce") {
			_rewardNode.iconStatus.selectedPage = "produce";
			_rewardNode.title.text = Common.LocalizedStringForKey("Plants delivery");
			_rewardNode.countLabel.text = string.Format(Common.LocalizedStringForKey("x{0}"), _gourmetConfig.produce.adsCount);
			_gemBtn.titleLabel.text = string.Format("{0} x{1}", Common.LocalizedStringForKey("Get"), _gourmetConfig.produce.noAdsCount);
		}
		_adsBtn.title = Common.LocalizedStringForKey("Free");
		// Show-ad page 0 for a free offer, page 1 when a video is needed.
		_adsBtn.showAdStatus.selectedIndex = _isFree ? 0 : 1;
		_gemBtn.title = _gourmetConfig.gem.ToString();

		// The title and description come from the right button's object config when one exists.
		RightButtonUIData data = EducationNode.Instance.mainData.getRightButtonUIData (_gourmetConfig);
		if (data != null) {
			reloadUIData (data.objectConfig);
		}
	}

	private void reloadFreeGemGiftView ()
	{
		_rewardNode.CornerStatus.selectedIndex = 0;
		_rewardNode.iconStatus.selectedPage = "gem";
		_rewardNode.title.text = Common.LocalizedStringForKey("gemTitles");
		// The gem count comes from the handler's current gift config, not from _freeGemGiftConfig.
		_rewardNode.gemCountLabel.text = DataHandler<FreeGemGiftDataHandler>.Instance.freeGemGiftConfig.GemCountString;
		_adsBtn.title = Common.LocalizedStringForKey("Free");
		_adsBtn.showAdStatus.selectedIndex = 1;
		_mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("Free Gift");
		_mainNode.adapterNode.mainNode.descLabel.text = Common.LocalizedStringForKey("Get gems for free!");
	}

	private void reloadUIData (ObjectConfig objectConfig)
	{
		// Without an object config the labels keep the text already set.
		if (objectConfig == null) {
			return;
		}

		string desc = Common.LocalizedStringForKey (objectConfig.Desc);
		if (_gourmetConfig.type == "reward") {
			double count = EducationNode.Instance.mainData.claimGourmetRewardFoodCount (_gourmetConfig, true, _isFree);
			// Every '4' character in the localized text is replaced, including a '4' inside a
			// longer number. For example, a count of 3 turns "14" into "13".
			desc = desc.Replace ("4", ObjectConvert.toString (count));
		}

		_mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey (objectConfig.Title);
		_mainNode.adapterNode.mainNode.descLabel.text = desc;
	}

	private void adBtnEvent ()
	{
		// A free gourmet offer grants at once without a video.
		if (_gourmetConfig != null && _isFree) {
			getAdReward (true);
			return;
		}

		// When a video is shown, the window and modal layer hide until getAdReward restores or
		// closes them. The click is tracked whether or not an ad was shown.
		bool showAds = SingletonData<RewardAdsManager>.Instance.ShowVideoAd ();
		if (showAds) {
			this.visible = false;
			GRoot.inst.modalLayer.alpha = 0f;
		}

		if (_gourmetConfig != null) {
			if (_gourmetConfig.type == "reward") {
				ChannelManager.Instance.TrackingClickButton (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_gourmet_plate_click", educationData.currentMaxId);
			} else if (_gourmetConfig.type == "multipleGold") {
				ChannelManager.Instance.TrackingClickButton (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_gourmet_multiple_click", educationData.currentMaxId);
			} else if (_gourmetConfig.type == "gold") {
				ChannelManager.Instance.TrackingClickButton (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_gourmet_gold_click", educationData.currentMaxId);
			} else if (_gourmetConfig.type == "autoAttack") {
				ChannelManager.Instance.TrackingClickButton (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_gourmet_autoattack_click", educationData.currentMaxId);
			} else if (_gourmetConfig.type == "produce") {
				ChannelManager.Instance.TrackingClickButton (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_gourmet_produce_click", educationData.currentMaxId);
			}
		} else if (_freeGemGiftConfig != null) {
			ChannelManager.Instance.TrackingClickButton (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_gourmet_freeGemGift_click", educationData.currentMaxId);
		}
	}

	private void getBtnEvent ()
	{
		// Gem purchase exists only for gourmet offers.
		if (_gourmetConfig == null) {
			return;
		}
		bool enoughGems = educationData.checkGemEnough(_gourmetConfig.gem);
		// If gems are short, the shop opens and nothing is spent.
		if (!enoughGems) {
			educationNode.shopProductEvent ();
			return;
		}
		educationData.costGem (_gourmetConfig.gem);

		_hasGetReward = true;
		PopupManager.Instance.NewGetGourmetConfig = _gourmetConfig;
		PopupManager.Instance.HasGetGourmetByAds = false;
		PopupManager.Instance.GourmetFree = _isFree;
		PopupManager.Instance.AddPopupOption (PopupNodeOption.Interstitial);

		// Closes first and then marks the gourmet over. The ad path does these in the opposite
		// order.
		CloseBtnEvent ();

		EducationNode.Instance.mainData.setGourmetOverStatus ();
	}
}
