/*
 * Sets up and tears down the scene built from the EducationUI package. Awake reloads scene
 * settings, spawns the TrashMan object, creates a hidden guide layer, adds the UI packages, builds
 * the panel and starts EducationNode. Start closes the loading and transition windows and starts
 * the music. OnDestroy undoes the setup, and eduPanel is a static handle that is set from Awake
 * until OnDestroy.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameLib.NotificationCenter;
using UnityEngine;
using FairyGUI;

public class EducationController : MonoBehaviour
{
	public static UIPanel eduPanel;
	
	public const string ResourceName = "EducationAdapterNode";
	private const string PackName = "Education{0}UI";
	private List<string> _addPackageList = new List<string>();

	void Awake ()
	{
		Common.PropertyTestLog("Profile EducationController Awake ");
		SettingManager.Instance.ReloadCurrentSceneData ();
		awakeTrashMan ();

		Global.Instance.CreateGuideLayerNode ();
		Global.Instance.GuideLayer.visible = false;
		
		Common.PropertyTestLog("Profile EducationController ReloadLevel ");

		_addPackageList.Add ("EducationUI");
		_addPackageList.Add ("EducationBgUI");
		// Packages are added before CreateUI, because the panel is built from a component inside
		// the EducationUI package.
		foreach (string package in _addPackageList) {
			CacheManager.AddPackage(package, null);
		}


		Common.PropertyTestLog("Profile EducationController AddPackage ");
		Resources.UnloadUnusedAssets();
		Common.PropertyTestLog("Profile EducationController UnloadUnusedAssets ");

		
		var panel = GetComponent<UIPanel> ();
		panel.packageName = "EducationUI";
		panel.componentName = ResourceName;
		panel.CreateUI ();
		// Assigned before EducationNode starts, so code run from start can already reach the panel
		// through eduPanel.
		eduPanel = panel;
		EducationUI.EducationNode.Instance.start ();
		
		Common.PropertyTestLog("Profile EducationController CreateUI ");

		Global.Instance.sceneType =GlobalSceneType.SceneTypeEdu;
	}

	void OnDestroy ()
	{
		eduPanel = null;
		
		GameSoundManager.stopMusic();
		StopAllCoroutines ();

		destroyTrashMan ();
		
		// Only the packages this controller added are removed, and the list is cleared so a second
		// teardown removes nothing twice.
		foreach (string package in _addPackageList) {
			CacheManager.RemovePackage(package);
		}
		_addPackageList.Clear ();
	}

	private void awakeTrashMan()
	{
		Transform trashmanPre = FileUtils.Instance.LoadFromFile<Transform>("TrashManObject.prefab");  
		GameObject gm = UnityEngine.Object.Instantiate<Transform>(trashmanPre).gameObject;  
		var trashManComponent = gm.GetComponent<TrashMan>();  
		Debug.Log("trashMan "+ trashManComponent);
	}


	private void destroyTrashMan()
	{
		if(TrashMan.instance == null) return; 
		
		UnityEngine.GameObject.Destroy (TrashMan.instance.gameObject); 
		TrashMan.instance = null;  
	}

	void Start ()
	{
		Common.PropertyTestLog("Profile EducationController Start ");

		NotificationCenter.Default.Post("LoadingCloseWindowNotification", null, null, false);
		NotificationCenter.Default.Post("TransitionCloseWindowNotification", null, null, false);
		Common.PropertyTestLog("Profile EducationController Post Notification ");

		GameSoundManager.playMusic("EducationBGM",1, 0);
		Common.PropertyTestLog("Profile EducationController playMusic ");
		
		Common.PropertyTestLog("Profile EducationController ReloadBuilding ");

		Input.multiTouchEnabled = false;
		Application.targetFrameRate = 60;

	}
}
