/*
 * Trigger for the tenth guide that fires only when the highest food id equals the configured
 * trigger food id exactly. It also needs the education node present, the education scene active
 * and no popup open, and it registers no notification of its own.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;

//第10个引导触发器 达尔文引导

public class Guide10Trigger : GuideTrigger
{
    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationNode.Instance == null)
        {
            return;
        }
        if (!Global.Instance.IsEduScene())
        {
            return;
        }
        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (topWindow != null)
        {
            return;
        }
        if (DataHandler<FoodDataHandler>.Instance.currentMaxId != GuideConfig.Trigger.FoodId)
        {
            return;
        }

        Triggered = true;
    }
}
