/*
 * Re-checked each time FightBossFailNotification is posted. It fires when, in the education scene
 * with the node present and no popup open, the stage can fight its boss and the boss data is not
 * on its last wave.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;

public class Guide9Trigger : GuideTrigger
{
    public Guide9Trigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("FightBossFailNotification", this, triggerEvent);
    }
    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("FightBossFailNotification", this, triggerEvent);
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
        // Both must hold: canFightBoss true and lastWave false; any other combination leaves
        // Triggered false, e.g. lastWave true returns false even when canFightBoss is true.
        if (!EducationUI.EducationNode.Instance.mainData.stageData.bossData.lastWave &&
            EducationUI.EducationNode.Instance.mainData.stageData.canFightBoss)
        {
            Triggered = true;
            return;
        }
        else
        {
            Triggered = false;
        }

    }
}
