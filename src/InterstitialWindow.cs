/*
 * Shows a one-shot reward popup, either for a gourmet config (gold plate, gold multiplier, auto
 * attack, produce) or for the head of a queued list of merge items. OnInit picks the content page
 * and fills its labels, then the show animation runs with three hooks. "outEvent" flies an icon
 * toward the education screen, and "endHook" fades the modal layer. When the animation ends,
 * CloseBtnEvent leads to DoHideAnimation. That step claims the reward, hands any remaining queued
 * items back to PopupManager, and closes the window.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class InterstitialWindow : PopupWindow<InterstitialUI.InterstitialMainNode>
{
	#region Properties

	private BaseUISource _uiSource;

	/// <summary>
	/// Set only from config.type in the config constructor; an unmatched type string leaves it at
	/// the enum's default value.
	/// </summary>
	private InterstitialType _UIType;
	private GourmetConfig _config;
	private InterstitialUI.InterstitialNode _contentNode;
	private bool _byAds;

	//MergeInsert
	private List<ObjectKeyCount> _insertKeyCountList;
	/// <summary>
	/// True only through the list constructor; it routes OnInit to insertReloadView and
	/// DoHideAnimation to the queue branch.
	/// </summary>
	private bool _isInsert;

	private bool _isFree;

	#endregion

	#region Constructors

	/// <summary>
	/// Both config.type and the resulting _UIType are read later: OnInit chooses a page from the
	/// string, and reloadView then chooses one from the enum.
	/// </summary>
	public InterstitialWindow(GourmetConfig config, bool byAds, bool isFree)
	{
		ReloadUI();
		_config = config;

		if (config.type == "reward")
		{
			_UIType = InterstitialType.GoldPlate;
		}
		else if (config.type == "multipleGold")
		{
			_UIType = InterstitialType.Money;
		}
		else if (config.type == "gold")
		{
			_UIType = InterstitialType.Gold;
		}
		else if (config.type == "autoAttack")
		{
			_UIType = InterstitialType.AutoAttack;
		}
		else if (config.type == "produce")
		{
			_UIType = InterstitialType.Produce;
		}

		_byAds = byAds;
		_isFree = isFree;
	}

	/// <summary>
	/// No config is stored here, so reloadView lands on the "prop" page and OutEvent does nothing.
	/// </summary>
	public InterstitialWindow(InterstitialType type)
	{
		ReloadUI();
		_UIType = type;
	}

	public InterstitialWindow(List<ObjectKeyCount> insertKeyCountList)
	{
		ReloadUI();
		_isInsert = true;
		_insertKeyCountList = insertKeyCountList;
	}

	/// <summary>
	/// Shared by every constructor: it registers the InterstitialUI package and names the component
	/// to build. It also blocks app quit while the popup is up.
	/// </summary>
	private void ReloadUI()
	{
		_uiSource = new BaseUISource (true, "InterstitialUI");
		AddUISource(_uiSource);

		PackageName = "InterstitialUI";
		ResourceName = "InterstitialMainNode";

		CanAppQuit = false;
		ProhibitAppQuit = true;
	}

	#endregion

	#region Functions

	public override void Dispose()
	{
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void DoShowAnimation()
	{
		var fullscreenGlass = GRoot.inst.modalLayer;
		FairyGUIAction.stopAllActions(fullscreenGlass, false);

		// CloseBtnEvent is the completion callback, so the popup dismisses itself once the show
		// animation finishes.
		mainNode.adapterNode.mainNode.showAni.Play(CloseBtnEvent);
	}

	protected override void DoHideAnimation()
	{
		// Non-insert rewards other than GoldPlate are claimed here, on hide, with the stored ads
		// flag. A GoldPlate reward is not claimed by this window.
		if(_UIType!=InterstitialType.GoldPlate && _isInsert==false)
		{
			SingletonData<PopupManager>.Instance.NewGetGourmetConfig = _config;
			EducationUI.EducationNode.Instance.mainData.claimGourmetReward(_config, _byAds);
		}
		else if(_isInsert==true && _insertKeyCountList!=null && _insertKeyCountList.Count>0)
		{
			// Consumes the queue head: for a list of 3, the first item is claimed and the 2 left
			// are handed to PopupManager, which schedules another InterstitialTurntable popup for
			// them.
			ObjectKeyCount kv = _insertKeyCountList[0];
			educationData.claimReward(kv);
			_insertKeyCountList.RemoveAt(0);

			if(_insertKeyCountList.Count>0)
			{
				SingletonData<PopupManager>.Instance.InsertKeyCountList = _insertKeyCountList;
				SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.InterstitialTurntable);
			}
		}

		CloseAndDispose();
	}

	/// <summary>
	/// Runs at the "standby" label of showAni, so the window counts as shown partway through the
	/// animation.
	/// </summary>
	void StandbyHook()
	{
		OnShown();
	}

	void EndHook()
	{
		// The modal layer fades out over 0.5/3 ≈ 0.167 s only when no second window is open, so a
		// popup still behind keeps its dimming.
		var window = SingletonData<PopupManager>.Instance.GetSecondWindow();
		if (window == null)
		{
			GRoot.inst.modalLayer.TweenFade(0.0f, 0.5f / 3.0f);
		}
	}


	/// <summary>
	/// For multipleGold and autoAttack rewards, a root-level copy of the panel icon is spawned at
	/// the same screen point, and the original is hidden. The copy then scales and moves over
	/// 0.7/1.5 ≈ 0.467 s onto the matching icon on the education screen and is removed when done.
	/// Other types and insert windows fly nothing.
	/// </summary>
	void OutEvent()
	{
		if(_config != null)
		{
			if (_config.type == "multipleGold")
			{
				Vector2 startPos = _contentNode.moneyNode.TransformPoint(_contentNode.moneyNode.iconNode.xy, GRoot.inst);

				var iconNode = InterstitialUI.MoneyIconNode.CreateInstance();
				GRoot.inst.AddChild(iconNode);
				iconNode.xy = startPos;

				_contentNode.moneyNode.iconNode.visible = false;

				GObject icon = educationNode.tableNode.plantDamageInfoNode.iconNode;

				// Scales the copy to the target's width: a 40-wide target and an 80-wide copy give
				// 0.5 on both axes.
				float ratio = icon.actualWidth / iconNode.actualWidth;

				// Both points are converted into GRoot space because the copy is parented to
				// GRoot.
				Vector2 endPos = icon.parent.TransformPoint(icon.xy, GRoot.inst);


				iconNode.TweenScale(new Vector2 (ratio, ratio), 0.7f / 1.5f).SetEase(EaseType.SineInOut);
				iconNode.TweenMove(endPos, 0.7f / 1.5f).SetEase(EaseType.SineInOut)
					.OnComplete(delegate (GTweener tweener) 
					{
						GRoot.inst.RemoveChild(iconNode, true);
					});
			}
			else if (_config.type == "autoAttack")
			{
				Vector2 startPos = _contentNode.autoAttackNode.TransformPoint(_contentNode.autoAttackNode.iconNode.xy, GRoot.inst);

				var iconNode = InterstitialUI.AutoAttackIconNode.CreateInstance();
				GRoot.inst.AddChild(iconNode);
				iconNode.xy = startPos;

				_contentNode.autoAttackNode.iconNode.visible = false;

				GObject icon = educationNode.tableNode.tapBtn.iconNode.bar.autoTapIcon;

				float ratio = icon.actualWidth / iconNode.actualWidth;

				Vector2 endPos = icon.parent.TransformPoint(icon.xy, GRoot.inst);

				iconNode.TweenScale(new Vector2 (ratio, ratio), 0.7f / 1.5f).SetEase(EaseType.SineInOut);
				iconNode.TweenMove(endPos, 0.7f / 1.5f).SetEase(EaseType.SineInOut)
					.OnComplete(delegate (GTweener tweener) 
					{
						GRoot.inst.RemoveChild(iconNode, true);
					});
			}
		}
	}

	protected override void OnInit()
	{
		base.OnInit();

		_contentNode = mainNode.adapterNode.mainNode;

		// Set before the hooks are registered, ahead of any showAni playback.
		_contentNode.aniStatus.selectedIndex = 1;

		_contentNode.showAni.invalidateBatchingEveryFrame = true;
		_contentNode.showAni.SetHook("standby", StandbyHook);
		_contentNode.showAni.SetHook("outEvent", OutEvent);
		_contentNode.showAni.SetHook("endHook", EndHook);

		// reloadView or insertReloadView runs after this and may overwrite the page picked here.
		if(_config != null)
		{
			if (_config.type == "reward")
			{
				_contentNode.status.selectedPage = "goldPlate";
			}
			else if (_config.type == "multipleGold")
			{
				_contentNode.status.selectedPage = "money";
			}
			else if (_config.type == "gold")
			{
				_contentNode.status.selectedPage = "money";
			}
			else if (_config.type == "autoAttack")
			{
				_contentNode.status.selectedPage = "autoAttack";
			}
			else if (_config.type == "produce")
			{
				_contentNode.status.selectedPage = "produce";
			}
		}

		if(_isInsert == true)
		{
			insertReloadView();
		}
		else
		{
			reloadView();
		}
	}

	/// <summary>
	/// Shows only the first queued entry. An object type other than food, multipleSpeed or
	/// multipleGold leaves the page as it was.
	/// </summary>
	private void insertReloadView()
	{
		if(_insertKeyCountList==null || _insertKeyCountList.Count==0)
		{
			return;
		}

		ObjectKeyCount insertKeyCount = _insertKeyCountList [0];

		ObjectConfig objConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig (insertKeyCount.Key);
		if(objConfig.Type == "food")
		{
			_contentNode.status.selectedPage = "goldPlate";
			_contentNode.goldPlateNode.countLabel.text = string.Format (Common.LocalizedStringForKey ("x{0}", true),insertKeyCount.Count);
		}
		else if(objConfig.Type == "multipleSpeed")
		{
			_contentNode.status.selectedPage = "prop";
		}
		else if(objConfig.Type == "multipleGold")
		{
			_contentNode.status.selectedPage = "money";
			// objConfig.Fid fills the multiplier slot and the entry's Count fills the seconds
			// slot.
			_contentNode.moneyNode.titleLabel.text = string.Format (Common.LocalizedStringForKey ("x{0} for {1} second!!!", true),objConfig.Fid,insertKeyCount.Count);
		}

	}

	private void reloadView()
	{
		// A free grant reads the free values; otherwise _byAds picks the ads or no-ads values. The
		// (int) casts drop any fraction, so 2.5 prints as 2.
		if(_UIType == InterstitialType.GoldPlate && _config!=null)
		{
			_contentNode.status.selectedPage = "goldPlate";

			double number = EducationUI.EducationNode.Instance.mainData.claimGourmetRewardFoodCount (_config, _byAds, _isFree);

			_contentNode.goldPlateNode.countLabel.text = string.Format (Common.LocalizedStringForKey ("x{0}", true),number);
		}
		else if(_UIType == InterstitialType.Money && _config!=null)
		{
			_contentNode.status.selectedPage = "money";

			if(_isFree)
			{
				var freeMultiple = _config.multipleGold.freeMultiple;
				var freeDuration = _config.multipleGold.freeDuration;

				_contentNode.moneyNode.titleLabel.text = string.Format (Common.LocalizedStringForKey ("x{0} for {1} second!!!", true),(int)freeMultiple,(int)freeDuration);
			}
			else
			{
				var multiple = _byAds ? _config.multipleGold.adsMultiple : _config.multipleGold.noAdsMultiple;
				var duration = _byAds ? _config.multipleGold.adsDuration : _config.multipleGold.noAdsDuration;

				_contentNode.moneyNode.titleLabel.text = string.Format (Common.LocalizedStringForKey ("x{0} for {1} second!!!", true),(int)multiple,(int)duration);
			}
		}
		else if(_UIType == InterstitialType.AutoAttack && _config!=null)
		{
			_contentNode.status.selectedPage = "autoAttack";

			var duration = _byAds ? _config.autoAttack.adsDuration : _config.autoAttack.noAdsDuration;

			_contentNode.autoAttackNode.titleLabel.text = string.Format (Common.LocalizedStringForKey ("Auto for {0} second!!!", true), (int)duration);
		}
		else if(_UIType == InterstitialType.Produce && _config!=null)
		{
			_contentNode.status.selectedPage = "produce";

			var number = _byAds ? _config.produce.adsCount : _config.produce.noAdsCount;

			_contentNode.speedUpNode.countLabel.text = string.Format (Common.LocalizedStringForKey ("x{0}", true),number);
		}
		else
		{
			_contentNode.status.selectedPage = "prop";
		}
	}

	#endregion
}
