/*
 * Dialogue step that guides merging two matching foods on the plate. StepProcess looks for two
 * different in-plate foods with the same food id, frames one and animates a move from the other,
 * and it ends the step if no pair exists. Five notifications registered in the constructor, plus a
 * click capture on the education node, complete the step once GuideConfig is set.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide5GuideStep1 : NPCDialogueStep
{
    #region mono

    public Guide5GuideStep1()
    {
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) =>
        {
            CheckCanStepComplete();
        });
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, (msg) =>
        {
            CheckCanStepComplete();
        });
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) =>
        {
            CheckCanStepComplete();
        });
        NotificationCenter.Default.Register("FoodStartDragNotification", this, (msg) =>
        {
            CheckCanStepComplete();
        });
        NotificationCenter.Default.Register("FoodStopDragNotification", this, (msg) =>
        {
            CheckCanStepComplete();
        });
    }


    public override void Start()
    {
        base.Start();
    }

    #endregion

    public override void StepProcess()
    {
        base.StepProcess();

        EducationNode node = EducationNode.Instance;

        Unit[] units = node.unitMgr.foods;

        GComponent unit1 = null;
        GComponent unit2 = null;

        // The inner break leaves only the inner loop, so the outer loop keeps going and the last
        // qualifying food wins: with A and B both id 5, A sets (A, B) and B then overwrites it
        // with (B, A).
        foreach (Food food in units)
        {
            if (food.foodData != null && food.foodStatus == FoodStatus.IN_PLATE)
            {
                foreach (Food food2 in units)
                {
                    // Requiring different instanceIds keeps a food from pairing with itself.
                    if (food2.foodData != null && food2.foodStatus == FoodStatus.IN_PLATE
                                               && food.foodData.instanceId != food2.foodData.instanceId
                                               && food.foodData.id == food2.foodData.id)
                    {
                        unit1 = food.node;
                        unit2 = food2.node;
                        break;
                    }
                }
            }
        }

        if (unit1 == null || unit2 == null)
        {
            StepEnd();
            return;
        }

        // The capture is added only after a pair is found, so the early StepEnd above runs before
        // any capture exists.
        node.onClick.AddCapture(CheckCanStepComplete);

        // For a 100×100 food the guide is 250×250 at xy − (75, 130).
        float guideSize = unit1.size.x * 2.5f;
        node.tableNode.cuttingBoardNode.guideNode.size = new Vector2(guideSize, guideSize);
        node.tableNode.cuttingBoardNode.guideNode.xy
            = unit1.xy - new Vector2(unit1.size.x * 0.75f, unit1.size.y * 1.3f);
        SetGestures(unit2, node, node.tableNode.cuttingBoardNode.guideNode);

        SetGesturesMoveAnimation(unit1);
    }

    public override void StepEnd()
    {
        EducationNode node = EducationNode.Instance;
        node.onClick.RemoveCapture(CheckCanStepComplete);

        base.StepEnd();
    }

    public override void StepComplete()
    {
        EducationNode node = EducationNode.Instance;
        node.onClick.RemoveCapture(CheckCanStepComplete);

        base.StepComplete();
    }

    private void CheckCanStepComplete(EventContext context = null)
    {
        // Events that arrive before GuideConfig is set are ignored.
        if (GuideConfig != null)
        {
            StepComplete();
        }
    }
}
