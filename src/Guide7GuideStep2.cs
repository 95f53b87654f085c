/*
 * Points a gesture at the first area button inside the "WorldMapMianNode" popup and uses that
 * popup's own guide node for the highlight.
 */
using ConfigDB;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;
using WorldMapUI;

public class Guide7GuideStep2 : NPCDialogueStep
{
    #region mono

    public Guide7GuideStep2()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    #endregion

    public override void StepProcess()
    {
        base.StepProcess();

        IPopupWindow window = SingletonData<PopupManager>.Instance.GetWindow("WorldMapMianNode");
        WorldMapMianNode mainNode = (WorldMapMianNode) window.MainNode;

        // A null main node ends the step.
        if (mainNode == null)
        {
            StepEnd();
            return;
        }
        
        
        
        WorldMapAreaBtn btn = mainNode.adapterNode.areaBtn1;

        // The guide matches the button width, and the negative x term moves it right: a 100×100
        // button gives a 100×100 guide at xy + (10, −30).
        float guideSize = btn.size.x * 1f;
        mainNode.adapterNode.guideNode.size = new Vector2(guideSize, guideSize);
        mainNode.adapterNode.guideNode.xy
            = btn.xy - new Vector2(-btn.size.x * 0.1f, btn.size.y * 0.3f);
        SetGestures(btn, btn, mainNode.adapterNode.guideNode);
    }

    
    
    public override void StepComplete()
    {
        base.StepComplete();
    }
}
