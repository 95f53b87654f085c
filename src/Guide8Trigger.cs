/*
 * Re-checked on TurntabelGuideTriggerNotification. It fires when the "turntable" system is
 * unlocked, the education node exists, the education scene is active and no popup window is open.
 * Registration and removal use the same name, owner and handler, which removal needs in order to
 * match.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;

public class Guide8Trigger : GuideTrigger
{
    public Guide8Trigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("TurntabelGuideTriggerNotification", this, triggerEvent);
    }
    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("TurntabelGuideTriggerNotification", this, triggerEvent);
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
        var isSytemUnlock = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("turntable");
        if (!isSytemUnlock)
        {
            return;
        }
        Triggered = true;
    }
}
