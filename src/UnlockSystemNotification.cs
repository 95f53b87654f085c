/*
 * Holds string names for notifications about reloading system data and lists and about unlocking
 * systems.
 */
using GameHTTP;
using GameLib.NotificationCenter;
using UnityEngine;

/// <summary>
/// 贯穿于制定系统解锁相关通知类
/// </summary>
public class UnlockSystemNotification
{
    public const string ReloadData = "UnlockSystemReloadData";
    public const string ReloadList = "UnlockSystemReloadList";
    
    public const string UnlockSystemResult = "UnlockSystemResult";
    public const string UnlockSystem = "UnlockSystem";
}
