/*
 * Reveals a chef with a scripted intro. OnInit fills in the name, skill text and icon URL, but
 * keeps the icon hidden behind bg1 and makes both close controls untouchable. The
 * "changeIconEvent" hook inside showInAni swaps in the icon and bg2 and plays the effect animation
 * once, part way through the intro. OnShown turns closing back on. CloseBtnEvent then allows one
 * close, which plays showOutAni before CloseAndDispose.
 */
using DG.Tweening;
using FairyGUI;
using Spine.Unity;

public class ChefExtractWindow : PopupWindow<ChefUI.ChefExtractMainNode>
{
	private BaseUISource _uiSource;
	private ChefData _chefData;
	private SkeletonAnimation _sa;

	public ChefExtractWindow(ChefData chefData)
	{
		this._uiSource = new BaseUISource(true, new string[] {"ChefUI"}, null);
		AddUISource(this._uiSource);
		_chefData = chefData;
		PackageName = "ChefUI";
		ResourceName = "ChefExtractMainNode";
		windowAniType = WindowAniType.Normal;
	}

	public override void Dispose()
	{
		this._uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void NormalDoHideAnimation()
	{
		mainNode.adapterNode.mainNode.showOutAni.Play(CloseAndDispose);
	}

	protected override void NormalShowAnimation(TweenCallback callback)
	{
		// The completion callback is optional; a null callback is skipped rather than invoked.
		mainNode.adapterNode.mainNode.showInAni.Play(1, 0, ()=>{
				if (callback != null)
				{
					callback();
				}
			});
		DoShowAnimationTime = 2.33f;
	}

	protected override void OnShown()
	{
		base.OnShown();
		mainNode.adapterNode.closeButton.visible = true;
		mainNode.adapterNode.closeButton.touchable = true;
		mainNode.adapterNode.fullScreenCloseButton.touchable = true;
	}

	public override void CloseBtnEvent()
	{
		if (DataHandler<GuideDataHandler>.Instance.IsGuide11)
		{
			//引导期间不关闭
			return;
		}
		// Both controls are made touchable only in OnShown, so clicks during the intro animation
		// fall through here and are ignored.
		if (mainNode.adapterNode.closeButton.touchable == false || mainNode.adapterNode.fullScreenCloseButton.touchable == false)
		{
			return;
		}
		
		//否则一直失效关闭按钮
		mainNode.adapterNode.closeButton.visible = false;
		mainNode.adapterNode.fullScreenCloseButton.visible = false;
		base.CloseBtnEvent();
	}

	protected override void OnInit()
	{
		base.OnInit();
		mainNode.adapterNode.closeButton.visible = false;
		mainNode.adapterNode.closeButton.touchable = false;
		mainNode.adapterNode.fullScreenCloseButton.touchable = false;
			
			
		ChefUIData chefUIData = educationData.getChefUIData(_chefData);
		ChefUI.ChefExtractNode node = mainNode.adapterNode.mainNode;
		node.descLabel.text = chefUIData.getSkillDesc();
		node.nameLabel.text = chefUIData.name;
		node.iconNode.iconNode.url = chefUIData.FullUrl;
		node.iconNode.iconNode.visible = false;
		node.iconNode.bg1.visible = true;
		node.iconNode.bg2.visible = false;
		node.eftSaNode.visible = false;
		// Fires when the showInAni timeline reaches the label, which is the point where the hidden
		// icon is revealed.
		node.showInAni.SetHook("changeIconEvent", changeIconEvent);
		_sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_403",2f,node.eftSaNode);
	}

	private void changeIconEvent()
	{
		ChefUI.ChefExtractNode node = mainNode.adapterNode.mainNode;
		node.iconNode.iconNode.visible = true;
		node.iconNode.bg1.visible = false;
		node.iconNode.bg2.visible = true;
		node.eftSaNode.visible = true;
		if (_sa != null)
		{
			// Played once without looping; the guard covers the case where no skeleton animation
			// was created in OnInit.
			_sa.setAnimation("ui2", false, 0, 0f);
		}
	}
}
