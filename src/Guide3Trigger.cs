/*
 * Re-checked on Guide3CheckNotification. It fires once guide 2 is complete, provided the highest
 * food id is still below the configured trigger food id and the plate has room. Some food up to
 * the current max id must also be buyable with gold.
 */
using UnityEngine;
using EducationUI;

public class Guide3Trigger : GuideTrigger
{
    public Guide3Trigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Guide3CheckNotification", this, triggerEvent);
    }

    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("Guide3CheckNotification", this, triggerEvent);
    }
    protected override void CheckTrigger()
    {
        Triggered = false;
        // Guide 2 must be complete first, which orders this guide after it.
        var guide2complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(2);
        if(!guide2complete)
        {
            return;
        }

        // This bound reads currentMaxId from mainData, while the buy loop below takes its upper
        // limit from FoodDataHandler's currentMaxId.
        if (EducationUI.EducationNode.Instance.mainData.currentMaxId >= GuideConfig.Trigger.FoodId)
        {
            return;
        }
        if (EducationNode.Instance.unitMgr.getPlateFull())
        {
            return;
        }   
        
        var maxFoodId = DataHandler<FoodDataHandler>.Instance.currentMaxId;
        bool canBuy = false;
        for(int i=1;i<=maxFoodId;i++)
        {
            var foodUIData = EducationNode.Instance.mainData.getFoodUIData(i);
            if(foodUIData!=null)
            {
                if(foodUIData.canGoldBuy)
                {
                    canBuy = true;
                    break;
                } 
            }
        }
        Triggered = canBuy;
    }
}
