/*
 * Holds the runtime state of one chef: id, unlock status, selection, level and optional
 * active-skill state. It is built either as a new chef from a ChefConfig (locked, level 1) or
 * restored from saved data plus the config table, and toDictionary writes it back out. The skill
 * accessors pick the entry for the current level from the config's per-level lists.
 * updateByNtpTime forwards a time value to the active-skill state when the chef has one.
 */
using System.Collections.Generic;
using UnityEngine;
public class ChefStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlocking = 2;
    public const int Unlock = 3;
}
public class ChefId
{
    public const int ChefId1 = 1;
    public const int ChefId2 = 2;
    public const int ChefId3 = 3;
    public const int ChefId4 = 4;
    public const int ChefId5 = 5;
    public const int ChefId6 = 6;
    public const int ChefId7 = 7;
    public const int ChefId8 = 8;
    public const int ChefId9 = 9;
    public const int ChefId10 = 10;
}

public class ChefData
{
    public ChefData()
    {

    }

    public static List<ChefData> ExtraUseSkillChefDatas = new List<ChefData>();

    public ChefConfig Config;
    public int id { get; private set; }
    public int status;
    public bool selected;
    public int level;

    public float currentTimeAttackDelay;
    public int currentTapAttackCount;

    public float currentCompundDelay;

    public ChefUseSkillData useSkillData;
    public bool containsUseSkill
    {
        get
        {
            return this.Config.containsUseSkill;
        }
    }
    public bool isMaxLevel
    {
        get
        {
            // The config's level is the number of levels, so reaching it means no further upgrade.
            return this.level >= this.Config.level;
        }
    }
    public int upgradeCost
    {
        get
        {
            // Reads the cost at index level - 1, capped at the last entry; level 2 reads
            // costList[1], and any level past the array reads the final cost.
            return this.Config.costList[Mathf.Min(this.level - 1, this.Config.costList.Length-1)];
        }
    }
    public bool isUnlock
    {
        get
        {
            return this.status == ChefStatus.Unlock;
        }
    }

    public void reloadDataByData(Dictionary<string, object> config, Dictionary<int, ChefConfig> chefConfigs)
    {
        id = config.intValue("id", 0);
        status = config.intValue("status", ChefStatus.None);
        selected = config.boolValue("selected", false);
        level = config.intValue("level", 0);

        ChefConfig cc = null;
        // An unknown id falls back to the config with id 1, while the id field keeps the saved
        // value.
        if(!chefConfigs.TryGetValue(id, out cc ))
        {
            cc = chefConfigs[1];
        }

        Config = cc;

        // Active-skill state exists only when the config defines a use skill. It is restored from
        // a saved "useSkill" entry if one is present, and otherwise starts from config defaults.
        if (containsUseSkill)
        {
            useSkillData = new ChefUseSkillData();
            useSkillData.chefData = this;
            if (config.ContainsKey("useSkill"))
            {
                 useSkillData.reloadDataByData(config["useSkill"].toDictionary(), this.Config.useSkillConfig);
            }
            else
            {
                useSkillData.reloadDataByConfig(this.Config.useSkillConfig);
            }
        }

        // Allocates cacheData; toDictionary writes into it, so one of the two reload methods must
        // run before toDictionary.
        updateValue();

    }

    public void reloadDataByConfig(ChefConfig config)
    {
        this.Config = config;
        this.id = this.Config.id;
        this.status = ChefStatus.Lock;
        this.selected = false;
        this.level = 1;

        if (containsUseSkill)
        {
            useSkillData = new ChefUseSkillData();
            useSkillData.chefData = this;
            useSkillData.reloadDataByConfig(config.useSkillConfig);
        }


        updateValue();

    }
    Dictionary<string, object> cacheData;
    void updateValue()
    {
        cacheData = new Dictionary<string, object>();


    }
    public bool updateByNtpTime(int ntpTime)
    {
        // Chefs without an active skill report false and do no work.
        if (this.useSkillData == null) return false;
        return this.useSkillData.updateByNtpTime(ntpTime);
    }

    public Dictionary<string, object> toDictionary()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["selected"] = selected;
        cacheData["level"] = level;
        // The "useSkill" key is written only for chefs whose config has an active skill, matching
        // what reloadDataByData expects to read back.
        if (containsUseSkill)
        {
             cacheData["useSkill"] = useSkillData.toDictionary();
        }

        return cacheData;
    }

    public ChefAdditionSkillConfig output
    {
        get
        {
            return getSkillConfig<ChefAdditionSkillConfig>(this.Config.skillConfig.output);
        }
    }
    public ChefAutoAttackSkillConfig autoAttack
    {
        get
        {
            // Reads useSkillConfig, which is null for chefs without an active skill, so callers
            // must check containsUseSkill first.
            return getSkillConfig<ChefAutoAttackSkillConfig>(this.Config.useSkillConfig.autoAttack);
        }
    }
    public ChefTimeAttackSkillConfig timeAttack
    {
        get
        {
            return this.getSkillConfig<ChefTimeAttackSkillConfig>(this.Config.skillConfig.timeAttack);
        }
    }
    public ChefTapAttackSkillConfig tapAttack
    {
        get
        {
            return this.getSkillConfig<ChefTapAttackSkillConfig>(this.Config.skillConfig.tapAttack);
        }
    }
    public ChefTimeSkillConfig compound
    {
        get
        {
            return this.getSkillConfig<ChefTimeSkillConfig>(this.Config.skillConfig.compound);
        }
    }
    public ChefRateSkillConfig produceReduce
    {
        get
        {
            return this.getSkillConfig<ChefRateSkillConfig>(this.Config.skillConfig.produceReduce);
        }
    }
    public ChefAdditionSkillConfig goldReward
    {
        get
        {
            return this.getSkillConfig<ChefAdditionSkillConfig>(this.Config.skillConfig.goldReward);
        }
    }
    public ChefRateSkillConfig buy
    {
        get
        {
            return getSkillConfig<ChefRateSkillConfig>(this.Config.useSkillConfig.buy);
        }
    }
    public ChefTimeSkillConfig offlineTime
    {
        get
        {
            return this.getSkillConfig<ChefTimeSkillConfig>(this.Config.skillConfig.offlineTime);
        }
    }
    public ChefAdditionSkillConfig offline
    {
        get
        {
            return this.getSkillConfig<ChefAdditionSkillConfig>(this.Config.skillConfig.offline);
        }
    }
    public ChefAttackSkillConfig attack
    {
        get
        {
            return getSkillConfig<ChefAttackSkillConfig>(this.Config.useSkillConfig.attack);
        }
    }

    /// <summary>
    /// Index is level - 1 clamped to [0, Count - 1], so a 5-entry list at level 7 returns entry 4
    /// and level 0 returns entry 0. Lists are null for categories the skill config lacks, so
    /// callers check the matching containsXSkill method first.
    /// </summary>
    T getSkillConfig<T>(List<T> list)
    {
        return list[Mathf.Clamp(level - 1, 0, list.Count - 1)];
    }

}
