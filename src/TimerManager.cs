/*
 * Wraps FairyGUI's global timer so data handlers can add, add-per-update and remove callbacks.
 * When CommonConfig.DataHandlerCanUseTimer is false, every call returns without touching the
 * timer, including Remove, so callbacks added while it was true stay registered.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class TimerManager : SingletonData<TimerManager>
{
    protected override void OnInit()
    {
    }

    public void Add(float interval, int repeat, FairyGUI.TimerCallback callback)
    {
        if(!CommonConfig.DataHandlerCanUseTimer)
        {
            return;
        }

        FairyGUI.Timers.inst.Add(interval, repeat, callback, null);
    }

    public void AddUpdate(FairyGUI.TimerCallback callback)
    {
        if(!CommonConfig.DataHandlerCanUseTimer)
        {
            return;
        }

        FairyGUI.Timers.inst.AddUpdate(callback);
    }

    public void Remove(FairyGUI.TimerCallback callback)
    {
        if(!CommonConfig.DataHandlerCanUseTimer)
        {
            return;
        }

        FairyGUI.Timers.inst.Remove(callback);
    }
}
