/*
 * Drives the button that spends gems to unlock another chef. reloadView recomputes two flags from
 * the main data, and reloadUIView picks a page from them, with comingsoon taking precedence over
 * passStage. Only when neither flag is set does the gem state choose between "notEnough" and
 * "normal" and the matching looping animation. Gem balance changes refresh just that gem state.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.Events;
using EducationUI;

namespace ChefUI
{
	public partial class ExtractButton : GButton
	{	
		private bool _needPassStage;
		
		private bool _comingsoon;
		
		private Spine.Unity.SkeletonAnimation _sa;
		
		
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			
			_sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_502",2,lockIconSa);
			_sa.wrapper.supportStencil = true;
			
			onClick.Add(touchableEvent);
			
			EducationNode.Instance.mainData.changeResourceEvent += onChangeResource;
		}
		
		
		public override void Dispose()
		{	
			EducationNode.Instance.mainData.changeResourceEvent -= onChangeResource;
			base.Dispose();
		}
		
		
		public void reloadView()
		{
			int chefCount = EducationNode.Instance.mainData.getUnlockingChefCount();
			// A count of zero unlocking chefs means a stage must be passed before another unlock
			// is offered.
			_needPassStage = (chefCount == 0);
			
			_comingsoon = EducationNode.Instance.mainData.checkUnlockAll();
			
			reloadUIView();
		}
		
		
		private void onChangeResource(int id)
		{
			if(id==(int)ResourceId.GEM)
			{
				reloadGemNode();
			}
		}
		
		
		private void reloadUIView()
		{
			if(_comingsoon)
			{
				status.selectedPage = "comingsoon";
				touchable = false;
			}
			else if(_needPassStage)
			{
				status.selectedPage = "passStage";
				touchable = false;
			}
			else
			{
				touchable = true;
				reloadGemNode();
			}
		}


		private void reloadGemNode()
		{
			int value = EducationNode.Instance.mainData.getUnlockChefCost();
			// The label is updated even when a flag is set; the early return below leaves only the
			// page and animation untouched.
			gemCountLabel.text = value.toMPString();
			if(_needPassStage || _comingsoon)
			{
				return;
			}
			bool hasEnoughGem = EducationNode.Instance.mainData.checkUnlockChef();
			if(hasEnoughGem==false)
			{
				status.selectedPage = "notEnough";
				if(_sa != null)
				{
					_sa.setAnimation("ui1",true);
				}
			}
			else
			{
				status.selectedPage = "normal";
				if(_sa != null)
				{
					_sa.setAnimation("ui2",true);
				}
			}
		}
		
		
		private void touchableEvent()
		{
			// Posted before the gem check, so the guide is notified on every click, whether or not
			// the player can afford it.
			GuideDataHandler.PostNotification("TouchChefExtractBtnNotification", null, null);
			bool hasEnoughGem = EducationNode.Instance.mainData.checkUnlockChef();
			if(hasEnoughGem==false)
			{
				EducationNode.Instance.shopProductEvent();
				return;
			}
			int cost = EducationNode.Instance.mainData.getUnlockChefCost();
			EducationNode.Instance.mainData.costGem(cost);
			EducationNode.Instance.mainData.unlockChef();

			// Recomputes both flags, since the unlock can change the unlocking count or leave
			// every chef unlocked.
			reloadView();
			
		}
	}
}
