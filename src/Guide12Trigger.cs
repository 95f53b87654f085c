/*
 * Fires once the "mission" system is unlocked, provided the education node exists, the education
 * scene is active and no popup window is open; it registers no notification of its own.
 */
using UnityEngine;
using FairyGUI;

public class Guide12Trigger : GuideTrigger
{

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
        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (topWindow != null)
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
