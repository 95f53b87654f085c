/*
 * Points a gesture at the ad button on the "TurntableMainNode" popup and uses the adapter's
 * buyGuideNode as the guide area; a null main node ends the step.
 */
using EducationUI;
using FairyGUI;
using GameSDK;
using TurntableUI;
using UnityEngine;

public class Guide8GuideStep4 : NPCGuideStep
{
    #region mono

    public Guide8GuideStep4()
    {
    }

    #endregion

    public override void StepProcess()
    {
        base.StepProcess();
        
        IPopupWindow window = SingletonData<PopupManager>.Instance.GetWindow("TurntableMainNode");
        TurntableMainNode mainNode = (TurntableMainNode) window.MainNode;

        if (mainNode == null)
        {
            StepEnd();
            return;
        }
        
        SetGestures(mainNode.adapterNode.mainNode.adBtn, mainNode.adapterNode.mainNode.adBtn, mainNode.adapterNode.buyGuideNode);
    }
}
