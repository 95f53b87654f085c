/*
 * Holds a cooldown length and an in-progress flag, filled from a loose key/value dictionary by
 * ReloadData.
 */
using System.Collections.Generic;

public class CooldownData
{
    public CooldownData()
    {

    }
    public int cooldown { get; set; }                 // 冷却时间
    public bool cooldowning { get; set; }             // 冷却中

    public void ReloadData(Dictionary<string, object> data)
    {
        // Missing keys fall back to 0 and false, so an empty dictionary resets both values.
        cooldown = DictionaryConvert.intValue(data, "cooldown", 0);
        cooldowning = DictionaryConvert.boolValue(data,"cooldowning", false);
    }
}
