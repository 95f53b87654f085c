/*
 * Loads the raw config dictionary and turns its "cost" and "sequence" lists into integer arrays,
 * converting each element with ObjectConvert.toInt.
 */
using System.Collections.Generic;

public class ChefUnlockConfig
{
    public Dictionary<string, object> Config { get; private set; }
    public int[] costList
    {
        get;
        private set;
    }
    public int[] sequence
    {
        get;
        private set;
    }

    public void reloadConfig(Dictionary<string, object> config)
    {
        Config = config;

        // Each array is sized to its list's count and keeps the list's order, so an empty list
        // gives an empty array.
        List<object> costList = DictionaryConvert.listValue(Config, "cost");
        this.costList = new int[costList.Count];
        for (int i = 0; i < this.costList.Length; ++i)
        {
            this.costList[i] = ObjectConvert.toInt(costList[i]);
        }

        List<object> sequence = DictionaryConvert.listValue(Config, "sequence");
        this.sequence = new int[sequence.Count];
        for (int i = 0; i < this.sequence.Length; ++i)
        {
            this.sequence[i] = ObjectConvert.toInt(sequence[i]);
        }
    }
}
