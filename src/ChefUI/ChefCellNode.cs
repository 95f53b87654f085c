/*
 * Shows one chef as a list cell and lets the player upgrade it with gems or open its detail
 * window. reloadData stores the chef and its display data, and reloadView maps the chef's lock
 * status, level and gem affordability onto the controller pages of the cell, the button and the
 * icon. Gem changes on the shared main data re-run reloadView, so the affordability state follows
 * the balance.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.Events;
using EducationUI;

namespace ChefUI
{
	public partial class ChefCellNode : GComponent
	{
		private ChefData _chefData;
		private ChefUIData _chefUIData;
		
		
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			
			// Subscribed here and removed in Dispose, because the main data's event would
			// otherwise keep calling into a disposed cell.
			EducationNode.Instance.mainData.changeResourceEvent += onChangeResource;
			upgradeBtn.onClick.Add(upgradeEvent);
			iconNode.onClick.Add(chefInfoEvent);
		}
		
		
		public override void Dispose()
		{	
			EducationNode.Instance.mainData.changeResourceEvent -= onChangeResource;
			base.Dispose();
		}
		
		
		private void onChangeResource(int id)
		{
			// Only gem changes affect this cell; any other resource id is ignored.
			if(id==(int)ResourceId.GEM)
			{
				reloadView();
			}
		}
		
		
		public void reloadData(ChefData chefData)
		{
			_chefData = chefData;
			_chefUIData = EducationNode.Instance.mainData.getChefUIData(chefData);
			reloadView();
		}
		
		
		private void upgradeEvent()
		{
			if(_chefData == null)
			{
				return;
			}
			bool hasEnoughGem = EducationNode.Instance.mainData.checkUpgradeChef(_chefData);
			if(hasEnoughGem==false)
			{
				EducationNode.Instance.shopProductEvent();
				return;
			}
			// The cost is read before upgardeChef, so the player pays the price shown for the
			// current level, not the next one.
			int cost = _chefData.upgradeCost;
			EducationNode.Instance.mainData.costGem(cost);
			EducationNode.Instance.mainData.upgardeChef(_chefData);
			// Refreshes the skill text before reloadView reads it through getSkillDesc.
			_chefUIData.updateSkillDesc();
			reloadView();
		}
		
		
		private void reloadView()
		{
			if(_chefData == null || _chefUIData == null)
			{
				return;
			}
			upgradeBtn.gemCountLabel.text = _chefData.upgradeCost.toMPString();
			nameLabel.text = _chefUIData.name;
			descLabel.text = _chefUIData.getSkillDesc();
			iconNode.levelLaebl.text = string.Format(Common.LocalizedStringForKey("Lv.{0}"),_chefData.level);
			
			// Percentage of the configured maximum level; for example level 3 of 10 gives 3 / 10 *
			// 100 = 30.
			float value = ((float)_chefData.level)/((float)_chefData.Config.level)*100;
			levelBar.value = value;
			iconNode.iconNode.url = _chefUIData.FullUrl;
			iconNode.touchable = true;
			
			// The lock branch overwrites the name, description and bar value set above and
			// disables both touch targets.
			if(_chefData.status == ChefStatus.Lock)
			{
				status.selectedPage = "lock";
				upgradeBtn.status.selectedPage="lock";
				iconNode.status.selectedPage = "lock";
				levelBar.value = 0;
				nameLabel.text = "??????";
				descLabel.text = string.Format(Common.LocalizedStringForKey("pass stage [color=#FA7B5D]{0}[/color] to unlock"),_chefData.Config.stage);
				upgradeBtn.touchable = false;
				iconNode.touchable = false;
			}
			else if(_chefData.status ==ChefStatus.Unlocking)
			{
				status.selectedPage = "unlock";
				upgradeBtn.status.selectedPage="lock";
				iconNode.status.selectedPage = "unlock";
				levelBar.value = 0;
				// The icon keeps the touchable state set above, so the detail window can still
				// open while the chef is unlocking.
				upgradeBtn.touchable = false;
			}
			else if(_chefData.status ==ChefStatus.Unlock)
			{
				upgradeBtn.touchable = true;
				bool havegem = EducationNode.Instance.mainData.checkUpgradeChef(_chefData);
				upgradeBtn.status.selectedPage="normal";
				iconNode.status.selectedPage = "normal";
				if(_chefData.isMaxLevel)
				{
					status.selectedPage = "maxLevel";
					iconNode.status.selectedPage = "maxLevel";
					upgradeBtn.status.selectedPage = "maxLevel";
					upgradeBtn.touchable = false;
				}
				else if(havegem == false)
				{
					upgradeBtn.status.selectedPage = "notEnough";
					status.selectedPage = "notEnough";
				}
				else
				{
					upgradeBtn.status.selectedPage = "normal";
					status.selectedPage = "normal";
				}
			}
		}
		
		
		private void chefInfoEvent()
		{
			// Only the "lock" page blocks the window; the "unlock" page used for the Unlocking
			// status lets it open.
			if(status.selectedPage == "lock")
			{
				return;
			}
			ChefUpgradeWindow win = new ChefUpgradeWindow(_chefData);
			SingletonData<PopupManager>.Instance.ShowWindow(win);
		}
	}
}
