/*
 * Popup with two tabs that share one list: the food tab shows event data and the awards tab shows
 * newspaper data. _type picks both the item resource and the renderer, so each reload sets _type
 * before it rebuilds the list, then scrolls toward an entry to claim. The constructor suspends the
 * education node's gem UI reloads and subscribes to resource changes. A change with id 2 sets
 * hasClaim, which makes closing or hiding play the gem animation before the collect UI is
 * refreshed.
 */
using UnityEngine;
using DG.Tweening;
using FairyGUI;
using CollectUI;

public class CollectWindow : PopupWindow<CollectMainNode>
{
	public const int Food = 0;
	public const int Awards = 1;

	private int _type;

	private BaseUISource _uiSource;
	private EventData[] _eventDatas;

	public bool hasClaim;

	private NewspaperData[] _newspaperDatas;

	private Vector2 _piggyBankBtnXY;

	/// <summary>
	/// These pixel sizes let moveFoodPosY estimate a scroll offset: one header per event plus rows
	/// of _rowCount items.
	/// </summary>
	private float _titleH = 170;
	private float _itemH = 246;
	private float _rowCount = 5;

	public CollectWindow(int type = Food)
	{
		_uiSource = new BaseUISource(true, "CollectUI", "CollectEffectUI");
		AddUISource(_uiSource);
		PackageName = "CollectUI";
		ResourceName = "CollectMainNode";
		windowAniType = WindowAniType.Normal;
		educationNode.StopReloadResourceGemUI = true;

		educationData.changeResourceEvent += onChangeResourceEvent;

		_type = type;
	}
	public override void Dispose()
	{
		educationData.changeResourceEvent -= onChangeResourceEvent;
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		_eventDatas = educationData.allEventDataList;
		_newspaperDatas = DataHandler<NewspaperDataHandler>.Instance.newspaperDataList;

		mainNode.adapterNode.mainNode.tabBtn1.text = Common.LocalizedStringForKey("COMMON");
		mainNode.adapterNode.mainNode.tabBtn1.selectedTitle = Common.LocalizedStringForKey("COMMON");

		mainNode.adapterNode.mainNode.tabBtn2.text = Common.LocalizedStringForKey("AWARDS");
		mainNode.adapterNode.mainNode.tabBtn2.selectedTitle = Common.LocalizedStringForKey("AWARDS");

		mainNode.adapterNode.mainNode.status.onChanged.Add (onChangeStatus);

		mainNode.adapterNode.mainNode.list.itemRenderer = this.itemRenderer;
		mainNode.adapterNode.mainNode.list.itemProvider = this.itemProvider;
		mainNode.adapterNode.mainNode.showType.selectedIndex = 0;

		// Setting index 1 raises the controller's onChanged, which reaches reloadAwardsList. Index
		// 0 may already be selected and then raises nothing, so the food list is loaded directly.
		if (_type == Food) {
			mainNode.adapterNode.mainNode.status.selectedIndex = 0;
			reloadFoodList ();
		} else {
			mainNode.adapterNode.mainNode.status.selectedIndex = 1;
		}
	}

	private void onChangeStatus ()
	{
		if (mainNode.adapterNode.mainNode.status.selectedIndex == 0) {
			reloadFoodList ();
		} else if (mainNode.adapterNode.mainNode.status.selectedIndex == 1) {
			reloadAwardsList ();
		}
	}

	private void reloadFoodList ()
	{
		_type = Food;
		// Dropping to zero first makes the next count create items through itemProvider for the
		// current _type. Otherwise objects of the other tab's kind could be kept.
		mainNode.adapterNode.mainNode.list.numItems = 0;
		mainNode.adapterNode.mainNode.list.numItems = _eventDatas.Length;
		mainNode.adapterNode.mainNode.list.scrollItemToViewOnClick = false;
		moveFoodPosY ();
	}

	private void reloadAwardsList ()
	{
		_type = Awards;
		mainNode.adapterNode.mainNode.list.numItems = 0;
		mainNode.adapterNode.mainNode.list.numItems = _newspaperDatas.Length;
		mainNode.adapterNode.mainNode.list.scrollItemToViewOnClick = true;
		moveAwardsPosY();
	}

	/// <summary>
	/// Centres the list on the food row to claim, or scrolls to the top when there is none.
	/// </summary>
	void moveFoodPosY ()
	{
		EventData eventData = educationData.getClaimFoodCollectRewardEventData();
		if (eventData == null) {
			mainNode.adapterNode.mainNode.list.scrollPane.posY = 0f;
			return;
		}
		int food = educationData.getClaimFoodCollectRewardFoodId(eventData);
		if (food == 0) {
			mainNode.adapterNode.mainNode.list.scrollPane.posY = 0f;
			return;
		}
		float posY = _titleH;
		// This assumes _eventDatas is in ascending id order, because it stops at the first id not
		// below the target. Example: one earlier event with MaxFoodId 12 gives 3 rows, so posY =
		// 170 + 170 + 3*246 = 1078. Food 7 then adds 2*246, giving 1570 minus half the list
		// height.
		foreach(EventData data in _eventDatas) {
			if (data.id >= eventData.id) {
				break;
			}
			int row = Mathf.CeilToInt((float)data.config.MaxFoodId / _rowCount);
			posY += (_titleH + (row * _itemH));
		}
		int foodPosRow = Mathf.CeilToInt((float)food / _rowCount);
		posY = posY + (foodPosRow * _itemH) - mainNode.adapterNode.mainNode.list.height / 2;

		mainNode.adapterNode.mainNode.list.scrollPane.posY = posY;
	}

	/// <summary>
	/// index ends as the last unlocked newspaper whose reward is unclaimed, or 0 if there is none.
	/// </summary>
	void moveAwardsPosY ()
	{
		int index = 0;
		for (int i = 0; i < _newspaperDatas.Length; i++) {
			NewspaperData data = _newspaperDatas[i];
			if (data.status != NewspaperStatus.Lock) {
				bool hasClaim = educationData.hasClaimCollectReward(data.collectKey);
				if (!hasClaim) {
					index = i;
				}
			}
		}
		// Steps one item further unless near the end. With 10 items, index 4 becomes 5, while
		// index 7 stays 7 because 9 < 9 fails.
		if (index != 0 && index + 2 < (_newspaperDatas.Length-1)) {
			index++;
		}
		mainNode.adapterNode.mainNode.list.ScrollToView(index);
	}
		
	protected override void MiddleShowAnimationHook() {
		base.MiddleShowAnimationHook();
		mainNode.adapterNode.mainNode.showAni.Play();
	}

	void itemRenderer(int index, GObject obj)
	{
		if (_type == Food) {
			CollectCommonNode arg = obj as CollectCommonNode;
			arg.reloadView(_eventDatas[index]);
		} else if (_type == Awards) {
			CollectAwardsCellNode arg = obj as CollectAwardsCellNode;
			arg.reloadView (_newspaperDatas [index], educationData);
		}
	}

	string itemProvider(int index)
	{
		if (_type == Food) {
			return "ui://ahxreagfpvl94";
		} else if (_type == Awards) {
			return "ui://ahxreagfdsuq9";
		}
		return string.Empty;
	}

	void onChangeResourceEvent(int id)
	{
		// Only resource id 2 marks a claim. Other ids are ignored.
		if (id == 2) {
			hasClaim = true;
		}
	}

	protected override void ShowAnimation(TweenCallback callback)
	{
		base.ShowAnimation(callback);
	}
	
	public override void CloseBtnEvent()
	{
		// Clears the flag set in the constructor so the education node resumes reloading its gem
		// UI.
		educationNode.StopReloadResourceGemUI = false;
		if (hasClaim) {
			educationNode.runGemAnimation ();
			TapticEngine.TriggerError ();
		}
		educationNode.updateCollectUI ();
		base.CloseBtnEvent();
	}

	protected override void OnHide()
	{
		// Runs the same restore, gem animation and collect UI refresh as CloseBtnEvent, here on
		// hide.
		educationNode.StopReloadResourceGemUI = false;
		if (hasClaim) {
			educationNode.runGemAnimation ();
			TapticEngine.TriggerError ();
		}
		educationNode.updateCollectUI ();
	}


}
