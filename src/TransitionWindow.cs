/*
 * Full-screen cover for scene or window switches. Once it is shown, other windows are hidden. A
 * Scene transition loads LoadingScene first; that load unloads unused assets and then loads the
 * target scene, and loading the target sets _canClose. A Window transition unloads assets and
 * becomes closable directly. checkCloseWindow runs from TransitionCloseWindowNotification or
 * loadNewSceneWindow and closes the cover after a 0.25 s delay, but only once _canClose is set.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

/// <summary>
/// Plain int constants compared against _type; any value other than Scene takes the window path.
/// </summary>
public class TransitionType
{
	public const int Scene = 0;
	public const int Window = 1;
}

public class TransitionWindow : PopupWindow<TransitionUI.TransitionNode>
{
	#region Properties

	public const string TransitionCloseWindowNotification = "TransitionCloseWindowNotification";

	private SceneName _sceneName = SceneName.BlackScene;
	private int _type = TransitionType.Scene;
	private bool _canClose;
	private BaseUISource _uiSource;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="TransitionWindow"/> class.
	/// </summary>
	public TransitionWindow(SceneName sceneName = SceneName.BlackScene, int type = TransitionType.Scene)
	{
		_sceneName = sceneName;
		_type = type;

		_uiSource = new BaseUISource (true, "TransitionUI");
		Debug.Log ("Profile TransitionWindow Construct " + UnityEngine.Time.realtimeSinceStartup);
		AddUISource(_uiSource);
		Debug.Log ("Profile TransitionWindow AddUISource " + UnityEngine.Time.realtimeSinceStartup);
		ClosePopupTriggerGuide = false;

		PackageName = "TransitionUI";
		ResourceName = "TransitionNode";
		NeedCheckIPhoneX = true;
	}

	#endregion

	#region Functions

	public override void Dispose()
	{
		UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
		UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= OnSceneUnloaded;
		UnityEngine.SceneManagement.SceneManager.activeSceneChanged -= OnActiveSceneChanged;

		_uiSource.RemovePackage();
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(TransitionCloseWindowNotification, this, null);
		base.Dispose();
	}

	protected override void OnInit()
	{
		Debug.Log ("Profile TransitionWindow OnInit " + UnityEngine.Time.realtimeSinceStartup);
		base.OnInit();
		ProhibitAppQuit = false;
		CanAppQuit = false;

		Debug.Log ("Profile TransitionWindow base OnInit " + UnityEngine.Time.realtimeSinceStartup);

		this.HasBackgroundAlphaChannel = false;
		// Cleared here so a close notification cannot dismiss the cover before loading has
		// progressed.
		_canClose = false;

		UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
		UnityEngine.SceneManagement.SceneManager.sceneUnloaded += OnSceneUnloaded;
		UnityEngine.SceneManagement.SceneManager.activeSceneChanged += OnActiveSceneChanged;

		// The notification may arrive early; checkCloseWindow ignores it until _canClose is true.
		GameLib.NotificationCenter.NotificationCenter.Default.Register(TransitionCloseWindowNotification, this, delegate(GameLib.NotificationCenter.NotificationMessage a) {
			checkCloseWindow ();
		});
	}


	protected override void OnShown()
	{
		base.OnShown();

		// Both branches call loadTransition, so the scene name does not change what happens here.
		if (_sceneName == SceneName.BlackScene)
		{
			loadTransition();
		}
		else
		{
			loadTransition();
		}
	}

	protected override void DoShowAnimation()
	{
		// Starts the background at 0.8 and fades it to full opacity in 0.1 s. Only then does
		// OnShown run, so loading begins under a fully opaque cover.
		_mainNode.bg.alpha = 0.8f;

		var sequence = this.CreateSequence ();
		sequence.Append (_mainNode.bg.DoTweenFade (1f, 0.1f)).AppendCallback (delegate() {
			OnShown();
		});
	}

	protected override void DoHideAnimation()
	{
		_mainNode.bg.alpha = 1.0f;

		var sequence = this.CreateSequence();
		sequence.Append(_mainNode.bg.DoTweenFade(1f, 0.1f)).AppendCallback(delegate() {
			CloseAndDispose();
		});
	}

	private void closePopupWindow()
	{
		ClosePopupWindow(false, true);
	}

	#region Scene Loaded & Close

	private void OnSceneUnloaded(UnityEngine.SceneManagement.Scene scene)
	{

		Debug.Log ("Profile TransitionWindow OnSceneUnloaded " + UnityEngine.Time.realtimeSinceStartup);
		Debug.LogFormat("SceneUnloaded {0}", (SceneName)scene.buildIndex);
	}

	private void OnActiveSceneChanged(UnityEngine.SceneManagement.Scene previousScene, UnityEngine.SceneManagement.Scene scene)
	{
		Debug.Log ("Profile TransitionWindow OnActiveSceneChanged " + UnityEngine.Time.realtimeSinceStartup);
		SceneName buildIndex = (SceneName)scene.buildIndex;

		Debug.LogFormat("ActiveSceneChanged from {0} to {1}", (SceneName)previousScene.buildIndex, buildIndex);
	}

	private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
	{
		SceneName buildIndex = (SceneName)scene.buildIndex;

		Debug.Log ("Profile TransitionWindow OnSceneLoaded " + UnityEngine.Time.realtimeSinceStartup);
		Debug.LogFormat("SceneLoaded buildIndex {0} mode {1}", buildIndex, mode);

		// The intermediate loading scene does not make the cover closable; it starts the load of
		// the real target scene once unused assets are freed.
		if (buildIndex == SceneName.LoadingScene) {

			Global.Instance.UnloadUnusedAssets (delegate() {

				Global.Instance.LoadNewScene (_sceneName);

			});
		}
		else {

			// Any other loaded scene is taken as the target, and a later close notification can
			// now dismiss the cover.
			_canClose = true;
		}
	}

	private void loadTransition()
	{
		// Passes itself so the cover stays visible while everything else is hidden.
		SingletonData<PopupManager>.Instance.HideAllWindow(this);

		if (_type == TransitionType.Scene)
		{
			Global.Instance.LoadNewScene(SceneName.LoadingScene);
		}
		else
		{
			Global.Instance.UnloadUnusedAssets(delegate() {
				loadNewSceneWindow(); 
			 });
		}
	}

	private void loadNewSceneWindow()
	{
		// Window transitions do not wait for a scene load, so the cover becomes closable and a
		// close check runs right away.
		_canClose = true;

		if (_sceneName == SceneName.EatingScene)
		{
			GameSoundManager.playMusic("EducationBGM", 1.0f, 0.0f);
		}

		checkCloseWindow ();
	}

	private void checkCloseWindow()
	{
		if (_canClose)
		{
			if (_sceneName == SceneName.BlackScene)
			{
				var sequence = this.CreateSequence ();
				// Waits 0.5/2 = 0.25 s before closing.
				sequence.AppendInterval (0.5f / 2.0f);
				sequence.OnComplete (delegate() {
					closePopupWindow();
				});
			}
			else
			{
				var sequence = this.CreateSequence ();
				sequence.AppendInterval (0.5f / 2.0f);
				sequence.OnComplete (closePopupWindow);
			}
		}
	}

	#endregion

	#endregion
}
