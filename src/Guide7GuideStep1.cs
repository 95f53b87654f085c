/*
 * Points a gesture at the boss panel's world map button and draws the guide area on the boss node;
 * a missing education node ends the step.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

public class Guide7GuideStep1 : NPCDialogueStep
{
    #region mono

    public Guide7GuideStep1()
    {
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

        if (node == null)
        {
            StepEnd();
            return;
        }

        WorldMapBtn btn = node.bossNode.worldMapBtn;

        // For a 100×100 button the guide is 200×200 at xy − (30, 25).
        float guideSize = btn.size.x * 2f;
        node.bossNode.guideNode.size = new Vector2(guideSize, guideSize);
        node.bossNode.guideNode.xy
            = btn.xy - new Vector2(btn.size.x * 0.3f, btn.size.y * 0.25f);
        SetGestures(btn, btn, node.bossNode.guideNode);
    }

    /// <summary>
    /// Adds nothing beyond the base completion.
    /// </summary>
    public override void StepComplete()
    {
        base.StepComplete();
    }
}
