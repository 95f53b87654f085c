/*
 * Mission list popup backed by educationData. OnInit binds the list renderer and loads the data.
 * It then subscribes to the mission group's start and update events, which reload the list. A
 * one-second timer refreshes the reset countdown. Opening the window clears the mission tip flag
 * and refreshes the side button. The two goto methods close the window and then either post a
 * guide notification or queue the shop popup.
 */
using FairyGUI;

public class MissionWindow : PopupWindow<MissionUI.MissionMainNode>
{
	#region Properties

	private BaseUISource _uiSource;

	private MissionData[] _missionDatas = null;

	#endregion

	#region Constructors

	public MissionWindow()
	{
		_uiSource = new BaseUISource (true, "MissionUI");
		AddUISource(_uiSource);

		PackageName = "MissionUI";
		ResourceName = "MissionMainNode";
	}

	#endregion

	#region Functions

	public override void Dispose()
	{
		_uiSource.RemovePackage();

		// Must undo each subscription and the timer added in OnInit, or missionGroup and Timers
		// would keep calling into this disposed window.
		educationData.missionGroup.onMissionStartEvent -= onMissionStartEvent;
		educationData.missionGroup.onMissionUpdateEvent -= onMissionUpdateEvent;

		Timers.inst.Remove(updateTimeView);

		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		mainNode.adapterNode.mainNode.list.itemRenderer = itemRenderer;

		reloadData();

		educationData.missionGroup.onMissionStartEvent += onMissionStartEvent;
		educationData.missionGroup.onMissionUpdateEvent += onMissionUpdateEvent;

		// A repeat count of -1 keeps ticking until removed; the direct call fills the label at
		// once rather than after the first second.
		Timers.inst.Add(1f, -1, updateTimeView);
		updateTimeView();

		educationData.missionGroup.hadTips = false;
		educationNode.updateRightButtonUI ();
	}

	private void itemRenderer(int index, GObject obj)
	{
		MissionUI.MissionCellNode node = obj as MissionUI.MissionCellNode;
		// Indices stay in range because reloadData sets numItems to this array's length.
		MissionData data = _missionDatas [index];

		node.reloadData (data);
		node.window = this;
	}

	private void onMissionStartEvent()
	{
		// A newly started mission re-clears the tip flag while the window is open.
		educationData.missionGroup.hadTips = false;
		educationNode.updateRightButtonUI ();

		reloadData ();
	}

	private void onMissionUpdateEvent()
	{
		reloadData ();
	}

	private void reloadData()
	{
		_missionDatas = educationData.missionDataList;

		mainNode.adapterNode.mainNode.list.numItems = _missionDatas.Length;

		mainNode.adapterNode.mainNode.totalMissionNode.cellNode.reloadData (educationData.missionAllData);
	}

	private void updateTimeView(object param = null)
	{
		mainNode.adapterNode.mainNode.resetTimeNode.timeLabel.text = DateTimeFormatter.ClockHour.GetFormatString (educationData.missionGroup.remainTime);
	}

	public void gotoTabBtn()
	{
		CloseBtnEvent ();
		GameLib.NotificationCenter.NotificationCenter.Default.Post("Guide13CheckNotification");
	}

	public void gotoShop()
	{
		// The shop popup is queued before closing, so it is already pending when this window goes
		// away.
		SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.BuyShopNode);

		CloseBtnEvent ();
	}

	#endregion
}
