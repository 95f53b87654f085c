/*
 * Base for guide triggers. Init binds the guide config and instance data, and CheckTrigger,
 * overridden per guide, sets Triggered. CheckCanOperation runs that check and hands the guide data
 * to GuideDataHandler.CheckGuideTrigger. Several subclasses register a notification in their
 * constructor whose handler calls CheckCanOperation and remove it in ClearNotification.
 * ClearGuideData retires the trigger by marking it destroyed and zeroing Id, which makes both
 * operation checks return early.
 */
using UnityEngine;

public class GuideTrigger
{
    public bool Triggered;
    /// <summary>
    /// Copied from the config; 0 means cleared or never initialised and blocks both operation
    /// checks.
    /// </summary>
    public int Id;
    public GuideConfig GuideConfig;
    public GuideData GuideData;
    protected bool _isDestroyed = false;

    public GuideTrigger()
    {

    }
    public void Init(GuideConfig guideConfig)
    {
        Id = guideConfig.Id;
        GuideConfig = guideConfig;
        GuideData = DataHandler<GuideDataHandler>.Instance.GetGuideInstanceData(guideConfig.Id);
        ResetTrigger();
    }
    public virtual void ResetTrigger()
    {
        Triggered = false;
    }
    //清除用户数据
    public virtual void ClearUserData()
    {

    }
    public virtual bool GuideTriggered()
    {
        // Runs the condition directly, without the destroyed, guiding or completion checks that
        // the operation methods apply.
        CheckTrigger();
        return Triggered;
    }

    //如果没有正在执行的引导
    public virtual void CheckCanOperation()
    {
        // Skipped when destroyed, cleared, globally suppressed, while a guide is running, without
        // data, or once the guide is complete; otherwise CheckGuideTrigger runs even if Triggered
        // ends up false.
        if (_isDestroyed)
        {
            return;
        }
        if (Id == 0)
        {
            return;
        }
        if (Global.Instance.DontTriggerGuide)
        {
            return;
        }
        if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return;
        }
        if (GuideData == null)
        {
            return;
        }
        if (GuideData.Complete)
        {
            return;
        }
        CheckTrigger();
        DataHandler<GuideDataHandler>.Instance.CheckGuideTrigger(GuideData);
    }

    /// <summary>
    /// Same gate as CheckCanOperation except that Global.Instance.DontTriggerGuide is not
    /// consulted.
    /// </summary>
    public virtual void CheckBattleCanOperation()
    {
        if (_isDestroyed)
        {
            return;
        }
        if (Id == 0)
        {
            return;
        }
        if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return;
        }
        if (GuideData == null)
        {
            return;
        }
        if (GuideData.Complete)
        {
            return;
        }
        CheckTrigger();
        DataHandler<GuideDataHandler>.Instance.CheckGuideTrigger(GuideData);
    }
    protected virtual void CheckTrigger()
    {
        // Default condition: always triggered unless a subclass overrides it.
        Triggered = true;
    }
    public void ClearGuideData()
    {
        _isDestroyed = true;
        ClearNotification();
        Id = 0;
    }
    protected virtual void ClearNotification()
    {

    }
}
