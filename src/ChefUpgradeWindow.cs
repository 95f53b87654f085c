/*
 * Lets the player spend gems to upgrade one chef and, for chefs whose use skill is not
 * auto-triggered, activate that skill. OnInit wires both buttons, caches the chef's UI data and
 * subscribes to the five skill-timer events and to educationData.upgradeChefEvent. It then draws
 * the view with reloadView; Dispose removes the same subscriptions. An upgrade charges gems and
 * calls upgardeChef. The resulting upgradeChefEvent for this chef rebuilds the UI data and redraws
 * the window. The skill-timer events redraw only the activate button.
 */
using GameSDK;

public class ChefUpgradeWindow : PopupWindow<ChefUI.ChefUpgradeMainNode>
{
	private BaseUISource _uiSource;
    private ChefData _chefData;
    private ChefUIData _chefUIData;

    public ChefUpgradeWindow(ChefData chefData)
    {
        this._uiSource = new BaseUISource(true, new string[]
        {
            "ChefUI"
        }, null);
        AddUISource(this._uiSource);
        PackageName = "ChefUI";
        ResourceName = "ChefUpgradeMainNode";
        windowAniType = WindowAniType.Normal;
        this._chefData = chefData;
    }

    public override void Dispose()
    {
        // Mirrors registerChefSkillEvent with the same containsUseSkill guard, so exactly the
        // handlers that were added get removed.
        removeRegisterChefSkillEvent(_chefData);
        educationData.upgradeChefEvent -= upgradeChefEvent;
        this._uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        mainNode.adapterNode.mainNode.activateBtn.onClick.Add(activateBtnEvent);
        // Cached for reloadView, and replaced in upgradeChefEvent after each level-up.
        _chefUIData = EducationUI.EducationNode.Instance.mainData.getChefUIData(_chefData);

        mainNode.adapterNode.mainNode.upgradeBtn.onClick.Add(upgradeEvent);

        registerChefSkillEvent(_chefData);
        reloadView();
        // Subscribed after the first draw; later draws are driven by upgrade events.
        educationData.upgradeChefEvent += upgradeChefEvent;
    }

    private void upgradeChefEvent(ChefData data)
    {
        // The event fires for any chef's upgrade; only one whose id matches this window's chef
        // causes a redraw.
        if (_chefData == null || _chefData.id != data.id)
        {
            return;
        }
        _chefUIData = EducationUI.EducationNode.Instance.mainData.getChefUIData(_chefData);
        // Refreshes the skill text so that getSkillDesc in reloadView shows the new level's
        // values.
        _chefUIData.updateSkillDesc();
        reloadView();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void reloadView()
    {
        if (_chefData == null || _chefUIData == null)
        {
            return;
        }
        
        ChefUI.ChefUpgradeNode node = mainNode.adapterNode.mainNode;
        // Reset on every draw because the max-level branch below turns it off.
        node.upgradeBtn.touchable = true;
        node.upgradeBtn.countLabel.text = ObjectConvert.toMPString(_chefData.upgradeCost);
        //检测开始
        bool buyCondition = EducationUI.EducationNode.Instance.mainData.checkUpgradeChef(_chefData);
        // The max-level check comes first, so a max-level chef shows "maxLevel" even with enough
        // gems. The "notEnough" page keeps the button touchable, so a click reaches upgradeEvent
        // and opens the shop.
        if (_chefData.isMaxLevel)
        {
            node.upgradeBtn.status.selectedPage = "maxLevel";
            node.upgradeBtn.touchable = false;
        }
        else if (buyCondition == false)
        {
            node.upgradeBtn.status.selectedPage = "notEnough";
        }
        else
        {
            node.upgradeBtn.status.selectedPage = "normal";
        }
        //检测结束
        
        node.iconNode.levelLabel.text = string.Format(Common.LocalizedStringForKey("Lv.{0}"), _chefData.level);
        node.iconNode.iconNode.url = _chefUIData.FullUrl;
        node.nameLabel.text = _chefUIData.name;
        node.descLabel.text = _chefUIData.getSkillDesc();
        // Page 0 is for an unlocked chef with a manually triggered skill, page 1 for any other
        // unlocked chef, and "nothing" for every other status.
        if (_chefData.status == ChefStatus.Unlock
            && _chefData.containsUseSkill
            && _chefData.Config.useSkillConfig.autoTrigger == false)
        {
            mainNode.adapterNode.mainNode.onlyUpgradeStatus.selectedIndex = 0;
        }
        else if (_chefData.status == ChefStatus.Unlock)
        {
            mainNode.adapterNode.mainNode.onlyUpgradeStatus.selectedIndex = 1;
        }
        else
        {
            mainNode.adapterNode.mainNode.onlyUpgradeStatus.selectedPage = "nothing";
        }

        // The activate button is redrawn only for manual skills, and this happens even when the
        // chef is not unlocked.
        if (_chefData.containsUseSkill && _chefData.Config.useSkillConfig.autoTrigger == false)
        {
            reloadActivateBtnView();
        }
    }

    private void reloadActivateBtnView()
    {
        if (_chefData.useSkillData.status == (int)UseSkillStatus.WorkEffectLock)
        {
            mainNode.adapterNode.mainNode.activateBtn.status.selectedPage = "effect";
            
            // The remaining time is truncated to int and shown with the minute clock format; the
            // cooldown branch below uses the hour format.
            float time = _chefData.useSkillData.displayLimitTime;
            mainNode.adapterNode.mainNode.activateBtn.effectTimeLabel.text = DateTimeFormatter.ClockMinute.GetFormatString((int)time);
        }
        else if (_chefData.useSkillData.status == (int)UseSkillStatus.ButtonCdLock)
        {
            mainNode.adapterNode.mainNode.activateBtn.status.selectedPage = "cooldown";
            float time = _chefData.useSkillData.displayRefreshTime;
            mainNode.adapterNode.mainNode.activateBtn.cooldownTimeLabel.text = DateTimeFormatter.ClockHour.GetFormatString((int)time);
        }
        else
        {
            mainNode.adapterNode.mainNode.activateBtn.status.selectedPage = "normal";
        }
    }

   /// <summary>
    /// 升级厨师事件
    /// </summary>
    private void upgradeEvent()
    {
        if (_chefData == null)
        {
            return;
        }
        
        bool buyCondition = EducationUI.EducationNode.Instance.mainData.checkUpgradeChef(_chefData);
        // Not enough gems opens the shop; no gems are charged and the chef is not upgraded.
        if (buyCondition == false)
        {
            EducationUI.EducationNode.Instance.shopProductEvent();
            return;
        }
        int costGemCont = _chefData.upgradeCost;
        // Gems are taken first, then the upgrade runs; the redraw comes through upgradeChefEvent,
        // not from this method.
        EducationUI.EducationNode.Instance.mainData.costGem(costGemCont);
        EducationUI.EducationNode.Instance.mainData.upgardeChef(_chefData);
    }

    /// <summary>
    /// 激活技能按钮
    /// </summary>
    private void activateBtnEvent()
    {
        // Only the Unlock status starts the skill; clicks while the effect or cooldown is running
        // do nothing.
        if (_chefData.useSkillData.status == (int) UseSkillStatus.Unlock)
        {
            _chefData.useSkillData.useSkillUnlock();
            if (_chefData.Config.useSkillConfig.containsAttackSkill() == false)
            {
                //非攻击类技能才会播放这个表现效果
                EducationUI.EducationNode.Instance.playChefEffectAni(_chefData.id);

            }
        }
    }
    
     private void registerChefSkillEvent(ChefData chefData)
    {
        // Chefs without a use skill get no subscriptions, and their useSkillData is never touched.
        if (chefData == null || chefData.containsUseSkill == false)
        {
            return;
        }
        chefData.useSkillData.onChefUseSkillLockOverEvent += onChefUseSkillLockOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockOverEvent += onChefUseSkillUnlockOverEvent;
        chefData.useSkillData.onChefUseSkillRefreshOverEvent += onChefUseSkillRefreshOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockUpdateEvent += onChefUseSkillUnlockUpdateEvent;
        chefData.useSkillData.onChefUseSkillRefreshUpdateEvent += onChefUseSkillRefreshUpdateEvent;
    }

    private void removeRegisterChefSkillEvent(ChefData chefData)
    {
        if (chefData == null || chefData.containsUseSkill == false)
        {
            return;
        }
        chefData.useSkillData.onChefUseSkillLockOverEvent -= onChefUseSkillLockOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockOverEvent -= onChefUseSkillUnlockOverEvent;
        chefData.useSkillData.onChefUseSkillRefreshOverEvent -= onChefUseSkillRefreshOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockUpdateEvent -= onChefUseSkillUnlockUpdateEvent;
        chefData.useSkillData.onChefUseSkillRefreshUpdateEvent -= onChefUseSkillRefreshUpdateEvent;
    }
    
    /// <summary>
    /// All five handlers only redraw the activate button, and that method reads _chefData, not the
    /// passed argument.
    /// </summary>
    private void onChefUseSkillLockOverEvent(ChefData chefData)
    {
        reloadActivateBtnView();
    }

    private void onChefUseSkillUnlockOverEvent(ChefData chefData)
    {
        reloadActivateBtnView();
    }

    private void onChefUseSkillRefreshOverEvent(ChefData chefData)
    {
        reloadActivateBtnView();
    }

    private void onChefUseSkillUnlockUpdateEvent()
    {
        reloadActivateBtnView();
    }
    
    private void onChefUseSkillRefreshUpdateEvent()
    {
        reloadActivateBtnView();
    }
    
}
