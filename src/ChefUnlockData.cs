/*
 * Tracks a position in a ChefUnlockConfig's sequence array and saves it to a dictionary.
 * reloadData restores the index from saved parameters, or starts at 0 when parameters are null.
 * Either path recreates the cache that toDictionary writes into, so a reload must run before
 * toDictionary.
 */
using System.Collections.Generic;

public class ChefUnlockData
{
    public ChefUnlockConfig Config;
    public int sequenceIndex;

    private Dictionary<string, object> cacheData;

    public bool hasSequenceId
    {
        get
        {
            // Becomes false once the index reaches the array length, and reading sequenceId after
            // that would index past the end of the array.
            return sequenceIndex < Config.sequence.Length;
        }
    }

    public int sequenceId
    {
        get
        {
            return Config.sequence[sequenceIndex];
        }
    }

    public void reloadData(Dictionary<string, object> parameters, ChefUnlockConfig config)
    {
        if (parameters == null)
        {
            reloadDataByConfig(config);
        }
        else
        {
            reloadDataByData(parameters, config);
        }
    }

    public void reloadDataByData(Dictionary<string, object> parameters, ChefUnlockConfig config)
    {
        this.Config = config;
        sequenceIndex = DictionaryConvert.intValue(parameters, "sequenceIndex");
        updateValue();
    }

    public void reloadDataByConfig(ChefUnlockConfig config)
    {
        this.Config = config;
        sequenceIndex = 0;
        updateValue();
    }

    private void updateValue()
    {
        cacheData = new Dictionary<string, object>();
    }

    public Dictionary<string, object> toDictionary()
    {
        cacheData["sequenceIndex"] = sequenceIndex;
        return cacheData;
    }
}
