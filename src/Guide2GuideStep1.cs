/*
 * Points a gesture at the table's buy button and waits for "ShopBtnNotification". Each
 * notification moves the NPC text on, or completes the step on the last line or when there is no
 * text.
 */
using ConfigDB;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using ShopUI;
using UnityEngine;

public class Guide2GuideStep1 : NPCGuideStep
{
    #region mono

    public Guide2GuideStep1()
    {
    }

    public override void Start()
    {
        base.Start();

        NotificationCenter.Default.Register("ShopBtnNotification", this, (msg) =>
        {
            HandlerComplete();
        });
    }

    private void HandlerComplete()
    {
        if (_hadTexts == true)
        {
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

    #endregion

    public override void StepProcess()
    {
        base.StepProcess();

        EducationNode node = EducationNode.Instance;
        BuyBtn btn = node.tableNode.buyBtn;

        // The guide is twice the button width and offset by half the button size: for an 80×80
        // button it is 160×160 at xy − (40, 40), with its centre at xy + (40, 40).
        float guideSize = btn.size.x * 2f;
        node.tableNode.guideNode.size = new Vector2(guideSize, guideSize);
        node.tableNode.guideNode.xy
            = btn.xy - new Vector2(btn.size.x * 0.5f, btn.size.y * 0.5f);

        SetGestures(btn, btn, node.tableNode.guideNode);
    }

    /// <summary>
    /// Returns false unconditionally instead of the base answer.
    /// </summary>
    public override bool CanTouchEvent()
    {
        return false;
    }
}
