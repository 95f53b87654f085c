/*
 * Re-checked on each Guide13CheckNotification. It fires when the "mission" system is unlocked in
 * the education scene with the node present. Unlike the Guide12 trigger, it does not require the
 * absence of an open popup window.
 */
using UnityEngine;
using FairyGUI;

public class Guide13Trigger : GuideTrigger
{
    public Guide13Trigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Guide13CheckNotification", this, triggerEvent);
    }
    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationUI.EducationNode.Instance == null)
        {
            return;
        }
        if (!Global.Instance.IsEduScene())
        {
            return;
        }
        var isSytemUnlock = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("mission");
        if (!isSytemUnlock)
        {
            return;
        }
        Triggered = true;
    }
}
