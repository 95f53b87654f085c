using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;

/// <summary>
/// Points a gesture at the left button with id 1 and draws the guide area on the boss node; a
/// missing education node ends the step.
/// </summary>
public class Guide8GuideStep2 : NPCGuideStep
{
    #region mono

    public Guide8GuideStep2()
    {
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

        RightButton btn = node.getLeftButtonById(1);

        float guideSize = btn.size.x * 2;
        node.bossNode.guideNode.size = new Vector2(guideSize, guideSize);
        
        // btn.xy is in its parent's coordinates, so it is converted into bossNode space, where
        // guideNode lives, before the guide is positioned.
        Vector2 globalPosition = btn.parent.TransformPoint(btn.xy,node.bossNode);
        
        // The guide is twice the button width and shifted back by a quarter of that: a 60-wide
        // button gives a 120×120 guide at the converted point − (30, 30).
        node.bossNode.guideNode.xy
            =  globalPosition - new Vector2((guideSize / 4), guideSize / 4);
        SetGestures(btn, btn, node.bossNode.guideNode);
    }
}
