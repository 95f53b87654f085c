/*
 * Counts taps on the tap button and completes after the third "TabBtnTouchNotification". The first
 * tap also calls guideShow and clears the Guide1 cure and produce flags. Start resets the counter,
 * and StepProcess places a guide area around the tap button.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using MergeFoodUI;
using UnityEngine;

public class Guide1GuideStep6 : Guide1GuideStepCommon
{
    #region mono

    public Guide1GuideStep6()
    {
    }

    public override void Start()
    {
        base.Start();

        _index = 0;

        NotificationCenter.Default.Register("TabBtnTouchNotification", this, (msg) =>
        {
            HandlerComplete();
        });
    }

    #endregion

    private int _index;
    /// <summary>
    /// Completion needs _index to reach this value, which happens on the third notification (0, 1,
    /// 2).
    /// </summary>
    private int _maxIndex = 2;

    public override void StepProcess()
    {
        base.StepProcess();

        EducationNode node = EducationNode.Instance;

        if (node == null)
        {
            StepEnd();
            return;
        }

        TapBtn btn = node.tableNode.tapBtn;

        // For an 80×80 button the guide is 120×120 at xy − (24, 60).
        float guideSize = btn.size.x * 1.5f;
        node.tableNode.guideNode.size = new Vector2(guideSize, guideSize);
        node.tableNode.guideNode.xy
            = btn.xy - new Vector2(btn.size.x * 0.3f, btn.size.y * 0.75f);
        SetGestures(btn, btn, node.tableNode.guideNode);
    }

    private void HandlerComplete()
    {
        // Runs only for the first notification; a missing node ends the step here before the
        // counter advances.
        if (_index == 0)
        {
            EducationNode node = EducationNode.Instance;
            if (node == null)
            {
                StepEnd();
                return;
            }

            node.guideShow();

            DataHandler<GuideDataHandler>.Instance.IsGuide1Cure = false;
            DataHandler<GuideDataHandler>.Instance.IsGuide1Produce = false;
        }

        // The check comes before the increment, so notifications arrive with _index 0, 1 and 2,
        // and only the third completes.
        if (_index >= _maxIndex)
        {
            StepComplete();
        }

        _index++;
    }
}
