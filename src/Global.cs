using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The app's root object. It lives on the GameObject "Global", which survives scene loads. It loads
/// the scenes, holds the guide layer and the flying-reward layer over every window, passes the app's
/// focus changes on through OnFocus, and remembers the shop's scroll position per restaurant.
/// </summary>
public class Global : MonoBehaviour
{
	private const string GuidePackage = "GuideUI";

	private static Global _instance;

	// A new boot (the tests boot more than once) starts without the old object.
	static Global()
	{
		Engine.onReset += () => { _instance = null; };
	}

	public static Global Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("Global");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<Global>();
			}
			return _instance;
		}
	}

	private GuideUI.GuideNodeLayer _guideLayer;
	private CommonUI.LocusAnimationNode _locusLayer;
	private readonly Dictionary<string, float> _shopWindowFoodPosYDic = new Dictionary<string, float>();

	public event OnApplicationFocusDelegate OnFocus;

	public GlobalSceneType sceneType;
	public GlobalControlType controlType = GlobalControlType.User;

	/// <summary>
	/// True: no guide starts from its triggers.
	/// </summary>
	public bool DontTriggerGuide;

	/// <summary>
	/// Set by the loading screen once the game's data, packages and SDKs are loaded.
	/// </summary>
	public bool gameLoaded;

	/// <summary>
	/// Each frame moves the running guide's current step on (GuideStep.UpdateStatus).
	/// </summary>
	void Update()
	{
		if (gameLoaded)
		{
			DataHandler<GuideDataHandler>.Instance.UpdateGuideStepStatus();
		}
	}

	/// <summary>
	/// Going to the background stamps each restaurant's offline start and keeps the game clock's
	/// offset; coming back counts the time away, before the listeners check the popups (the offline
	/// reward among them).
	/// </summary>
	void OnApplicationFocus(bool focus)
	{
		if (gameLoaded)
		{
			if (focus)
			{
				DataHandler<EventDataHandler>.Instance.updateOfflineDuration();
			}
			else
			{
				DataHandler<EventDataHandler>.Instance.updateLastOfflineTime();
				NTPManger.Instance.SaveOffset();
			}
		}
		if (OnFocus != null)
		{
			OnFocus(focus);
		}
	}

	#region Scenes

	public bool IsEduScene()
	{
		return sceneType == GlobalSceneType.SceneTypeEdu;
	}

	/// <summary>
	/// Loads the scene by its build index. The main scene sets sceneType again when it starts.
	/// </summary>
	public void LoadNewScene(SceneName scene)
	{
		sceneType = GlobalSceneType.None;
		SceneManager.LoadScene((int)scene);
	}

	/// <summary>
	/// Unloads what no scene uses any more; the callback runs on the next frame, when that is done.
	/// </summary>
	public void UnloadUnusedAssets(Action callback)
	{
		Resources.UnloadUnusedAssets();
		if (callback != null)
		{
			Timers.inst.CallLater(delegate (object param)
			{
				callback();
			});
		}
	}

	#endregion

	#region Guide layer

	public GuideUI.GuideNodeLayer GuideLayer
	{
		get { return _guideLayer; }
	}

	/// <summary>
	/// Makes the guide layer when there is none, and puts it over every window. A new layer starts
	/// hidden; the guide steps show it.
	/// </summary>
	public void CreateGuideLayerNode()
	{
		if (_guideLayer == null || _guideLayer.isDisposed)
		{
			CacheManager.AddPackage(GuidePackage, null);
			_guideLayer = (GuideUI.GuideNodeLayer)UIPackage.CreateObjectFromURL(GuideUI.GuideNodeLayer.URL);
			_guideLayer.PackageName = GuidePackage;
			_guideLayer.ResourceName = _guideLayer.packageItem != null ? _guideLayer.packageItem.name : null;
			_guideLayer.SetSize(GRoot.inst.width, GRoot.inst.height);
			_guideLayer.visible = false;
		}
		GRoot.inst.AddChild(_guideLayer);
		KeepLayersOnTop();
	}

	public void RemoveGuideLayerNode()
	{
		if (_guideLayer == null)
		{
			return;
		}
		GuideUI.GuideNodeLayer layer = _guideLayer;
		_guideLayer = null;
		layer.RemoveFromParent();
		layer.Dispose();
		CacheManager.RemovePackage(GuidePackage);
	}

	public void HiddenGuideLayerNode()
	{
		if (_guideLayer != null)
		{
			_guideLayer.visible = false;
		}
	}

	public bool HadGuideLayer()
	{
		return _guideLayer != null && !_guideLayer.isDisposed;
	}

	public void SetTouchStatus(GuideNodeLayerTouchStatus status)
	{
		if (_guideLayer != null)
		{
			_guideLayer.TouchStatus = status;
		}
	}

	/// <summary>
	/// Puts the flying-reward layer, then the guide layer, over everything on the stage.
	/// </summary>
	internal void KeepLayersOnTop()
	{
		GRoot root = GRoot.inst;
		if (_locusLayer != null && _locusLayer.parent == root)
		{
			root.SetChildIndex(_locusLayer, root.numChildren - 1);
		}
		if (_guideLayer != null && _guideLayer.parent == root)
		{
			root.SetChildIndex(_guideLayer, root.numChildren - 1);
		}
	}

	#endregion

	#region Locus animations

	/// <summary>
	/// Flies the object's icon from one stage point to another over every window.
	/// </summary>
	public CommonUI.ObjectLocusNode SetLocusAnimation(Vector2 startPos, Vector2 endPos, ObjectConfig objectData,
		bool pivotAsAnchor, bool random, float scale = 1, string locusName = null)
	{
		if (_locusLayer == null || _locusLayer.isDisposed)
		{
			_locusLayer = CommonUI.LocusAnimationNode.CreateInstance();
			_locusLayer.SetSize(GRoot.inst.width, GRoot.inst.height);
			_locusLayer.touchable = false;
		}
		if (_locusLayer.parent != GRoot.inst)
		{
			GRoot.inst.AddChild(_locusLayer);
		}
		KeepLayersOnTop();
		CommonUI.ObjectNode objectNode = _locusLayer.CreateObjectNode(startPos, objectData, pivotAsAnchor, scale);
		return _locusLayer.CreateObjectLocusNode(objectNode, startPos, endPos, random, locusName);
	}

	#endregion

	#region Shop scroll memory

	/// <summary>
	/// The shop list's scroll position, by restaurant key.
	/// </summary>
	public Dictionary<string, float> ShopWindowFoodPosYDic
	{
		get { return _shopWindowFoodPosYDic; }
	}

	public void UpdateShopPosY(string key, float posY)
	{
		_shopWindowFoodPosYDic[key] = posY;
	}

	#endregion

	/// <summary>
	/// Shows the player's id on the loading screen, when it is up.
	/// </summary>
	public void UpdateLoadingNodeView()
	{
		foreach (GObject child in GRoot.inst.GetChildren())
		{
			LoadingWindow window = child as LoadingWindow;
			LoadingUI.LoadingNode node = window != null ? window.contentPane as LoadingUI.LoadingNode : null;
			GameBaseUserData user = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData;
			if (node != null && node.adapterNode != null && user != null)
			{
				node.adapterNode.userIdLabel.text = user.userId;
			}
		}
	}
}
