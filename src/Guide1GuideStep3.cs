/*
 * Guides a merge of the first two foods. Start waits for "FoodCompoundSuccessNotification".
 * StepProcess locks food 0 in place, frames it with a guide area, points the gesture at food 1 and
 * animates a move toward food 0. The notification moves the NPC text on or completes the step,
 * hiding the guide layer first on the last line. StepComplete clears the Food.IgnoreCircleCheck
 * flag that StepProcess sets.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide1GuideStep3 : Guide1GuideStepCommon
{
    #region mono

    public Guide1GuideStep3()
    {
    }

    public override void Start()
    {
        base.Start();

        NotificationCenter.Default.Register("FoodCompoundSuccessNotification", this, (msg) =>
        {
            HandlerComplete();
        });
    }

    #endregion

    public override void StepProcess()
    {
        base.StepProcess();

        EducationNode node = EducationNode.Instance;

        Unit[] units = node.unitMgr.foods;

        // With fewer than two foods there is nothing to merge, so the step ends.
        if (units.Length < 2)
        {
            StepEnd();
            return;
        }

        GComponent unit1 = units[0].node;
        GComponent unit2 = units[1].node;

        // Only food 0 is locked; food 1 is left draggable.
        unit1.draggable = false;

        // For a 100×100 food the guide is 250×250 at xy − (75, 130), a larger frame shifted upward
        // around food 0.
        float guideSize = unit1.size.x * 2.5f;
        EducationNode.Instance.tableNode.cuttingBoardNode.guideNode.size = new Vector2(guideSize, guideSize);
        EducationNode.Instance.tableNode.cuttingBoardNode.guideNode.xy
            = unit1.xy - new Vector2(unit1.size.x * 0.75f, unit1.size.y * 1.3f);
        SetGestures(unit2, unit2, EducationNode.Instance.tableNode.cuttingBoardNode.guideNode);

        SetGesturesMoveAnimation(unit1);

        Food.IgnoreCircleCheck = true;
    }

    public override void StepComplete()
    {
        // Cleared before the base call, so it is already false when the base completion logic
        // runs.
        Food.IgnoreCircleCheck = false;

        base.StepComplete();
    }

    public override bool CanTouchEvent()
    {
        return false;
    }

    private void HandlerComplete()
    {
        if (_hadTexts == true)
        {
            if (_playTextIndex >= _textList.Count - 1)
            {
                GuideLayer guideLayer = Global.Instance.GuideLayer;
                guideLayer.visible = false;

                NPCTextFinishAndComplete();
            }
            else
            {
                NPCTextTouchFinish();
            }
        }
        else
        {
            StepComplete();
        }
    }
}
