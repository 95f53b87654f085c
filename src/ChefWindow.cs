/*
 * Shows the chef list as a popup. Item 0 is an extract button and every later item is a chef cell
 * built from the education data's chef list. The window subscribes to the chef-unlock event in
 * OnInit and unsubscribes in Dispose. An unlock opens the extract window at once and, one second
 * later, resets the list count so the visible cells redraw.
 */
using UnityEngine;
using FairyGUI;
using ChefUI;
using DG.Tweening;

public class ChefWindow : PopupWindow<ChefMainNode> {

	private BaseUISource _uiSource;
	private ChefData[] _chefDataList;

	public ChefWindow () {
		_uiSource = new BaseUISource(true, "ChefUI");
		AddUISource(_uiSource);
		PackageName = "ChefUI";
		ResourceName = "ChefMainNode";
		windowAniType = WindowAniType.Normal;
	}

	public override void Dispose () {
		_uiSource.RemovePackage();
		EducationUI.EducationNode.Instance.mainData.unlockChefEvent -= onUnlockChefEvent;
		Timers.inst.Remove (TimerUpdateView);
		base.Dispose ();
	}

	public override void CloseBtnEvent ()
	{
		// While the IsGuide11 guide flag is set, the close request is ignored and base closing
		// never runs.
		if (DataHandler<GuideDataHandler>.Instance.IsGuide11) {
			return;
		}

		base.CloseBtnEvent ();
	}

	protected override void OnInit() {
		base.OnInit ();
		GList list = mainNode.adapterNode.mainNode.listNode.list;
		list.SetVirtual();
		list.itemProvider = this.itemProvider;
		list.itemRenderer = this.itemRenderer;

		this._chefDataList = educationData.chefDataList;

		// The extra item is the extract button at index 0, so chef i renders at index i+1. For
		// example, 3 chefs give 4 items.
		list.numItems = _chefDataList.Length + 1;

		EducationUI.EducationNode.Instance.mainData.unlockChefEvent += onUnlockChefEvent;
	}

	string itemProvider(int index)
	{
		if (index == 0) {
			return "ui://7waa2hchqqb0j";
		}
		return "ui://7waa2hchqqb0k";
	}

	void itemRenderer(int index, GObject obj)
	{
		if (index == 0) {
			ExtractButton extractBtnNode = obj as ExtractButton;
			extractBtnNode.reloadView ();
		} else {
			int ind = index-1;
			ChefCellNode cell = obj as ChefCellNode;
			cell.reloadData (_chefDataList [ind]);
		}
	}

	private void onUnlockChefEvent(ChefData chefData)
	{
		// This is a one-shot timer after 1 second. Dispose removes it in case the window closes
		// before it fires.
		Timers.inst.Add (1f, 1, TimerUpdateView);
		ChefExtractWindow wnd = new ChefExtractWindow (chefData);
		PopupManager.Instance.ShowWindow (wnd);
	}


	private void TimerUpdateView(object param = null)
	{
		GList list = mainNode.adapterNode.mainNode.listNode.list;
		list.numItems = _chefDataList.Length + 1;
	}

}
