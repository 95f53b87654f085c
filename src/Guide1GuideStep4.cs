/*
 * Points the gesture at the open "MergeFoodMainNode" popup as a whole. On completion it calls
 * guide1Show on the education node, after the base completion has run.
 */
using EducationUI;
using FairyGUI;
using GameSDK;
using MergeFoodUI;
using UnityEngine;

public class Guide1GuideStep4 : Guide1GuideStepCommon
{
    #region mono

    public Guide1GuideStep4()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();

        IPopupWindow window = SingletonData<PopupManager>.Instance.GetWindow("MergeFoodMainNode");
        MergeFoodMainNode mainNode = (MergeFoodMainNode) window.MainNode;

        SetGestures(mainNode, mainNode, mainNode);
    }

    #endregion


    public override void StepComplete()
    {
        base.StepComplete();

        EducationNode.Instance.guide1Show();
    }
}
