using OfflineRewardUI;

/// <summary>
/// The gold earned while the app was away (queued by EducationData.checkPopupOffline as
/// PopupNodeOption.OfflineRewardNode). The collect button and the close buttons pay
/// OfflineDataHandler.offlineAddGold into its restaurant's gold, once.
/// </summary>
public class OfflineRewardWindow : PopupWindow<OfflineRewardMainNode>
{
	private BaseUISource _uiSource;
	private bool _claimed;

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
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		OfflineRewardNode node = mainNode.adapterNode.mainNode;
		node.hadVip.selectedIndex = 0;
		node.countLabel.text = ObjectConvert.toMPString(OfflineDataHandler.Instance.offlineAddGold);
		node.doubleBtn.onClick.Add(CloseBtnEvent);
	}

	public override void CloseBtnEvent()
	{
		if (!_claimed && educationData != null)
		{
			_claimed = true;
			educationData.addGold(OfflineDataHandler.Instance.offlineAddGold, OfflineDataHandler.Instance.resourceGoldKey);
		}
		base.CloseBtnEvent();
	}
}
