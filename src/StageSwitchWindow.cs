/*
 * Area transition popup that shows the area's localized name, plays its show animations and closes
 * itself when the adapter animation finishes. A "showEnd" hook in that animation calls OnShown and
 * refreshes the area UI before the close. If guide 7 is incomplete, OnInit posts a check
 * notification.
 */
using FairyGUI;
using StageSwitchUI;
using GameLib.NotificationCenter;

public class StageSwitchWindow : PopupWindow<StageSwitchMainNode>
{
    private BaseUISource _uiSource;
    private AreaData _areaData;

    public StageSwitchWindow(AreaData areaData) : base()
    {
        _uiSource = new BaseUISource(true, "StageSwitchUI");
        AddUISource(_uiSource);
        this.PackageName = "StageSwitchUI";
        this.ResourceName = "StageSwitchMainNode";
        
        // The default popup animation is off; DoShowAnimation plays the window's own animations
        // instead.
        this.HadPopupAni = false;
        
        _areaData = areaData;
    }

    protected override void DoShowAnimation()
    {
        mainNode.showAni.Play();

        // Plays once with no delay and closes the window when it completes.
        mainNode.adapterNode.showAni.Play(1, 0, closeWindowEvent);
    }

    private void showEndEvent()
    {
        OnShown();
        if(educationNode != null)
        {
            educationNode.lateUpdateAreaUI();
        }
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        if(educationData != null)
        {
            mainNode.adapterNode.titleLabel.text = Common.LocalizedStringForKey(_areaData.config.name);
        }

        bool g7Complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(7);
        if(!g7Complete)
        {
            NotificationCenter.Default.Post("Guide7CheckNotification", null);
        }
        
        mainNode.adapterNode.showAni.SetHook("showEnd", showEndEvent);
    }

    private void closeWindowEvent()
    {
        CloseBtnEvent();
    }
}
