/*
 * Guide trigger re-checked on each ResourceGoldReloadNotification. It fires once the highest food
 * id has reached the configured trigger food id and at least one food can be bought with gold. It
 * also needs the education node present, the education scene active, no popup on top and a plate
 * that is not full.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;

public class FoodIdGuideTrigger : GuideTrigger
{
    public FoodIdGuideTrigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("ResourceGoldReloadNotification", this, triggerEvent);
    }
    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("ResourceGoldReloadNotification", this, triggerEvent);
    }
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
        if (EducationNode.Instance.unitMgr.getPlateFull())
        {
            return;
        }

        // Reached means currentMaxId >= GuideConfig.Trigger.FoodId; e.g. a trigger id of 5 with a
        // max id of 4 returns here.
        if (DataHandler<FoodDataHandler>.Instance.currentMaxId < GuideConfig.Trigger.FoodId)
        {
            return;
        }
        var maxFoodId = DataHandler<FoodDataHandler>.Instance.currentMaxId;
        bool canBuy = false;
        // Scans food ids 1..maxFoodId inclusive and stops at the first with canGoldBuy; null
        // entries are skipped, so if none qualify Triggered stays false.
        for (int i = 1; i <= maxFoodId; i++)
        {
            var foodUIData = EducationNode.Instance.mainData.getFoodUIData(i);
            if (foodUIData != null)
            {
                if (foodUIData.canGoldBuy)
                {
                    canBuy = true;
                    break;
                }
            }
        }
        Triggered = canBuy;
    }
}
