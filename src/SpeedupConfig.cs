/*
 * Holds speed-up settings read from a config dictionary. interval and rate fall back to 30 and 2,
 * the cost list is resolved from costId through CostDataHandler, and upperLimitTime is read with
 * no explicit default. Values change only through ReloadConfig.
 */
using System.Collections.Generic;

public class SpeedupConfig
{
    public const float DefaultInterval = 30;
    public const float DefaultRate = 2;

    public Dictionary<string, object> Config { get; private set; }
    public float interval { get; private set; }
    public float rate { get; private set; }
    public List<ObjectKeyCount> costList { get; private set; }
    public float upperLimitTime { get; private set; }

    public SpeedupConfig()
    {
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        // The raw dictionary is kept alongside the parsed values.
        Config = config;
        interval = DictionaryConvert.floatValue(Config, "interval", DefaultInterval);
        rate = DictionaryConvert.floatValue(Config, "rate", DefaultRate);
        costList = ConfigHandler<CostDataHandler>.Instance.GetCostList(DictionaryConvert.intValue(Config, "costId"));
        upperLimitTime = DictionaryConvert.floatValue(Config, "upperLimitTime");
    }
}
