using GameLib.NotificationCenter;
using OfflineRewardUI;

/// <summary>
/// The gold earned while the app was away (queued by EducationData.checkPopupOffline as
/// PopupNodeOption.OfflineRewardNode). The close button takes OfflineDataHandler.offlineAddGold into
/// its restaurant's gold, the double button takes twice that, and the triple button three times,
/// after a rewarded video. The gold is paid once.
/// </summary>
public class OfflineRewardWindow : PopupWindow<OfflineRewardMainNode>
{
	private BaseUISource _uiSource;
	private bool _claimed;
	private bool _isPlayAd;

	public OfflineRewardWindow()
	{
		_uiSource = new BaseUISource(true, "OfflineRewardUI");
		AddUISource(_uiSource);
		PackageName = "OfflineRewardUI";
		ResourceName = "OfflineRewardMainNode";
		windowAniType = WindowAniType.Normal;
	}

	public override void Dispose()
	{
		NotificationCenter.Default.RemoveRegister("PlayRewardAdResult", this);
		NotificationCenter.Default.RemoveRegister("AgainRequestRewardSuccess", this);
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		double gold = OfflineDataHandler.Instance.offlineAddGold;
		OfflineRewardNode node = mainNode.adapterNode.mainNode;
		node.hadVip.selectedIndex = 0;
		node.vipNode.visible = false;
		node.countLabel.text = ObjectConvert.toMPString(gold);
		node.doubleBtn.title1.text = ObjectConvert.toMPString(gold * 2);
		node.tripleBtn.countLabel.text = ObjectConvert.toMPString(gold * 3);
		node.tripleBtn.gemGroup.visible = false;
		node.doubleBtn.onClick.Add(DoubleBtnEvent);
		node.tripleBtn.onClick.Add(TripleBtnEvent);

		NotificationCenter.Default.Register("PlayRewardAdResult", this, PlayAdResult);
		NotificationCenter.Default.Register("AgainRequestRewardSuccess", this, AgainRequestRewardSuccess);
	}

	private void AgainRequestRewardSuccess(NotificationMessage msg)
	{
		TripleBtnEvent();
	}

	private void DoubleBtnEvent()
	{
		Claim(2);
	}

	private void TripleBtnEvent()
	{
		if (_claimed)
		{
			return;
		}
		_isPlayAd = RewardAdsManager.Instance.ShowVideoAd();
		GameSDK.ChannelManager.Instance.TrackingClickButton(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId,
			CustomInAppEvents.Ad_OFFLINE_CLICK_BUTTON, educationData.currentMaxId);
	}

	/// <summary>
	/// A watched video triples the gold; a failed one leaves the window open.
	/// </summary>
	private void PlayAdResult(NotificationMessage msg)
	{
		if (!_isPlayAd)
		{
			return;
		}
		_isPlayAd = false;
		if (!ObjectConvert.toBool(msg.UserInfo, false))
		{
			return;
		}
		RewardAdsManager.TrackingAds(educationData.currentEventData.id, CustomInAppEvents.SCENE_OFFLINE_EARNINGS);
		Claim(3);
	}

	public override void CloseBtnEvent()
	{
		Claim(1);
	}

	private void Claim(int multiple)
	{
		if (!_claimed && educationData != null)
		{
			_claimed = true;
			educationData.addGold(OfflineDataHandler.Instance.offlineAddGold * multiple, OfflineDataHandler.Instance.resourceGoldKey);
		}
		base.CloseBtnEvent();
	}
}
