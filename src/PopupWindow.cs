using System.Reflection;
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

/// <summary>
/// Base of every popup. The subclass constructor adds its UI sources and names its package and main
/// node; OnInit builds the main node and wires its close buttons to CloseBtnEvent. Showing runs the
/// show animation and ends in OnShown; closing runs the hide animation and ends in CloseAndDispose,
/// or only hides the window when it is closed with dispose false.
/// PopupManager keeps the windows that are on the stage as its stack.
/// </summary>
public abstract class PopupWindow<T> : Window, IPopupWindow where T : GComponent
{
	private const float PopScale = 0.8f;
	private const float PopOverScale = 1.05f;

	protected T _mainNode;

	private bool _closing;
	private bool _disposeOnHide = true;
	private OnRemovedFromStageEvent _removedFromStageEvent;

	public PopupWindow()
	{
		// MergeFoodWindow sets nothing and relies on its NormalShowAnimation to enable its close button.
		windowAniType = WindowAniType.Normal;
		BackgroundAlpha = 0.8f;
		HasBackgroundAlphaChannel = true;
		HadPopupAni = true;
		ClosePopupTriggerGuide = true;

		onAddedToStage.Add(AddedToStageEvent);
		onRemovedFromStage.Add(RemovedFromStageEvent);
	}

	#region Properties

	public string PackageName { get; set; }

	/// <summary>
	/// The main node's component name. It also names the window for PopupManager.GetWindow and is
	/// the UserInfo of the PopupWindow* notifications.
	/// </summary>
	public string ResourceName { get; set; }

	public T mainNode
	{
		get { return _mainNode; }
	}

	public GComponent MainNode
	{
		get { return _mainNode; }
	}

	public EducationData educationData
	{
		get
		{
			EducationUI.EducationNode node = EducationUI.EducationNode.Instance;
			return node != null ? node.mainData : null;
		}
	}

	public EducationUI.EducationNode educationNode
	{
		get { return EducationUI.EducationNode.Instance; }
	}

	public WindowAniType windowAniType { get; set; }

	/// <summary>
	/// Alpha of the dimmed layer under the window.
	/// </summary>
	public float BackgroundAlpha { get; set; }

	/// <summary>
	/// False: the layer under the window is not dimmed at all.
	/// </summary>
	public bool HasBackgroundAlphaChannel { get; set; }

	/// <summary>
	/// False: the window shows without a show animation.
	/// </summary>
	public bool HadPopupAni { get; set; }

	public bool OnShowWindow { get; private set; }

	/// <summary>
	/// The windows set these; nothing here reads them.
	/// </summary>
	public float DoShowAnimationTime { set { } }
	public bool CanAppQuit { set { } }
	public bool ProhibitAppQuit { set { } }
	public bool CanShowTopResource { set { } }

	/// <summary>
	/// Closing posts PopupWindowOnHideNotification, which the guide triggers check.
	/// </summary>
	public bool ClosePopupTriggerGuide { get; set; }

	/// <summary>
	/// The main node is moved below the iPhone X top safe area.
	/// </summary>
	public bool NeedCheckIPhoneX { get; set; }

	#endregion

	#region Init

	protected override void OnInit()
	{
		modal = true;
		contentPane = UIPackage.CreateObject(PackageName, ResourceName).asCom;
		_mainNode = contentPane as T;

		if (NeedCheckIPhoneX && Common.CheckIsIPhone10())
		{
			contentPane.SetSize(GRoot.inst.size.x, GRoot.inst.size.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
			xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
		}
		else
		{
			contentPane.size = GRoot.inst.size;
		}
		SetSize(contentPane.width, contentPane.height);

		// The generated nodes keep their close buttons on the main node or on its adapterNode.
		AddCloseButtons(_mainNode);
		AddCloseButtons(FieldValue(_mainNode, "adapterNode") as GComponent);
	}

	private void AddCloseButtons(GComponent node)
	{
		if (node == null)
		{
			return;
		}
		foreach (string name in new string[] { "closeButton", "fullScreenCloseButton" })
		{
			GObject button = FieldValue(node, name) as GObject;
			if (button != null)
			{
				button.onClick.Add(CloseBtnEvent);
			}
		}
	}

	private static object FieldValue(object target, string name)
	{
		if (target == null)
		{
			return null;
		}
		FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
		return field != null ? field.GetValue(target) : null;
	}

	#endregion

	#region Show

	protected override void DoShowAnimation()
	{
		_closing = false;
		_disposeOnHide = true;
		touchable = true;
		ApplyBackgroundAlpha();
		if (!HadPopupAni)
		{
			OnShown();
			return;
		}
		ShowAnimation(ShowAnimationEnd);
	}

	private void ShowAnimationEnd()
	{
		if (isDisposed || _closing)
		{
			return;
		}
		OnShown();
	}

	/// <summary>
	/// Runs the animation of windowAniType, then the callback.
	/// </summary>
	protected virtual void ShowAnimation(TweenCallback callback)
	{
		if (windowAniType == WindowAniType.Normal)
		{
			NormalShowAnimation(callback);
		}
		else
		{
			MiddleShowAnimationHook();
			callback();
		}
	}

	/// <summary>
	/// The main node pops from 0.8 to 1.05 and settles at 1, a quarter of a second in all.
	/// MiddleShowAnimationHook runs at the peak.
	/// </summary>
	protected virtual void NormalShowAnimation(TweenCallback callback)
	{
		contentPane.SetPivot(0.5f, 0.5f);
		contentPane.scale = new Vector2(PopScale, PopScale);
		Sequence sequence = contentPane.CreateSequence();
		sequence.Append(contentPane.DoTweenScale(new Vector2(PopOverScale, PopOverScale), 0.15f));
		sequence.AppendCallback(MiddleShowAnimationHook);
		sequence.Append(contentPane.DoTweenScale(Vector2.one, 0.1f));
		sequence.AppendCallback(callback);
	}

	protected virtual void MiddleShowAnimationHook()
	{
	}

	protected override void OnShown()
	{
		OnShowWindow = true;
		// A window that sets its dimming in OnInit gets it now.
		if (SingletonData<PopupManager>.Instance.GetTopWindow() == this)
		{
			ApplyBackgroundAlpha();
		}
		NotificationCenter.Default.Post(GuideNotification.PopupWindowOnShowNotification, this, ResourceName);
	}

	public void ApplyBackgroundAlpha()
	{
		GRoot.inst.modalLayer.alpha = HasBackgroundAlphaChannel ? BackgroundAlpha : 0f;
	}

	#endregion

	#region Close

	/// <summary>
	/// The close buttons call this: the window closes with its hide animation.
	/// </summary>
	public virtual void CloseBtnEvent()
	{
		CloseWindowDoEvent(null);
	}

	/// <summary>
	/// Closes the window; the event runs once it has left the stage.
	/// </summary>
	public virtual void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
	{
		if (removedFromStageEvent != null)
		{
			_removedFromStageEvent += removedFromStageEvent;
		}
		ClosePopupWindow(false, true);
	}

	/// <summary>
	/// Posts PopupWindowWillHideNotification, then hides the window: at once, or through its hide
	/// animation. A second call while the window closes does nothing.
	/// </summary>
	public void ClosePopupWindow(bool immediately = false, bool dispose = true)
	{
		if (_closing || isDisposed)
		{
			return;
		}
		_closing = true;
		_disposeOnHide = dispose;
		// No more clicks reach the window while it goes.
		touchable = false;
		NotificationCenter.Default.Post(GuideNotification.PopupWindowWillHideNotification, this, ResourceName);

		if (!isShowing)
		{
			if (dispose)
			{
				Dispose();
			}
			return;
		}
		if (immediately)
		{
			EndHide();
			return;
		}
		Hide();
	}

	protected override void DoHideAnimation()
	{
		if (windowAniType == WindowAniType.Normal)
		{
			NormalDoHideAnimation();
		}
		else
		{
			EndHide();
		}
	}

	private void EndHide()
	{
		if (_disposeOnHide)
		{
			CloseAndDispose();
		}
		else if (!isDisposed && isShowing)
		{
			HideImmediately();
		}
	}

	/// <summary>
	/// The main node shrinks to 0.8 in 0.2 s, then the window goes.
	/// </summary>
	protected virtual void NormalDoHideAnimation()
	{
		contentPane.SetPivot(0.5f, 0.5f);
		Sequence sequence = contentPane.CreateSequence();
		sequence.Append(contentPane.DoTweenScale(new Vector2(PopScale, PopScale), 0.2f));
		sequence.AppendCallback(EndHide);
	}

	public void CloseAndDispose()
	{
		if (isDisposed)
		{
			return;
		}
		if (!_closing)
		{
			_closing = true;
			NotificationCenter.Default.Post(GuideNotification.PopupWindowWillHideNotification, this, ResourceName);
		}
		if (isShowing)
		{
			HideImmediately();
		}
		Dispose();
	}

	#endregion

	#region Stage

	private void AddedToStageEvent()
	{
		SingletonData<PopupManager>.Instance.AddWindow(this);
	}

	/// <summary>
	/// The window has left the stage: it leaves PopupManager's stack first, so that the hide
	/// notification finds the next window on top.
	/// </summary>
	private void RemovedFromStageEvent()
	{
		OnShowWindow = false;
		PopupManager manager = SingletonData<PopupManager>.Instance;
		manager.RemoveWindow(this);
		if (ClosePopupTriggerGuide)
		{
			NotificationCenter.Default.Post(GuideNotification.PopupWindowOnHideNotification, this, ResourceName);
		}
		if (_removedFromStageEvent != null)
		{
			OnRemovedFromStageEvent removedEvent = _removedFromStageEvent;
			_removedFromStageEvent = null;
			removedEvent();
		}
		manager.WindowClosed();
	}

	#endregion
}
