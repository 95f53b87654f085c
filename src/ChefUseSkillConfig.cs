/*
 * Builds a skill configuration from a dictionary: scalar settings plus up to three per-level skill
 * lists for auto attack, buy and attack. A list is built only when its key maps to a dictionary;
 * otherwise that list stays null. Each list that is built sets its bit in option, and the contains
 * methods test those bits.
 */
using System.Collections.Generic;

public class ChefUseSkillConfig
{
    public int id { get; private set; }
    public ChefSkillOption option { get; private set; }

    public bool autoTrigger { get; private set; }
    public int limitTime { get; private set; }
    public int refreshTime { get; private set; }
    public int level { get; private set; }
    public List<ChefAutoAttackSkillConfig> autoAttack { get; private set; }
    public List<ChefRateSkillConfig> buy { get; private set; }
    public List<ChefAttackSkillConfig> attack { get; private set; }

    public void reloadConfig(Dictionary<string, object> config)
    {
        id = DictionaryConvert.intValue(config, "id");
        // Reset here because reloadSkillConfig ORs bits into option, so a reload would otherwise
        // keep flags from an earlier config.
        option = ChefSkillOption.None;

        autoTrigger = DictionaryConvert.boolValue(config, "autoTrigger");
        limitTime = DictionaryConvert.intValue(config, "limitTime");
        refreshTime = DictionaryConvert.intValue(config, "refreshTime");
        // level has to be set before the lists below, because it decides how many entries each
        // list gets.
        level = DictionaryConvert.intValue(config, "level");

        autoAttack = reloadSkillConfig<ChefAutoAttackSkillConfig>(config, "autoAttack", ChefSkillOption.AutoAttack);
        buy = reloadSkillConfig<ChefRateSkillConfig>(config, "buy", ChefSkillOption.Buy);
        attack = reloadSkillConfig<ChefAttackSkillConfig>(config, "attack", ChefSkillOption.Attack);
    }

    public List<T> reloadSkillConfig<T>(Dictionary<string, object> config, string key, ChefSkillOption option) where T : ChefBaseSkillConfig, new()
    {
        Dictionary<string, object> data = DictionaryConvert.dictionaryValue(config, key);
        if (data == null)
        {
            return null;
        }
        this.option |= option;
        List<T> result = new List<T>();
        // Each entry reads the same dictionary with its own index, so level 3 gives entries for 0,
        // 1 and 2. Level 0 gives an empty list, but the option bit is still set.
        for (int i = 0; i < level; ++i)
        {
            T skillConfig = new T();
            skillConfig.reloadConfig(data, i);
            result.Add(skillConfig);
        }
        return result;
    }

    bool containsOption(ChefSkillOption o)
    {
        return (option & o) > 0;
    }

    public bool containsAutoAttackSkill()
    {
        return containsOption(ChefSkillOption.AutoAttack);
    }

    public bool containsBuySkill()
    {
        return containsOption(ChefSkillOption.Buy);
    }

    public bool containsAttackSkill()
    {
        return containsOption(ChefSkillOption.Attack);
    }
}
