/*
 * Guide trigger that re-runs its check each time BackHomeGuideCheckNotification is posted. It
 * reports triggered only while the education node exists, the education scene is active and no
 * popup window is open. It registers under a fixed string key instead of the instance, and
 * ClearNotification removes that same key and handler pair.
 */
using UnityEngine;
using EducationUI;

public class BackHomeGuideTrigger : GuideTrigger
{
    /// <summary>
    /// Shared owner key; registration and removal must pass the same key for the handler to be
    /// found again.
    /// </summary>
    const string BackHomeGuideTriggerKey = "BackHomeGuideTrigger";
    public BackHomeGuideTrigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey, BackHomeEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationNode.Instance == null)
        {
            return;
        }
        if (!Global.Instance.IsEduScene())
        {
            return;
        }
        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (topWindow != null)
        {
            return;
        }
        Triggered = true;
    }
}
