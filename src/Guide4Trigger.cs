/*
 * Re-checked on Guide4CheckNotification. It fires while the highest food id is below the trigger
 * food id and getActivateFood returns a food. EducationNode.Instance is read without a null check,
 * so the node must exist whenever this check runs.
 */
using UnityEngine;
using EducationUI;
//指导4: 亚里士多德孵化后
public class Guide4Trigger : GuideTrigger
{
    public Guide4Trigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Guide4CheckNotification", this, triggerEvent);
    }

    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("Guide4CheckNotification", this, triggerEvent);
    }
    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationUI.EducationNode.Instance.mainData.currentMaxId >= GuideConfig.Trigger.FoodId)
        {
            return;
        }
        var food = EducationNode.Instance.unitMgr.getActivateFood();
        if(food==null)
        {
            return;
        }
        Triggered = true;
    }
}
