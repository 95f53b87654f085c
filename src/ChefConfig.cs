/*
 * Turns loosely typed config dictionaries into read-only chef definitions. ChefConfig.reloadConfig
 * reads its scalar fields, expands a per-level cost array and maps the type string onto ChefType
 * codes. It then resolves a passive skill and an optional active skill from lookup tables passed
 * in, so those tables must be loaded before any chef. ChefSkillConfig builds one list per skill
 * category, with one entry per level, and records which categories exist in a flag set. Each
 * leveled entry derives from ChefBaseSkillConfig, and most subclasses compute a value as base plus
 * extra times level index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Integer codes stored in ChefConfig.type; reloadConfig assigns them from the config's "type"
/// string.
/// </summary>
public class ChefType
{
    public const int None = 0;
    public const int Subscription = 1;
    public const int Resource = 2;
    public const int Shop = 3;
    public const int Event = 4;
    public const int Friend = 5;
   
}

public class ChefConfig
{
    public ChefConfig()
    {

    }

    public Dictionary<string, object> Config { get; private set; }
    public int id { get; private set; }
    public int stage { get; private set; }
    public int weight { get; private set; }
    public int[] costList { get; private set; }
    public int level { get; private set; }
    public int type { get; private set; }
    public ChefSkillConfig skillConfig { get; private set; }
    public ChefUseSkillConfig useSkillConfig { get; private set; }
    /// <summary>
    /// True only when the config's useSkill id was found in the useSkillConfigs table during
    /// reloadConfig.
    /// </summary>
    public bool containsUseSkill
    {
        get
        {
            return useSkillConfig !=null;
        }
    }
    public string name { get; private set; }
    public string desc { get; private set; }
    public string icon { get; private set; }
    public string spineName { get; private set; }
    public int order { get; private set; }

    public void reloadConfig(Dictionary<string, object> config, 
        Dictionary<int, ChefSkillConfig> skillConfigs,
        Dictionary<int, ChefUseSkillConfig> useSkillConfigs)
    {
        this.Config = config;
        id = Config.intValue("id", 0);
        stage = Config.intValue("stage", 0);
        weight = Config.intValue("weight", 0);
        level = Config.intValue("level", 0);
        order = Config.intValue("order", 0);

        name = Config.stringValue("name");
        desc = Config.stringValue("desc");
        icon = Config.stringValue("icon");
        spineName = Config.stringValue("spineName");

        // The level field must already be read, because costList gets exactly level entries.
        var costs = Config.listValue("cost");
        costList = new int[level];
        for(var i = 0; i < level; i++)
        {
            // Indexes past the end of the cost list reuse its last entry, so level 5 with costs
            // [10, 20, 30] gives [10, 20, 30, 30, 30].
            costList[i] = costs[Mathf.Clamp(i, 0, costs.Count - 1)].toInt();
        }

        // Matching is exact and case-sensitive; a missing or unrecognised string falls through to
        // ChefType.None.
        var typeStr = Config.stringValue("type");
        if(typeStr == "event")
        {
            type = ChefType.Event;
        }
        else if(typeStr == "resource")
        {
            type = ChefType.Resource;

        }
        else if(typeStr == "subscription")
        {
            type = ChefType.Subscription;

        }
        else if (typeStr == "friend")
        {
            type = ChefType.Friend;

        }
        else if (typeStr == "shop")
        {
            type = ChefType.Shop;

        }
        else
        {
            type = ChefType.None;
        }

        // The skill id, which defaults to 0 when absent, must exist in skillConfigs, because the
        // Dictionary indexer throws KeyNotFoundException for a missing key.
        skillConfig = skillConfigs[config.intValue("skill", 0)];

        var userSkill = config.intValue("useSkill", 0);
        ChefUseSkillConfig chefUseSkillConfig = null;
        // TryGetValue leaves null on a miss, which makes the active skill optional;
        // containsUseSkill reports this null check.
        useSkillConfigs.TryGetValue(userSkill, out chefUseSkillConfig);
        useSkillConfig = chefUseSkillConfig;

    }

}

public class ChefSkillConfig
{
    public ChefSkillConfig()
    {

    }

    public int id { get; private set; }
    /// <summary>
    /// A bit set of ChefSkillOption values, one bit for each category list that the config actually
    /// defines.
    /// </summary>
    public ChefSkillOption option { get; private set; }
    public int level { get; private set; }
    public List<ChefAdditionSkillConfig> output { get; private set; }
    public List<ChefTimeAttackSkillConfig> timeAttack { get; private set; }
    public List<ChefTapAttackSkillConfig> tapAttack { get; private set; }
    public List<ChefTimeSkillConfig> compound { get; private set; }
    public List<ChefRateSkillConfig> produceReduce { get; private set; }
    public List<ChefAdditionSkillConfig> goldReward { get; private set; }
    public List<ChefTimeSkillConfig> offlineTime { get; private set; }
    public List<ChefAdditionSkillConfig> offline { get; private set; }

    /// <summary>
    /// Reads level before building the lists, since each list gets level entries. It resets option
    /// to None first, so reloading an instance does not keep flags from earlier data.
    /// </summary>
    public void reloadConfig(Dictionary<string, object> config)
    {
        id = config.intValue("id", 0);
        this.option = ChefSkillOption.None;
        level = config.intValue("level");

        output = reloadSkillConfig<ChefAdditionSkillConfig>(config, "output", ChefSkillOption.Output);
        timeAttack = reloadSkillConfig<ChefTimeAttackSkillConfig>(config, "timeAttack", ChefSkillOption.TimeAttack);
        tapAttack = reloadSkillConfig<ChefTapAttackSkillConfig>(config, "tapAttack", ChefSkillOption.TapAttack);
        compound = reloadSkillConfig<ChefTimeSkillConfig>(config, "compound", ChefSkillOption.Compound);
        goldReward = reloadSkillConfig<ChefAdditionSkillConfig>(config, "goldReward", ChefSkillOption.GoldReward);
        produceReduce = reloadSkillConfig<ChefRateSkillConfig>(config, "produceReduce", ChefSkillOption.ProduceReduce);
        offlineTime = reloadSkillConfig<ChefTimeSkillConfig>(config, "offlineTime", ChefSkillOption.OfflineTime);
        offline = reloadSkillConfig<ChefAdditionSkillConfig>(config, "offline", ChefSkillOption.Offline);
    }

    /// <summary>
    /// Returns null and leaves the flag unset when the key is absent. Otherwise it sets the flag
    /// and builds level entries from the same sub-dictionary, passing each entry its index. For
    /// level 3 the entries get indexes 0, 1 and 2, and level 0 yields an empty list with the flag
    /// still set.
    /// </summary>
    public List<T> reloadSkillConfig<T>(Dictionary<string, object> config,string key,ChefSkillOption option) where T : ChefBaseSkillConfig,new()
    {
        
        var skillConfig = config.dictionaryValue(key);
        if (skillConfig == null) return null;

        this.option |= option;

        var skillConfigs = new List<T>();
        for(var i = 0; i < level; i++)
        {
            var skill = new T();
            skill.reloadConfig(skillConfig, i);
            skillConfigs.Add(skill);
        }
        return skillConfigs;
    }

    /// <summary>
    /// True when any bit of o is set in option; the containsXSkill methods below each test one
    /// category this way.
    /// </summary>
    private bool containsOption(ChefSkillOption o)
    {
        return ((this.option & o) > 0);
    }
    public bool containsOutputSkill()
    {
        return this.containsOption(ChefSkillOption.Output);
    }
    public bool containsTimeAttackSkill()
    {
        return this.containsOption(ChefSkillOption.TimeAttack);
    }

    public bool containsTapAttackSkill()
    {
        return this.containsOption(ChefSkillOption.TapAttack);
    }

    public bool containsCompoundSkill()
    {
        return this.containsOption(ChefSkillOption.Compound);
    }

    public bool containsProduceReduceSkill()
    {
        return this.containsOption(ChefSkillOption.ProduceReduce);
    }
    public bool containsGoldRewardSkill()
    {
        return this.containsOption(ChefSkillOption.GoldReward);
    }

    public bool containsOfflineTimeSkill()
    {
        return this.containsOption(ChefSkillOption.OfflineTime);
    }

    public bool containsOfflineSkill()
    {
        return this.containsOption(ChefSkillOption.Offline);
    }


}

/// <summary>
/// Base for every leveled skill entry; subclasses call base.reloadConfig first because their values
/// depend on extra.
/// </summary>
public class ChefBaseSkillConfig
{
    public ChefBaseSkillConfig()
    {

    }
    /// <summary>
    /// Per-level increment read from "extra"; the subclasses multiply it by the entry's level
    /// index.
    /// </summary>
    public float extra;
    public virtual void reloadConfig(Dictionary<string, object> config, int index)
    {
        this.extra = config.floatValue("extra");
    }
}

public class ChefRateSkillConfig : ChefBaseSkillConfig
{
    public ChefRateSkillConfig()
    {

    }

    public float rate { get; private set; }

    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);

        // For example, rate 0.5, extra 0.1 and index 2 give 0.5 + 0.2 = 0.7.
        this.rate = config.floatValue("rate") + extra * index;
    }
}

public class ChefTimeSkillConfig : ChefBaseSkillConfig
{
    public ChefTimeSkillConfig()
    {

    }
    public int time { get; private set; }
    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);

        // extra is cast to int before multiplying, so its fraction is dropped: extra 2.5 at index
        // 3 adds 2 * 3 = 6, not 7.5.
        this.time = config.intValue("time")+ (int)extra * index;
    }
}

public class ChefAdditionSkillConfig : ChefBaseSkillConfig
{
    public ChefAdditionSkillConfig()
    {
    }

    public float addition { get; private set; }

    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);

        // Grows linearly per level, so addition 0.2 with extra 0.05 gives 0.2, 0.25, 0.3 at
        // indexes 0, 1, 2.
        this.addition = config.floatValue("addition") + extra * index;
    }
}
public class ChefIntervakSkillConfig : ChefBaseSkillConfig
{
    public ChefIntervakSkillConfig()
    {
    }

    public float interval { get; private set; }

    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);

        // Same base plus extra times index rule as the other float values.
        this.interval = config.floatValue("interval") + extra * index;
    }
}

public class ChefCountSkillConfig : ChefBaseSkillConfig
{
    public ChefCountSkillConfig()
    {
    }

    public int count { get; private set; }

    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);

        // Truncates extra to int just as ChefTimeSkillConfig does, so a fractional extra below 1
        // adds nothing per level.
        this.count = config.intValue("count") + (int)extra * index;
    }
}

/// <summary>
/// time scales per level through the base class, while interval stays the same at every level.
/// </summary>
public class ChefAutoAttackSkillConfig : ChefTimeSkillConfig
{
    public ChefAutoAttackSkillConfig()
    {

    }
    public float interval { get; private set; }

    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);

        this.interval = config.floatValue("interval");
    }
}

public class ChefTimeAttackSkillConfig : ChefRateSkillConfig
{
    public ChefTimeAttackSkillConfig()
    {

    }

    /// <summary>
    /// Only rate, inherited from ChefRateSkillConfig, scales with level; time is read as-is for
    /// every level.
    /// </summary>
    public int time { get; private set; }
    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);
        this.time = config.intValue("time");
    }
}

public class ChefTapAttackSkillConfig : ChefRateSkillConfig
{
    public ChefTapAttackSkillConfig()
    {

    }

    /// <summary>
    /// count is the same at every level; only the inherited rate scales with level.
    /// </summary>
    public int count { get; private set; }

    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);
        this.count = config.intValue("count");
    }
}

/// <summary>
/// count scales per level through ChefCountSkillConfig, while interval is fixed.
/// </summary>
public class ChefAttackSkillConfig : ChefCountSkillConfig
{
    public ChefAttackSkillConfig()
    {
    }

    public float interval { get; private set; }

    public override void reloadConfig(Dictionary<string, object> config, int index)
    {
        base.reloadConfig(config, index);

        this.interval = config.floatValue("interval");
    }
}
