/// <summary>
/// Builds display data for one chef. The constructor stores its id, localized name and description,
/// and current upgrade cost, then updateSkillDesc makes one ChefUISkillDesc for each skill category
/// the chef's config has, in a fixed order. Each entry holds two localized, formatted strings.
/// getSkillDesc joins string1 of every entry when the chef is unlocked and string2 when it is not.
/// Values come from the level-resolved skill entries on ChefData, so the text matches the current
/// level only when updateSkillDesc runs again after a level change.
/// </summary>
public class ChefUISkillDesc
{
    public string string1;
    public string string2;
    public string string3;

}
public class ChefUIData
{
    EducationData mainData;
    public ChefData data;
    int id;
    public string idString;
    public string name;
    public string desc;
    public double gem;
    public string gemString;
    public System.Collections.Generic.List<ChefUISkillDesc> skillDescs
    {
        get;
        private set;
    }

    public string FullUrl
    {
        get
        {
            return SingletonData<FileUtils>.Instance.GetFullPath(data.Config.icon);
        }
    }
    public bool isUnlock
    {
        get
        {
            return this.data.status == ChefStatus.Unlock;
        }
    }
    public bool needPlayeAni = false;
    public ChefUIData(ChefData data, EducationData mainData)
    {
        this.mainData = mainData;
        this.data = data;
        id = this.data.id;
        idString = id.ToString();
        name = Common.LocalizedStringForKey(this.data.Config.name);
        desc = Common.LocalizedStringForKey(this.data.Config.desc);
        // A snapshot taken at construction; updateSkillDesc does not refresh gem or gemString.
        gem = this.data.upgradeCost ;
        gemString = gem.ToString();

        skillDescs = new System.Collections.Generic.List<ChefUISkillDesc>();
        updateSkillDesc();
    }
    public void updateSkillDesc()
    {
        // Clearing first makes repeated calls rebuild the list instead of appending duplicates.
        skillDescs.Clear();
        if (data.Config.skillConfig.containsOutputSkill())
        {
            var desc = new ChefUISkillDesc();

            // Casting to int truncates, so extra 0.125 gives 12 rather than 12.5.
            var percent = (int)(data.output.extra * 100);
            var goldPercent = (int)(data.output.addition * 100);
            var des = string.Format(Common.LocalizedStringForKey("chefOutputAbilityDesc"), percent, goldPercent);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefOutputAbilityDescLevel1"), goldPercent);
            desc.string2 = des2;

            skillDescs.Add(desc);
        }
        // containsUseSkill is tested first because useSkillConfig, and the autoAttack accessor
        // that reads it, are null-backed for chefs without an active skill.
        if (data.Config.containsUseSkill && this.data.Config.useSkillConfig.containsAutoAttackSkill())
        {
            var desc = new ChefUISkillDesc();

            float baseOutputIncreaseByAutoAttack = this.data.autoAttack.extra;
            float refreshTime = this.data.Config.useSkillConfig.refreshTime;
            // Each value is divided and rounded to one decimal; for example, a refreshTime of 5400
            // divided by 3600 gives 1.5, and an autoAttack time of 90 divided by 60 gives 1.5.
            var baseOutPercent = System.Math.Round(baseOutputIncreaseByAutoAttack / 60.0f, 1);
            var refreshTimeHour = System.Math.Round(refreshTime / 3600.0f, 1);
            var durationTime = System.Math.Round(this.data.autoAttack.time / 60.0f, 1);
            var des = string.Format(Common.LocalizedStringForKey("chefAutoAttackAbilityDesc"), baseOutPercent, refreshTimeHour, durationTime);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefAutoAttackAbilityDescLevel1"), durationTime, refreshTimeHour);
            desc.string2 = des2;

            skillDescs.Add(desc);


        }
        if (data.Config.skillConfig.containsTimeAttackSkill())
        {
            var desc = new ChefUISkillDesc();

            var baseOutput = data.timeAttack.extra;
            // The multiplier is shown as rate + 1, so rate 0.5 appears as 1.5.
            var multiple = this.data.timeAttack.rate + 1;
            var des = string.Format(Common.LocalizedStringForKey("chefTimeAttackAbilityDesc"), baseOutput, data.timeAttack.time, multiple);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefTimeAttackAbilityDescLevel1"), multiple, data.timeAttack.time);
            desc.string2 = des2;


            skillDescs.Add(desc);



        }
        if (data.Config.skillConfig.containsTapAttackSkill())
        {
            var desc = new ChefUISkillDesc();

            var base_ = this.data.tapAttack.extra;
            // The same rate + 1 display rule as the time attack entry, paired with the fixed tap
            // count.
            var multiple = data.tapAttack.rate + 1;
            var des = string.Format(Common.LocalizedStringForKey("chefTapAttackAbilityDesc"), base_, data.tapAttack.count, multiple);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefTapAttackAbilityDescLevel1"), multiple, data.tapAttack.count);
            desc.string2 = des2;


            skillDescs.Add(desc);
        }
        if (data.Config.skillConfig.containsCompoundSkill())
        {
            var desc = new ChefUISkillDesc();

            // The absolute value makes a negative extra display as a positive percentage.
            var percentage = System.Math.Abs(data.compound.extra);
            var seconds = data.compound.time;
            var des = string.Format(Common.LocalizedStringForKey("chefCompoundAbilityDesc"), percentage, seconds);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefCompoundAbilityDescLevel1"), seconds);
            desc.string2 = des2;

            skillDescs.Add(desc);
        }
        if (data.Config.skillConfig.containsProduceReduceSkill())
        {
            var desc = new ChefUISkillDesc();

            // rate 0.25 is shown as 25, with the int cast truncating any fraction.
            var des = string.Format(Common.LocalizedStringForKey("chefProduceReduceAbilityDesc"), (int)(data.produceReduce.rate * 100));

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefProduceReduceAbilityDescLevel1"), (int)(data.produceReduce.rate * 100));
            desc.string2 = des2;

            skillDescs.Add(desc);

        }
        if (data.Config.skillConfig.containsGoldRewardSkill())
        {
            var desc = new ChefUISkillDesc();

            var base1 = (int)(data.goldReward.extra * 100);
            // The addition is shown offset by one whole, so addition 0.25 appears as 125.
            var ad1 = (int)((data.goldReward.addition + 1) * 100);
            var des = string.Format(Common.LocalizedStringForKey("chefGoldRewardAbilityDesc"), base1, ad1);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefGoldRewardAbilityDescLevel1"), ad1);
            desc.string2 = des2;

            skillDescs.Add(desc);
        }
        // As with auto attack, the containsUseSkill check guards the null useSkillConfig.
        if (data.Config.containsUseSkill && data.Config.useSkillConfig.containsBuySkill())
        {
            var desc = new ChefUISkillDesc();

            var extra = (int)(data.buy.extra * 100);
            // Negating and then taking the absolute value shows either sign as positive, so rate
            // -0.25 appears as 25.
            var percent = (int)System.Math.Abs(data.buy.rate * -1 * 100);
            var des = string.Format(Common.LocalizedStringForKey("chefBuyAbilityDesc"), extra, percent);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefBuyAbilityDescLevel1"), percent);
            desc.string2 = des2;


            skillDescs.Add(desc);


        }
        if (data.Config.skillConfig.containsOfflineTimeSkill())
        {
            var desc = new ChefUISkillDesc();

            // Both values are divided by 3600 and rounded to one decimal, so 7200 shows as 2.
            var extra = System.Math.Round(data.offlineTime.extra / 3600.0f, 1);
            var baseTime = System.Math.Round(data.offlineTime.time / 3600.0f , 1);
            var des = string.Format(Common.LocalizedStringForKey("chefOfflineTimeAbilityDesc"), extra, baseTime);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefOfflineTimeAbilityDescLevel1"), baseTime);
            desc.string2 = des2;
            skillDescs.Add(desc);
        }
        if (data.Config.skillConfig.containsOfflineSkill())
        {
            var desc = new ChefUISkillDesc();

            var base1 = (int)(data.offline.extra * 100);
            var ad = (int)(data.offline.addition * 100);
            var des = string.Format(Common.LocalizedStringForKey("chefOfflineAbilityDesc"), base1, ad);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefOfflineAbilityDescLevel1"), ad);
            desc.string2 = des2;
            skillDescs.Add(desc);
        }
        if (data.Config.containsUseSkill && data.Config.useSkillConfig.containsAttackSkill())
        {
            var desc = new ChefUISkillDesc();

            var base_ = data.attack.extra;
            // The interval comes from the use skill's shared refreshTime rather than from a
            // per-level entry.
            var time = data.Config.useSkillConfig.refreshTime;
            var hour = System.Math.Round(time / 3600.0f, 1);
            var count_ = data.attack.count;
            var des = string.Format(Common.LocalizedStringForKey("chefAttackAbilityDesc"), base_, hour, count_);

            desc.string1 = des;
            var des2 = string.Format(Common.LocalizedStringForKey("chefAttackAbilityDescLevel1"), count_, hour);
            desc.string2 = des2;

            skillDescs.Add(desc);
        }
    }
    /// <summary>
    /// Entries are concatenated with no separator, in the order updateSkillDesc added them.
    /// </summary>
    public string getSkillDesc()
    {
        var str = new System.Text.StringBuilder();


        foreach (var ss in this.skillDescs)
        {
            // The same unlock state applies to every entry, so the output uses either all string1
            // values or all string2 values.
            if (data.isUnlock)
            {
                str.Append(ss.string1);
            }
            else
            {
                str.Append(ss.string2);
            }

        }

        return str.ToString();
    }

}
