/*
 * Merge guide trigger, listening to Guide4CheckNotification. It fires when, while the highest food
 * id is below the trigger food id, two distinct foods on the plate share the same food id. The
 * pair found is only tested for null here.
 */
using UnityEngine;
using EducationUI;
using FairyGUI;

//指导5: 合成引导
public class Guide5Trigger : GuideTrigger
{
    public Guide5Trigger()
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
        var node = EducationNode.Instance;
        if (node == null)
        {
            return;
        }
        if (node.mainData.currentMaxId >= GuideConfig.Trigger.FoodId)
        {
            return;
        }

        var foods = node.unitMgr.foods;
        GObject source = null;
        GObject target = null;
        // Pairwise scan: both foods need data and IN_PLATE status, different instanceIds and equal
        // ids. E.g. two plated foods with id 3 and instance ids 10 and 11 set source and target.
        foreach (Food food in foods)
        {
            if (food.foodData == null)
            {
                continue;
            }
            if (food.foodStatus != FoodStatus.IN_PLATE)
            {
                continue;
            }
            foreach (Food f in foods)
            {
                if (f.foodData == null)
                {
                    continue;
                }
                if (f.foodStatus != FoodStatus.IN_PLATE)
                {
                    continue;
                }
                if (food.foodData.instanceId == f.foodData.instanceId)
                {
                    continue;
                }
                if (food.foodData.id != f.foodData.id)
                {
                    continue;
                }
                source = food.node;
                target = f.node;
                // Leaves only the inner loop; the outer loop keeps scanning, and a later pair may
                // overwrite source and target without changing the result.
                break;
            }
        }
        if (source == null || target == null)
        {
            return;
        }
        Triggered = true;
    }
}
