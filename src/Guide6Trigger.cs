/*
 * Re-checked on Guide6CheckNotification. It fires while the highest food id is at least 3 but
 * still below the trigger food id, the auto-attack multiple data has expired and the plate is not
 * full.
 */
using UnityEngine;
using EducationUI;
using FairyGUI;

public class Guide6Trigger : GuideTrigger
{
    public Guide6Trigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Guide6CheckNotification", this, triggerEvent);
    }

    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("Guide6CheckNotification", this, triggerEvent);
    }
    protected override void CheckTrigger()
    {
        Triggered = false;
        var foodCurrentMaxId = EducationNode.Instance.mainData.currentMaxId;
        if (foodCurrentMaxId >= GuideConfig.Trigger.FoodId)
        {
            return;
        }

        // Lower bound: a max id of 2 returns here, a max id of 3 continues.
        if (foodCurrentMaxId < 3)
        {
            return;
        }
        if (!EducationNode.Instance.mainData.autoAttackMultipleData.isExpired)
        {
            return;
        }

        if(EducationNode.Instance.unitMgr.getPlateFull())
        {
            return;
        }

        Triggered = true;
    }
}
