/*
 * On Start, configures input, frame rate, default font and FairyGUI settings, then binds the
 * loading UI and shows the loading window. On destroy it removes any TrashMan instance.
 */
using UnityEngine;
using FairyGUI;

public class LoadingController : MonoBehaviour
{
    void Awake()
    {
		
    }

	void Start ()
    {
		Input.multiTouchEnabled = false;
		Application.targetFrameRate = 60;
		this.SetDefaultFont();
		UIConfig.modalLayerColor = new Color (0, 0, 0, 1);
		UIConfig.touchScrollSensitivity = 80;
		UIConfig.touchDragSensitivity = 5;
        this.InitLoading();
    }

	void SetDefaultFont(string lang = null)
	{
		if(lang == null)
			lang = Common.GetCurrentLanguage();
		
		// A null language or en selects the first font path; any other language code gets the
		// second.
		if(lang == null || lang == "en")
			UIConfig.defaultFont = "res/Fonts/LinotypeDINNextLTProBoldCondensed";
		else
			UIConfig.defaultFont = "res/Fonts/SourceHanSansCN-Bold";
	}

    void InitLoading()
    {
		Common.PropertyTestLog("Profile LoadingController InitLoading ");

		LoadingUI.LoadingUIBinder.BindAll();
		
        LoadingWindow win = new LoadingWindow();
		win.Show();

		Common.PropertyTestLog("Profile LoadingController ShowWindow LoadingWindow ");
    }


	void OnDestroy ()
	{
		this.destroyTrashMan ();
	}

	private void destroyTrashMan()
	{
		if(TrashMan.instance == null) return; 
		
		UnityEngine.GameObject.Destroy (TrashMan.instance.gameObject); 
		TrashMan.instance = null;  
	}


}
