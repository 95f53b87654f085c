/*
 * Adds no behaviour of its own; Start only forwards to the base step.
 */
using EducationUI;
using FairyGUI;
using GameSDK;
using MergeFoodUI;

public class Guide1GuideStep5 : Guide1GuideStepCommon
{
    #region mono

    public Guide1GuideStep5()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    #endregion
}
