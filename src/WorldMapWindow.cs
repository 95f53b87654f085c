/*
 * Drives the world map popup. Buttons named areaBtn1 to areaBtn11 are collected in order and
 * paired by position with educationData.areaDatas. Tapping a completed, unclaimed area claims its
 * reward with a gem fly-in animation, and tapping an incomplete area opens a WorldMapAlertWindow.
 * Stage changes redraw the buttons and gem changes redraw the gem counter, until Dispose unhooks
 * both events.
 */
using FairyGUI;
using UnityEngine;
using System.Collections.Generic;
using CommonUI;
using GameLib.Core;
using EducationUI;
using System;
using WorldMapUI;

public class WorldMapWindow: PopupWindow<WorldMapMianNode>
{
	BaseUISource _uiSource;
	private List<WorldMapAreaBtn> _arrayBtn;	// 按钮列表
	private ResourceNode _gemNode;


	public WorldMapWindow() : base()
	{
		_uiSource = new BaseUISource(true, "WorldMapUI");
		AddUISource(_uiSource);

		PackageName = "WorldMapUI";
		ResourceName = "WorldMapMianNode";
		BackgroundAlpha = 0.0f;
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();

		educationData.changeResourceEvent -= onChangeResource;
		educationData.stageData.onStageDataChangeStageSuccessEvent -= onStageDataChangeStageSuccessEvent;
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();
		_arrayBtn = new List<WorldMapAreaBtn>();
		// Buttons missing from the layout are skipped, so _arrayBtn may hold fewer than 11
		// entries, and later areas then map to earlier buttons.
		for (int i = 1; i <= 11; ++i) {
			var btn = mainNode.adapterNode.GetChild("areaBtn" + i) as WorldMapAreaBtn;
			if (btn != null) {
				_arrayBtn.Add(btn);
				btn.onClick.Add(touchEvent);
			}
		}

		_gemNode = mainNode.adapterNode.gemNode as ResourceNode;
		reloadView();
		reloadGemNode();

		educationData.stageData.onStageDataChangeStageSuccessEvent += onStageDataChangeStageSuccessEvent;
		educationData.changeResourceEvent += onChangeResource;
		_gemNode.addBtn.onClick.Add(shopProductEvent);
	}

	private void shopProductEvent()
	{
		if (educationNode == null) return;
		educationNode.shopProductEvent();
	}

	private void onStageDataChangeStageSuccessEvent(int nextStage)
	{
		reloadView();
	}

	private void onChangeResource(int id)
	{
		if (id == (int)ResourceId.GEM)
		{
			reloadGemNode();
		}
	}

	private void reloadGemNode() 
	{
		// 刷新钻石
		_gemNode.countLabel.text = ObjectConvert.toMPString(educationData.getTotalGem);
	}

	private void startGemLabelAnimation(WorldMapAreaBtn btn)
	{
		var num = 5;
		var gemObjectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resourceGem");
		var pos = mainNode.adapterNode.gemNode;		// gem位置
		var to = mainNode.adapterNode.gemNode.parent.TransformPoint(
			pos.xy + pos.size * 0.5f, mainNode);
		var from1 = btn.gemNode.gemIcon.parent.TransformPoint( btn.gemNode.gemIcon.xy,
			mainNode);
		var minX = from1.x;
		var maxX = from1.x;
		var minY = from1.y;
		var maxY = from1.y;
		for (int i = 0; i < num; ++i) {
			var _from = new Vector2(FloatConvert.toCCRandom01(maxX - minX) + minX,
				FloatConvert.toCCRandom01(maxY - minY) + minY);
			var objLocus = Global.Instance.SetLocusAnimation(_from, to, gemObjectConfig, true, false, 1, "locus2");
			objLocus.setChangeObjectLocusAniEndEvent(() => {
				TapticEngine.TriggerError();
			});
		}
	}


	private void reloadView()
	{
		int index = 0;
		// Areas beyond the number of buttons found are ignored.
		foreach (var areaData in educationData.areaDatas)
		{
			if (index < _arrayBtn.Count)
			{
				var btn = _arrayBtn[index];
				btn.reloadView(areaData, educationData);
			}
			index++;
		}
	}

	private void touchEvent(EventContext context)
	{
		// 新手引导发送通知
		GuideDataHandler.PostNotification("WorldMapGetGemNotification");
		WorldMapAreaBtn btn = context.sender as WorldMapAreaBtn;
		if(btn == null){
			return;
		}
		var areaData = btn.areaData;
		if (areaData == null)
			return;

		// For a completed area with an unclaimed reward, the animation starts before the claim,
		// and then the buttons and the boss node's world map button are refreshed.
		if (areaData.complete && !areaData.claimReward)
		{
			startGemLabelAnimation(btn);
			educationData.claimAreaReward(areaData);
			reloadView();
			educationNode.bossNode.worldMapBtn.UpdateView();
		}
		else if (!areaData.complete && educationData.currentAreaData.id == areaData.id)
		{
			WorldMapAlertWindow win = new WorldMapAlertWindow(areaData, true);
			PopupManager.Instance.ShowWindow(win);
		}
		else if (!areaData.complete && educationData.currentAreaData.id != areaData.id)
		{
			WorldMapAlertWindow win = new WorldMapAlertWindow(areaData, false);
			PopupManager.Instance.ShowWindow(win);
		}
	}

	//重写关闭
	public override void CloseBtnEvent()
	{
		// Closing is ignored while the close button is not touchable.
		if(!mainNode.adapterNode.closeButton.touchable) return;
		base.CloseBtnEvent();
	}
}
