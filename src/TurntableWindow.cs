/*
 * Runs the turntable popup, where each spin is paid for by watching a rewarded video. A click
 * checks the spin count and starts the ad. The PlayRewardAdResult notification then uses up a
 * spin, plays the wheel animation and shows the reward window when the animation ends. A
 * big-reward event only records the gem amount, which is granted later, when the RewardGetMainNode
 * popup hides. OnInit hooks notifications and data events, and Dispose must unhook them with the
 * same handlers.
 */
using UnityEngine;
using TurntableUI;
using GameLib.NotificationCenter;
using System.Collections.Generic;
using GameLib.Core;
using EducationUI;
using CommonUI;
using GameSDK;

public class TurntableWindow : PopupWindow<TurntableMainNode>
{
	BaseUISource _uiSource;
	private TurntableAdButton _adButton;
	private ObjectKeyCount _costKeyCount;
	/// <summary>
	/// True while the wheel animation runs; CloseBtnEvent ignores close requests while it is set.
	/// </summary>
	private bool _isStopCloseWindow;

	/// <summary>
	/// Set by getBigReward and consumed by popupWindowHideEvent, which then clears both fields.
	/// </summary>
	private bool _getBigReward;
	private double _bigRewardGemCount;

	public TurntableWindow() : base()
	{
		_uiSource = new BaseUISource(true, "TurntableUI");
		AddUISource(_uiSource);
			
		PackageName = "TurntableUI";
		ResourceName = "TurntableMainNode";
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();
		NotificationCenter.Default.RemoveRegister("PlayRewardAdResult", this);
		NotificationCenter.Default.RemoveRegister("AgainRequestRewardSuccess", this);
		NotificationCenter.Default.RemoveRegister("PopupWindowWillHideNotification", this);

		educationData.turntableData.onTurntableRefreshOverEvent -= refreshOverEvent;
		educationData.turntableData.onTurntableRefreshUpdateEvent -= refreshUpdateEvent;
		educationData.turntableData.onTurntableGetBigReward -= getBigReward;

		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		// The ad button is cached because reloadAdBtnStatus and adBtnEvent toggle its touchable
		// flag, so it must be assigned before reloadAdBtnStatus runs.
		_adButton = mainNode.adapterNode.mainNode.adBtn;
		mainNode.adapterNode.mainNode.adBtn.onClick.Add(adBtnEvent);
		_mainNode.reloadData();
		reloadAdBtnStatus();
		NotificationCenter.Default.Register("PlayRewardAdResult", this, playAdResult);
		NotificationCenter.Default.Register("AgainRequestRewardSuccess", this, againRequest);
		NotificationCenter.Default.Register("PopupWindowWillHideNotification", this, popupWindowHideEvent);

		educationData.turntableData.onTurntableRefreshOverEvent += refreshOverEvent;
		educationData.turntableData.onTurntableRefreshUpdateEvent += refreshUpdateEvent;
		educationData.turntableData.onTurntableGetBigReward += getBigReward;
	}

	private void popupWindowHideEvent(NotificationMessage msg)
	{
		// Acts only when the reward popup is hiding and a big reward is pending, so the gem window
		// appears after the spin's own reward window closes.
		string winName = ObjectConvert.toString(msg.UserInfo);
		if (winName != "RewardGetMainNode")
			return;

		if (!_getBigReward)
			return;

		List<ObjectKeyCount> list = new List<ObjectKeyCount>();
		list.Add(new ObjectKeyCount("resourceGem", _bigRewardGemCount));

		RewardGetWindow win = new RewardGetWindow(list, true);
		PopupManager.Instance.ShowWindow(win);
		EducationNode.Instance.mainData.claimRewardList(list);
		updateBigRewardView();

		_getBigReward = false;
		_bigRewardGemCount = 0;
	}

	private void getBigReward(TurntableBigRewardConfig config)
	{
		_getBigReward = true;
		_bigRewardGemCount = config.gemCount;
	}

	private void refreshOverEvent()
	{
		reloadAdBtnStatus();
	}

	private void refreshUpdateEvent()
	{
		var remainTime = educationData.turntableData.refreshRemainTime;
		var time = DateTimeFormatter.ClockHour.GetFormatString(remainTime);
		mainNode.adapterNode.mainNode.timeLabel.text = string.Format(Common.LocalizedStringForKey("Next free spin:{0}"), time);
	}


	private void playAdResult(NotificationMessage msg)
	{
		var success = ObjectConvert.toBool(msg.UserInfo, false);
		if (success)
		{
			// Blocks closing until the animation callback below clears the flag.
			_isStopCloseWindow = true;
			playAddBigRewardAni();	// 播放添加进度条计数器

			// The spin is used up before the rewards are drawn, and the out index is passed to
			// playAni minus one.
			educationData.expendTurntableCount();
			int index = 0;
			var rewards = educationData.getTurntableRewards(out index);
			// The reward window, the claim and the button refresh all wait until the wheel
			// animation ends.
			_mainNode.playAni(index - 1, () => {
				RewardGetWindow win = new RewardGetWindow(rewards);
				PopupManager.Instance.ShowWindow(win);

				EducationNode.Instance.mainData.claimTurntableReward(rewards);

				_isStopCloseWindow = false;
				reloadAdBtnStatus();
			});

			RewardAdsManager.TrackingAds(EducationNode.Instance.mainData.currentEventData.id, "turntable");
		}
		else
		{
			reloadAdBtnStatus();
		}
	}

	void againRequest(NotificationMessage msg)
	{
		adBtnEvent ();
	}

	void adBtnEvent()
	{
		ChannelManager.Instance.TrackingClickButton (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_turntable_click",
			educationData.currentMaxId);
		if (!educationData.checkTurntableCountEnough())
		{
			educationNode.showNoticeInformationNodeByErrorCode(ServerErrorCode.TURNTABLE_COUNT_NOT_ENOUGH);
			return;
		}

		// While the ad plays, the button is disabled and the label shows one spin fewer. For
		// example, currentCount 3 and limitCount 5 show "(2/5)", and Mathf.Max keeps a count of 0
		// from showing -1.
		var success = RewardAdsManager.Instance.ShowVideoAd();
		if (success)
		{
			_adButton.touchable = false;
			int count = Mathf.Max(0, educationData.turntableData.currentCount - 1);
			mainNode.adapterNode.mainNode.adsCountLabel.text = string.Format("({0}/{1})", count, educationData.turntableData.limitCount);
		}
		else
		{
			_adButton.touchable = true;
		}
	}

	private void reloadAdBtnStatus(NotificationMessage msg = null)
	{
		var mainNode = this.mainNode.adapterNode.mainNode;
		var data = educationData.turntableData;

		// Re-enables the button and shows the real count. A count of 0 switches the status
		// controller to the hideAds page, and any other value switches it to normal.
		_adButton.touchable = true;
		mainNode.adsCountLabel.text = string.Format("({0}/{1})", data.currentCount, data.limitCount);
		if (data.currentCount == 0)
		{
			mainNode.status.selectedPage = "hideAds";
		}
		else
		{
			mainNode.status.selectedPage = "normal";
		}

		updateBigRewardView();
	}

	private void updateBigRewardView()
	{
		var mainNode = this.mainNode.adapterNode.mainNode;
		var data = educationData.turntableData;

		// Fills the progress bar as a percentage: 3 spins of a 10-spin target gives 3 / 10 * 100 =
		// 30.
		var per = (float)data.currentBigRewardCount / (float)data.currentBigRewardConfig.count * 100;
		mainNode.bigRewardNode.barNode.value = per;
		mainNode.bigRewardNode.barNode.countLabel.text = string.Format("{0}/{1}", data.currentBigRewardCount, data.currentBigRewardConfig.count);
		mainNode.bigRewardNode.rewardNode.countLabel.text = string.Format("+{0}", data.currentBigRewardConfig.gemCount);
	}

	private void playAddBigRewardAni()
	{
		var mainNode = this.mainNode.adapterNode.mainNode;
		var data = educationData.turntableData;

		// Tweens over 0.1 seconds to the value one spin ahead, before the data itself changes. For
		// example, 3 of 10 animates to 40 and shows "4/10".
		var per = (float)(data.currentBigRewardCount + 1) / (float)data.currentBigRewardConfig.count * 100;
		mainNode.bigRewardNode.barNode.TweenValue(per, 0.1f);
		mainNode.bigRewardNode.barNode.countLabel.text = string.Format("{0}/{1}", data.currentBigRewardCount + 1, data.currentBigRewardConfig.count);
	}

	public override void CloseBtnEvent()
	{
		// Closing is refused while a spin animation runs or while the IsGuide8 guide step is
		// active.
		if (_isStopCloseWindow)
			return;

		if (DataHandler<GuideDataHandler>.Instance.IsGuide8)
			return;
		
		base.CloseBtnEvent();
	}
}
