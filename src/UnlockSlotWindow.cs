/*
 * Shows a popup that offers to unlock an extra slot with gems before the player reaches the given
 * stage. Clicking unlock buys the slot if the gem total covers the current price, and otherwise
 * opens the shop. The price colour follows gem changes through changeResourceEvent, which Dispose
 * unhooks.
 */
using UnityEngine;
using FairyGUI;
using CommonUI;
using EducationUI;

public class UnlockSlotWindow : PopupWindow<UnlockSlotMainNode>
{
	BaseUISource _uiSource;
	private int _level;

	public UnlockSlotWindow(int level) : base()
	{
		_uiSource = new BaseUISource(true, "EducationUI");
		AddUISource(_uiSource);

		PackageName = "EducationUI";
		ResourceName = "UnlockSlotMainNode";
		_level = level;
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();

		educationData.changeResourceEvent -= onChangeResource;
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		string title = Common.LocalizedStringForKey("Need more slots?");
		string msg = string.Format(Common.LocalizedStringForKey("Reach Stage.{0} to unlock a new slot."), _level);
		mainNode.adapterNode.mainNode.titleLabel.text = title;
		mainNode.adapterNode.mainNode.unlocklabel.text = msg;

		educationData.changeResourceEvent += onChangeResource;
		mainNode.adapterNode.mainNode.unlockBtn.onClick.Add(unlockEvent);
		mainNode.adapterNode.mainNode.unlockBtn.text = ObjectConvert.toMPString(educationData.currentBuyPlateGemCost);

		reloadGemNode();
	}

	private void unlockEvent()
	{
		// The price is read once, so the same value is checked and then charged after
		// buyPlateByGem.
		int cost = educationData.currentBuyPlateGemCost;
		bool isEnough = educationData.checkGemEnough(cost);
		if (isEnough)
		{
			educationData.buyPlateByGem();
			educationData.costGem(cost);
			educationNode.updatePlateView();
			CloseBtnEvent();
		}
		else
		{
			educationNode.shopProductEvent();
		}
	}

	private void onChangeResource(int id)
	{
		// Only gem changes affect the price colour.
		if (id == (int)ResourceId.GEM)
		{
			reloadGemNode();
		}
	}

	private void reloadGemNode()
	{
		int cost = educationData.currentBuyPlateGemCost;
		bool isEnough = educationData.checkGemEnough(cost);
		if (isEnough)
		{
			// Colour state 0 means the player can afford the price; 1 means they cannot.
			mainNode.adapterNode.mainNode.unlockBtn.countColorStatus.selectedIndex = 0;
		}
		else
		{
			mainNode.adapterNode.mainNode.unlockBtn.countColorStatus.selectedIndex = 1;
		}
	}
}
