/*
 * Dialogue step that points at the boss panel's fight button and makes that button untouchable.
 * Clicks are captured on the education node instead, and they complete the step once GuideConfig
 * is set. StepComplete and StepEnd both restore the button's touchability and remove the capture.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide9GuideStep1 : NPCDialogueStep
{
    #region mono

    public Guide9GuideStep1()
    {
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

        EducationNode node = EducationNode.Instance;

        if (node == null)
        {
            StepEnd();
            return;
        }

        FightBtn btn = node.bossNode.fightBtn;

        // Disabled while the step runs; both exit paths set it back to true.
        btn.touchable = false;

        node.onClick.AddCapture(CheckCanStepComplete);

        float guideSize = btn.size.x * 1f;
        node.bossNode.guideNode.size = new Vector2(guideSize, guideSize);
        // For a 100×100 button the guide is 100×100 at xy − (0, 30), moved straight up.
        node.bossNode.guideNode.xy
            = btn.xy - new Vector2(btn.size.x * 0f, btn.size.y * 0.3f);
        SetGestures(btn, btn, node.bossNode.guideNode);
    }

    public override void StepComplete()
    {
        EducationNode node = EducationNode.Instance;

        // With no node, StepComplete returns without calling base.StepComplete, unlike StepEnd.
        if (node == null)
        {
            return;
        }

        FightBtn btn = node.bossNode.fightBtn;
        btn.touchable = true;
        node.onClick.RemoveCapture(CheckCanStepComplete);

        base.StepComplete();
    }

    public override void StepEnd()
    {
        EducationNode node = EducationNode.Instance;

        // A missing node skips the button restore, but base.StepEnd still runs.
        if (node == null)
        {
            base.StepEnd();
            return;
        }

        FightBtn btn = node.bossNode.fightBtn;
        btn.touchable = true;
        node.onClick.RemoveCapture(CheckCanStepComplete);

        base.StepEnd();
    }
}
