/*
 * Dialogue step that ends as soon as the player acts: tapping a blocked button, showing or hiding
 * a popup, starting or stopping a drag, or clicking the education node. It also polls every half
 * second and ends once the plate is full. The notifications are registered in the constructor. The
 * click capture is added in StepProcess and removed by both StepEnd and StepComplete.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide3GuideStep1 : NPCDialogueStep
{
    #region mono

    public Guide3GuideStep1()
    {
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) =>
        {
            CheckCanStepEnd();
        });
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, (msg) =>
        {
            CheckCanStepEnd();
        });
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) =>
        {
            CheckCanStepEnd();
        });
        NotificationCenter.Default.Register("FoodStartDragNotification", this, (msg) =>
        {
            CheckCanStepEnd();
        });
        NotificationCenter.Default.Register("FoodStopDragNotification", this, (msg) =>
        {
            CheckCanStepEnd();
        });
    }

    private void CheckCanStepEnd(EventContext context = null)
    {
        // Events that arrive before GuideConfig is set are ignored, so the constructor-time
        // registrations cannot end a step that has no configuration yet.
        if (GuideConfig != null)
        {
            StepEnd();
        }
    }

    public override void StepProcess()
    {
        base.StepProcess();

        EducationNode node = EducationNode.Instance;
        BuyBtn btn = node.tableNode.buyBtn;

        // Capturing on the node catches clicks anywhere on it; the RemoveCapture calls in StepEnd
        // and StepComplete must match this delegate.
        node.onClick.AddCapture(CheckCanStepEnd);

        float guideSize = btn.size.x * 1.5f;
        node.tableNode.guideNode.size = new Vector2(guideSize, guideSize);
        node.tableNode.guideNode.xy
            = btn.xy - new Vector2(btn.size.x * 0.3f, btn.size.y * 0.75f);
        SetGestures(btn, node, node.tableNode.guideNode);

        // Resetting the timer here restarts the half-second poll each time the step is processed.
        _currentDelay = 0f;
        _delay = 0.5f;
    }

    protected override void ProcessUpdateStatus()
    {
        base.ProcessUpdateStatus();

        _currentDelay += Time.deltaTime;

        // At 60 frames a second deltaTime is about 0.017, so the plate check runs about every 30
        // frames.
        if (_currentDelay < _delay)
        {
            return;
        }

        _currentDelay = 0f;

        EducationNode node = EducationNode.Instance;
        if (node == null || node.unitMgr.getPlateFull())
        {
            // Pushing the delay very high keeps the poll from calling StepEnd again on later
            // frames.
            _delay = 999999;
            StepEnd();
        }
    }

    public override void StepEnd()
    {
        // The node may be null here; only the capture removal is skipped, and base.StepEnd still
        // runs.
        EducationNode node = EducationNode.Instance;
        if (node != null)
        {
            node.onClick.RemoveCapture(CheckCanStepEnd);
        }

        base.StepEnd();
    }

    public override void StepComplete()
    {
        EducationNode node = EducationNode.Instance;
        if (node != null)
        {
            node.onClick.RemoveCapture(CheckCanStepEnd);
        }

        base.StepComplete();
    }

    #endregion

    private float _currentDelay;
    private float _delay;
}
