/*
 * Dialogue step around the tap button that advances on almost any player action. Six
 * notifications, including food attack touches, and a click capture on the education node all call
 * HandlerComplete. Each call moves the NPC text on, or at the last line hides the guide layer and
 * completes; with no text it completes at once.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide6GuideStep1 : NPCDialogueStep
{
    #region mono

    public Guide6GuideStep1()
    {
    }

    public override void Start()
    {
        base.Start();

        // Registered in Start rather than the constructor, so these handlers exist only after the
        // step starts.
        NotificationCenter.Default.Register("FoodTouchAttackNotification", this, (msg) =>
        {
            HandlerComplete();
        });
        
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) =>
        {
            HandlerComplete();
        });
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, (msg) =>
        {
            HandlerComplete();
        });
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) =>
        {
            HandlerComplete();
        });
        NotificationCenter.Default.Register("FoodStartDragNotification", this, (msg) =>
        {
            HandlerComplete();
        });
        NotificationCenter.Default.Register("FoodStopDragNotification", this, (msg) =>
        {
            HandlerComplete();
        });
    }

    public override void StepProcess()
    {
        base.StepProcess();

        EducationNode node = EducationNode.Instance;

        TapBtn btn = node.tableNode.tapBtn;

        // The same method also serves as the click capture; its optional EventContext parameter
        // lets it fit both the notification lambdas and the capture delegate.
        node.onClick.AddCapture(HandlerComplete);

        // The size and position are set on tableNode.guideNode, which is then given the
        // gesture.
        float guideSize = btn.size.x * 1.5f;
        node.tableNode.guideNode.size = new Vector2(guideSize, guideSize);
        // For an 80×80 button the guide is 120×120 at xy − (24, 60).
        node.tableNode.guideNode.xy
            = btn.xy - new Vector2(btn.size.x * 0.3f, btn.size.y * 0.75f);
        SetGestures(btn, node, node.tableNode.guideNode);
    }

    /// <summary>
    /// Returns false unconditionally instead of the base answer.
    /// </summary>
    public override bool CanTouchEvent()
    {
        return false;
    }

    #endregion

    private void HandlerComplete(EventContext context = null)
    {
        if (_hadTexts == true)
        {
            // On the last text line the guide layer is hidden before completion.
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

    public override void StepEnd()
    {
        EducationNode node = EducationNode.Instance;
        // Removing the capture before the base call keeps later clicks from reaching
        // HandlerComplete after the step ends.
        node.onClick.RemoveCapture(HandlerComplete);

        base.StepEnd();
    }
    

    public override void StepComplete()
    {
        EducationNode node = EducationNode.Instance;
        node.onClick.RemoveCapture(HandlerComplete);

        base.StepComplete();
    }
}
