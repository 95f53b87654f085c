/*
 * Dialogue step tied to the currently activated food. StepProcess records that food, points the
 * gesture at it and captures clicks on the education node, and it ends the step at once if no food
 * is active. The step completes on any of five notifications or on a captured click, once
 * GuideConfig is set. It also completes when a half-second poll finds that no food is activated
 * any more.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide4GuideStep1 : NPCDialogueStep
{
    #region mono

    public Guide4GuideStep1()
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

    private void CheckCanStepComplete(EventContext context = null)
    {
        if (GuideConfig != null)
        {
            StepComplete();
        }
    }

    #endregion

    public override void StepProcess()
    {
        base.StepProcess();

        // Kept so the poll can tell whether the active food has gone.
        _node = EducationNode.Instance.unitMgr.getActivateFood();
        if (_node == null)
        {
            StepEnd();
            return;
        }

        EducationNode node = EducationNode.Instance;
        node.onClick.AddCapture(CheckCanStepComplete);

        

        // The gesture target is the food's node, while the education node is passed as the second
        // argument.
        SetGestures(_node.node, node, node.tableNode.guideNode);

        _currentDelay = 0f;
        _delay = 0.5f;
    }

    protected override void ProcessUpdateStatus()
    {
        base.ProcessUpdateStatus();

        _currentDelay += Time.deltaTime;

        if (_currentDelay < _delay)
        {
            return;
        }

        // The poll re-arms each time it fires, so it keeps checking every 0.5 s until the step
        // completes.
        _currentDelay = 0f;

        Food node = EducationNode.Instance.unitMgr.getActivateFood();
        // Because _node is non-null after StepProcess, this completes only when no food is
        // activated; a different activated food does not complete the step.
        if (node == null && _node != node)
        {
            StepComplete();
        }
    }

    public override void StepEnd()
    {
        EducationNode node = EducationNode.Instance;

        // Removing the capture before the base call keeps later clicks from reaching
        // CheckCanStepComplete after the step ends.
        node.onClick.RemoveCapture(CheckCanStepComplete);

        base.StepEnd();
    }

    public override void StepComplete()
    {
        EducationNode node = EducationNode.Instance;
        node.onClick.RemoveCapture(CheckCanStepComplete);

        base.StepComplete();
    }

    private float _currentDelay;
    private float _delay;
    private Food _node;
}
