/*
 * Full-screen modal loading overlay that closes itself once a particular scene has loaded. OnInit
 * builds the content pane, sized around the iPhone X insets when present, and subscribes to
 * Unity's static scene events. It also registers for LoadingCloseWindowNotification. OnSceneLoaded
 * records the name of the scene just loaded. The notification closes the window only when that
 * name equals _sceneName. Leaving the stage tells PopupManager to trigger its popup options.
 */
using FairyGUI;
using UnityEngine;

public class LoadingWindow : Window
{
	#region Properties

	public const string LoadingCloseWindowNotification = "LoadingCloseWindowNotification";

	public string PackageName { get; set; }
	public string ResourceName { get; set; }

	/// <summary>
	/// Not reassigned in this class, so only a load of EatingScene lets the notification close the
	/// window.
	/// </summary>
	private SceneName _sceneName = SceneName.EatingScene;
	private BaseUISource _uiSource;

	private bool _canClose;
	private string _closeName;
	private bool _isIPhoneX;

	private LoadingUI.LoadingNode _mainNode;

	#endregion

	#region Constructors

	public LoadingWindow()
	{
		_uiSource = new BaseUISource (true, "LoadingUI","CommonUI");
		AddUISource(_uiSource);

		PackageName = "LoadingUI";
		ResourceName = "LoadingNode";
	}

	#endregion

	#region Functions

	public override void Dispose()
	{
		// SceneManager events are static, so these handlers must be removed or the disposed window
		// would keep receiving scene callbacks.
		UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
		UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= OnSceneUnloaded;
		UnityEngine.SceneManagement.SceneManager.activeSceneChanged -= OnActiveSceneChanged;

		_uiSource.RemovePackage();
		this.onRemovedFromStage.Remove (OnRemovedFromStageEvent);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(LoadingCloseWindowNotification, this, null);
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		this.onRemovedFromStage.Add (OnRemovedFromStageEvent);

		// modalLayer is shared by all windows, so this alpha also applies to whatever modal
		// dimming shows next.
		GRoot.inst.modalLayer.alpha = 0.3f;
		this.modal = true;

		this.contentPane = UIPackage.CreateObject(PackageName, ResourceName).asCom;

		_isIPhoneX = Common.CheckIsIPhone10();

		if(_isIPhoneX)
		{
			// Shrinks the pane by both insets and shifts it down by the top one. For example, a
			// root 1136 high with insets 44 and 34 gives a pane 1058 high at y = 44.
			this.contentPane.SetSize(GRoot.inst.size.x, GRoot.inst.size.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
			this.xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
		}
		else
		{
			this.contentPane.size = GRoot.inst.size;
		}

		_mainNode = this.contentPane as LoadingUI.LoadingNode;

		UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
		UnityEngine.SceneManagement.SceneManager.sceneUnloaded += OnSceneUnloaded;
		UnityEngine.SceneManagement.SceneManager.activeSceneChanged += OnActiveSceneChanged;

		GameLib.NotificationCenter.NotificationCenter.Default.Register(LoadingCloseWindowNotification, this, delegate(GameLib.NotificationCenter.NotificationMessage a) {

			// A notification that arrives before any scene load, or after a different scene
			// loaded, is ignored and leaves the window open.
			if (_canClose && _closeName != null && _closeName == ObjectConvert.toString (_sceneName))
			{
				ClosePopupWindow ();
			}

		});
	}

	public void OnRemovedFromStageEvent()
	{
		SingletonData<PopupManager>.Instance.TriggerPopupOption (true);
	}

	private void ClosePopupWindow()
	{
		CloseAndDispose ();
	}

	private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
	{
		// The cast reads the build index directly as a SceneName value.
		SceneName buildIndex = (SceneName)scene.buildIndex;

		Debug.LogFormat("SceneLoaded buildIndex {0} mode {1}", buildIndex, mode);

		_canClose = true;

		_closeName = ObjectConvert.toString (buildIndex);
	}

	private void OnSceneUnloaded(UnityEngine.SceneManagement.Scene scene)
	{
		Debug.LogFormat("SceneUnloaded {0}", (SceneName)scene.buildIndex);
	}

	private void OnActiveSceneChanged(UnityEngine.SceneManagement.Scene previousScene, UnityEngine.SceneManagement.Scene scene)
	{
		SceneName buildIndex = (SceneName)scene.buildIndex;

		Debug.LogFormat("ActiveSceneChanged from {0} to {1}", (SceneName)previousScene.buildIndex, buildIndex);
	}

	protected override void DoShowAnimation()
	{
		OnShown();
	}

	protected override void DoHideAnimation()
	{
		CloseLoadingWindow();
	}

	private void CloseLoadingWindow()
	{
		Debug.Log ("CloseLoadingWindow");
		CloseAndDispose();
		// PopupManager is told after this window has been hidden and disposed.
		SingletonData<PopupManager>.Instance.CloseLoadingWindow();
	}

	private void CloseAndDispose()
	{
		root.HideWindowImmediately(this, true);
	}

	#endregion
}
