using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

/// <summary>
/// Keeps the popup windows that are on the stage as a stack (the last one is on top), and the popups
/// that wait for their turn. Waiting popups come one at a time, first queued first, and only while
/// no popup window is open, the loading window is gone and no guide runs. The manager also polls,
/// once a second, the guide triggers that nothing else checks.
/// </summary>
public class PopupManager : SingletonData<PopupManager>
{
	private const float GuidePollInterval = 1f;

	private readonly List<IPopupWindow> _windows = new List<IPopupWindow>();
	private readonly List<PopupNodeOption> _popupOptions = new List<PopupNodeOption>();
	private readonly List<AnimationOption> _aniOptions = new List<AnimationOption>();

	#region Gourmet offer (read by the Interstitial popup)

	public GourmetConfig NewGetGourmetConfig;
	public bool HasGetGourmetByAds;
	public bool GourmetFree;

	/// <summary>
	/// Rewards still to show, one InterstitialTurntable popup each.
	/// </summary>
	public List<ObjectKeyCount> InsertKeyCountList;

	/// <summary>
	/// EducationNode sets it when an event unlocks; nothing reads it.
	/// </summary>
	public int UnlcokEventId;

	#endregion

	protected override void OnInit()
	{
		Timers.inst.Add(GuidePollInterval, -1, PollGuideTriggers);
	}

	#region Window stack

	public void ShowWindow(IPopupWindow window)
	{
		Window win = window as Window;
		if (win == null)
		{
			return;
		}
		win.Show();
		Global.Instance.KeepLayersOnTop();
	}

	public IPopupWindow GetTopWindow()
	{
		return _windows.Count > 0 ? _windows[_windows.Count - 1] : null;
	}

	public IPopupWindow GetSecondWindow()
	{
		return _windows.Count > 1 ? _windows[_windows.Count - 2] : null;
	}

	/// <summary>
	/// The topmost open window whose main node is the named component.
	/// </summary>
	public IPopupWindow GetWindow(string resourceName)
	{
		for (int i = _windows.Count - 1; i >= 0; i--)
		{
			if (_windows[i].ResourceName == resourceName)
			{
				return _windows[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Closes every open window at once, except the given one.
	/// </summary>
	public void HideAllWindow(IPopupWindow except = null)
	{
		foreach (IPopupWindow window in _windows.ToArray())
		{
			if (window != except)
			{
				window.CloseAndDispose();
			}
		}
	}

	internal void AddWindow(IPopupWindow window)
	{
		_windows.Remove(window);
		_windows.Add(window);
	}

	internal void RemoveWindow(IPopupWindow window)
	{
		if (!_windows.Remove(window))
		{
			return;
		}
		IPopupWindow top = GetTopWindow();
		if (top != null)
		{
			top.ApplyBackgroundAlpha();
		}
	}

	/// <summary>
	/// A window has closed: the next waiting popup may come, on the next frame.
	/// </summary>
	internal void WindowClosed()
	{
		Timers.inst.CallLater(DeferredTrigger);
	}

	#endregion

	#region Popup queue

	/// <summary>
	/// Queues a popup (once: an option already waiting is not added again). It shows as soon as
	/// nothing holds it back, at the earliest on the next frame.
	/// </summary>
	public void AddPopupOption(PopupNodeOption option)
	{
		if (!_popupOptions.Contains(option))
		{
			_popupOptions.Add(option);
		}
		Timers.inst.CallLater(DeferredTrigger);
	}

	/// <summary>
	/// Shows the next waiting popup, unless a popup window is open, the loading window is up or a
	/// guide runs. Whatever holds it back triggers again when it ends.
	/// </summary>
	public void TriggerPopupOption(bool trigger)
	{
		if (!trigger)
		{
			return;
		}
		while (_popupOptions.Count > 0 && CanShowPopup())
		{
			PopupNodeOption option = _popupOptions[0];
			_popupOptions.RemoveAt(0);
			if (ShowPopupOption(option))
			{
				return;
			}
		}
	}

	/// <summary>
	/// Called by LoadingWindow when it hides through Hide. The loading window is off the stage by
	/// then, so the waiting popups may come.
	/// </summary>
	public void CloseLoadingWindow()
	{
		TriggerPopupOption(true);
	}

	private void DeferredTrigger(object param)
	{
		TriggerPopupOption(true);
	}

	private bool CanShowPopup()
	{
		if (_windows.Count > 0 || IsLoadingWindowUp())
		{
			return false;
		}
		return !DataHandler<GuideDataHandler>.Instance.IsGuiding;
	}

	private static bool IsLoadingWindowUp()
	{
		foreach (GObject child in GRoot.inst.GetChildren())
		{
			if (child is LoadingWindow)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Opens the window of the option. False when the option has nothing to show.
	/// </summary>
	private bool ShowPopupOption(PopupNodeOption option)
	{
		Debug.Log("PopupManager.ShowPopupOption " + option);
		switch (option)
		{
			case PopupNodeOption.OfflineRewardNode:
				ShowWindow(new OfflineRewardWindow());
				return true;
			case PopupNodeOption.RateShow:
				ShowWindow(new RateWindow());
				return true;
			case PopupNodeOption.Interstitial:
				if (NewGetGourmetConfig == null)
				{
					return false;
				}
				GourmetConfig gourmetConfig = NewGetGourmetConfig;
				bool byAds = HasGetGourmetByAds;
				InterstitialWindow interstitial = new InterstitialWindow(gourmetConfig, byAds, GourmetFree);
				if (gourmetConfig.type == GourmetConfig.Reward)
				{
					// The banner claims every gourmet reward but the gold-plate dishes, which come
					// onto the plates once it is gone.
					interstitial.onRemovedFromStage.Add(() => EducationUI.EducationNode.Instance.mainData.claimGourmetReward(gourmetConfig, byAds));
				}
				ShowWindow(interstitial);
				return true;
			case PopupNodeOption.InterstitialTurntable:
				if (InsertKeyCountList == null || InsertKeyCountList.Count == 0)
				{
					return false;
				}
				ShowWindow(new InterstitialWindow(InsertKeyCountList));
				return true;
			case PopupNodeOption.BuyShopNode:
				ShowWindow(new ShopWindow(ShopMenuType.Food));
				return true;
		}
		return false;
	}

	#endregion

	#region Animation queue

	public void AddAnimation(AnimationOption option)
	{
		if (!_aniOptions.Contains(option))
		{
			_aniOptions.Add(option);
		}
	}

	/// <summary>
	/// Plays the queued animations, first queued first.
	/// </summary>
	public void TriggerAniOption()
	{
		while (_aniOptions.Count > 0)
		{
			AnimationOption option = _aniOptions[0];
			_aniOptions.RemoveAt(0);
			if (option == AnimationOption.GuideUnlockSystem && EducationUI.EducationNode.Instance != null)
			{
				// The side buttons of the systems unlocked during the guide come out now.
				EducationUI.EducationNode.Instance.updateRightButtonUI();
			}
		}
	}

	#endregion

	#region Scene

	/// <summary>
	/// Runs the main scene again for the restaurant given ("main" or an event key), behind
	/// TransitionWindow.
	/// </summary>
	public void ReloadEducationScene(string sceneName)
	{
		SingletonData<SettingManager>.Instance.currentSceneName = sceneName;
		ShowWindow(new TransitionWindow(SceneName.EatingScene, TransitionType.Scene));
	}

	#endregion

	#region Guide polling

	/// <summary>
	/// MainSceneGuideTrigger, Guide10Trigger, Guide11Trigger and Guide12Trigger have no
	/// notification to wake them: their guides are checked here, while the main scene runs and
	/// nothing else holds the player.
	/// </summary>
	private void PollGuideTriggers(object param)
	{
		if (IsLoadingWindowUp() || EducationUI.EducationNode.Instance == null || !Global.Instance.IsEduScene())
		{
			return;
		}
		GuideDataHandler guides = DataHandler<GuideDataHandler>.Instance;
		if (guides.GuideDataList == null)
		{
			return;
		}
		foreach (GuideData guideData in guides.GuideDataList.ToArray)
		{
			if (guides.IsGuiding)
			{
				return;
			}
			if (guideData.ConditionList == null)
			{
				continue;
			}
			foreach (GuideTrigger trigger in guideData.ConditionList.ToArray)
			{
				if (trigger is MainSceneGuideTrigger || trigger is Guide10Trigger
					|| trigger is Guide11Trigger || trigger is Guide12Trigger)
				{
					trigger.CheckCanOperation();
					break;
				}
			}
		}
	}

	#endregion
}
