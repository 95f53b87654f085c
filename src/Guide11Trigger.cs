/*
 * Fires once the "chef" system is unlocked, provided the education node exists, the education
 * scene is active and no popup window is open; it registers no notification of its own.
 */
using UnityEngine;
using FairyGUI;

//指导11
public class Guide11Trigger : GuideTrigger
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
        var isSytemUnlock = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("chef");
        if (!isSytemUnlock)
        {
            return;
        }
        Triggered = true;
    }
}
