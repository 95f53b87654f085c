/*
 * Guides the player through activating two foods in turn. Start spawns one guide food and waits
 * for "FoodActivateStayNotification", and StepProcess points the gesture at food 0. The first
 * notification spawns a second food and moves the gesture to food 1. Each notification then either
 * moves the NPC text on, or completes the step on the last text line or when there is no text.
 * _stepFoodCount stops the second food from being spawned twice, and Food.IgnoreCircleCheck is
 * switched on here and not reset in this class.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide1GuideStep2 : Guide1GuideStepCommon
{
    #region mono

    public Guide1GuideStep2()
    {
    }

    public override void Start()
    {
        base.Start();

        EducationNode node = EducationNode.Instance;
        // A missing node or unit manager ends the step before any food is created.
        if (node == null)
        {
            StepEnd();
            return;
        }

        if (node.unitMgr == null)
        {
            StepEnd();
            return;
        }

        node.unitMgr.createFoodByOperate(1, FoodSource.Guide);
        // Counts the food just created; HandlerComplete relies on the value 1 to add exactly one
        // more.
        _stepFoodCount++;

        NotificationCenter.Default.Register("FoodActivateStayNotification", this, (msg) =>
        {
            HandlerComplete();
        });
    }

    #endregion

    private int _stepFoodCount;

    private void HandlerComplete()
    {
        // Only the first notification, while the count is still 1, spawns the second food; later
        // notifications skip this block because the count is then 2.
        if (_stepFoodCount == 1)
        {
            EducationNode.Instance.unitMgr.createFoodByOperate(1, FoodSource.Guide);
            _stepFoodCount++;

            SetFoodGestures(1);
        }

        if (_hadTexts == true)
        {
            // Being on or past the final text line finishes the dialogue and completes the step;
            // otherwise the text only moves on.
            if (_playTextIndex >= _textList.Count - 1)
            {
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

    public override void StepProcess()
    {
        base.StepProcess();

        SetFoodGestures(0);

        Food.IgnoreCircleCheck = true;
    }

    private void SetFoodGestures(int index)
    {
        EducationNode node = EducationNode.Instance;
        if (node == null)
        {
            StepEnd();
            return;
        }

        if (node.unitMgr == null)
        {
            StepEnd();
            return;
        }

        Unit[] units = node.unitMgr.foods;

        // An index past the end of the foods array ends the step instead of indexing out of range.
        if (index >= units.Length)
        {
            StepEnd();
            return;
        }

        FoodNode foodNode = units[index].node as EducationUI.FoodNode;

        if (foodNode == null)
        {
            StepEnd();
            return;
        }

        foodNode.draggable = false;

        // For a 100×100 food the guide is 150×150 placed at xy − (75, 75), so its centre sits on
        // the food's xy point.
        float guideSize = foodNode.size.x * 1.5f;
        node.tableNode.cuttingBoardNode.guideNode.size = new Vector2(guideSize, guideSize);
        node.tableNode.cuttingBoardNode.guideNode.xy
            = foodNode.xy - new Vector2(foodNode.size.x * 0.75f, foodNode.size.y * 0.75f);
        SetGestures(foodNode, foodNode, node.tableNode.cuttingBoardNode.guideNode);
    }

    public override bool CanTouchEvent()
    {
        return false;
    }
}
