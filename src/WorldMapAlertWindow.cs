/*
 * Popup that describes a world-map area: its localized name, the stage it requires, and a list of
 * gold or gem rewards taken from the area config. The healing flag chooses between the heal text,
 * which uses maxStage, and the unlock text, which uses minStage plus one.
 */
using UnityEngine;
using GameLib.Core;
using System.Collections.Generic;
using WorldMapUI;
using FairyGUI;
using DG.Tweening;
using EducationUI;
using CommonUI;

public class WorldMapAlertWindow : PopupWindow<WorldMapAlertMainNode>
{
	BaseUISource _uiSource;
	private AreaData 	_areaData;
	private List<ObjectKeyCount> _rewardList;
	private string _titleName;
	private bool _healing;


	public WorldMapAlertWindow(AreaData areaData, bool healing) : base()
	{
		_uiSource = new BaseUISource(true, "WorldMapUI");
		AddUISource(_uiSource);

		PackageName = "WorldMapUI";
		ResourceName = "WorldMapAlertMainNode";
		_areaData = areaData;
		_titleName = Common.LocalizedStringForKey(areaData.config.name);
		_healing = healing;
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();

		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		// The renderer and the reward list are set before numItems, because setting numItems makes
		// the list render its items.
		mainNode.mainNode.rewardList.itemRenderer = itemRender;
		_rewardList = _areaData.config.rewardList;
		mainNode.mainNode.rewardList.numItems = _rewardList.Count;
		mainNode.mainNode.titleLabel.text = _titleName;
		if (_healing) { 
			mainNode.mainNode.descLabel.text = string.Format(Common.LocalizedStringForKey("Reach stage{0} to heal this area."), _areaData.config.maxStage);
		}
		else { 
			// For example, a minStage of 10 gives a requirement of stage 11.
			mainNode.mainNode.descLabel.text = string.Format(Common.LocalizedStringForKey("Reach stage{0} to unlock this area."), _areaData.config.minStage + 1);
		}
	}

	private void itemRender(int index, GObject obj)
	{
		var cell = obj as WorldMapRewardCellNode;
		var objKey = _rewardList[index];
		var key = objKey.Key;
		var objConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(key);
		// Only resource entries keyed resourceGold or resourceGem are filled in; any other key
		// leaves the cell unchanged.
		if (objConfig.Type == "resource")
		{
			if (objKey.Key == "resourceGold")
			{
				cell.iconStatus.selectedPage = "gold";
				cell.countLabel.text = string.Format(Common.LocalizedStringForKey("+ {0}"), ObjectConvert.toMPString(objKey.Count));
			}
			else if (objKey.Key == "resourceGem")
			{
				cell.iconStatus.selectedPage = "gem";
				cell.countLabel.text = string.Format(Common.LocalizedStringForKey("+ {0}"), ObjectConvert.toMPString(objKey.Count));
			}
		}
	}
}
