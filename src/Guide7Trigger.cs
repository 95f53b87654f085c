/*
 * Click guide trigger, re-checked on Guide7CheckNotification, that fires once the current area id
 * is above 1. An area id of 2 or more fires, while 1 or less does not.
 */
using UnityEngine;
using EducationUI;
using FairyGUI;

//指导7: 战斗引导click
public class Guide7Trigger : GuideTrigger
{
    public Guide7Trigger()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Guide7CheckNotification", this, triggerEvent);
    }

    void triggerEvent(GameLib.NotificationCenter.NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void ClearNotification()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("Guide7CheckNotification", this, triggerEvent);
    }
    protected override void CheckTrigger()
    {
        Triggered = false;
        var node = EducationNode.Instance;
        if (node == null)
        {
            return;
        }
        var area = node.mainData.currentAreaData;
        // currentAreaData is dereferenced unchecked, so it must be set whenever the node exists.
        if (area.id <= 1)
        {
            return;
        }
        Triggered = true;
    }
}
