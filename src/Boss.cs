/*
 * Drives the boss on the stage view by binding a BossData to a BossNode and loading a skeleton
 * animation for each boss id. The boss runs a three-state cycle: Prepare plays "showdown", Stay
 * loops "hold" and is the only state that takes damage, and Over plays "heal". Each update
 * advances the timers for that cycle and for a separate hurt-animation state. triggerCure applies
 * damage; at zero health it switches to Over, claims the reward and moves the stage to the next
 * boss. BossData events refresh the health bar, the fight button and the time-limit bar.
 */
using UnityEngine;
using FairyGUI;

using Spine;
using Spine.Unity;
using EducationUI;

public class Boss : Unit
{
    public Bone impactBone;
    /// <summary>
    /// Seconds elapsed in the current Prepare or Over clip, compared against _animationDelay, which
    /// holds the clip length that setAnimation returned.
    /// </summary>
    float _currentAnimationDelay;
    float _animationDelay;
    /// <summary>
    /// Guards updateOver so that changeScene runs only once per Over cycle; runOverAction resets
    /// it.
    /// </summary>
    bool _healChangeScene;
    BossAnimationStatus _animationStatus;
    
    /// <summary>
    /// A separate timer for the hurt clip, so hits during Stay never disturb the main cycle timer.
    /// </summary>
    float _currentHurtAnimationDelay;
    float _animationHurtDelay;
    BossHurtAnimationStatus _hurtAnimationStatus;

    public BossData bossData { get; private set;}
    public SkeletonAnimation sa { get; private set; }

    public Boss(){
    }

    protected override void prepareCreate(){
        base.prepareCreate();
        bossData = (BossData)this._config["data"];
    }

    protected override void createNode(){
        base.createNode();
        // The node is looked up by name in mainNode, and every handler later casts it to BossNode.
        node = (GComponent)this.mainNode.GetChild("bossNode");
        // The view is filled directly by the same handlers that BossData events call later.
        onBossReloadDataEvent();
        onBossUnlockStartEvent();
    }

    protected override void createExtraParts(){
        base.createExtraParts();
        // Each subscription made here is removed in deleteExtraParts; without those removals
        // BossData would keep calling into a deleted Boss.
        bossData.onBossReloadDataEvent += this.onBossReloadDataEvent;
        bossData.onBossUnlockStartEvent += this.onBossUnlockStartEvent;
        bossData.onBossUnlockOverEvent += this.onBossUnlockOverEvent;
        bossData.onBossUnlockUpdateEvent += this.onBossUnlockUpdateEvent;
    }

    protected override void deleteExtraParts(){
        // Unsubscribes before the base cleanup, mirroring the order in createExtraParts.
        bossData.onBossReloadDataEvent -= this.onBossReloadDataEvent;
        bossData.onBossUnlockStartEvent -= this.onBossUnlockStartEvent;
        bossData.onBossUnlockOverEvent -= this.onBossUnlockOverEvent;
        bossData.onBossUnlockUpdateEvent -= this.onBossUnlockUpdateEvent;
        base.deleteExtraParts();
    }

    public override void update(float dt){
        base.update(dt);
        updateAnimation(dt);
    }

    void onBossReloadDataEvent(){
        BossNode bNode = (BossNode)this.node;
        
        // The previous skeleton in bossGraph is disposed before a new one is built into the same
        // graph, so a reload does not stack animations.
        FairyGUIConvert.NativeObjectDispose(bNode.bossGraph);
        
        int bossId = bossData.bossConfig.Id;
        sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("Zombie" + bossId, bossData.lastWave ? 1f : 1f, bNode.bossGraph, false);
        // impactBone is read again from each new skeleton because the old skeleton was disposed.
        impactBone = sa.getBoneByName("impact");
        
        // The button accepts touches only when the stage allows a boss fight, whichever page is
        // shown.
        this.mainNode.bossNode.fightBtn.touchable = this.mainData.stageData.canFightBoss;

        // Pages are chosen in this order: the last wave shows "leave", otherwise fight-ready shows
        // "fight", otherwise "wave" with progress text. For example, wave 3 of maxWave 5 shows
        // "3/5".
        if(bossData.lastWave)
        {
            this.mainNode.bossNode.fightBtn.status.selectedPage = "leave";
        }else if(this.mainData.stageData.canFightBoss)
        {
            this.mainNode.bossNode.fightBtn.status.selectedPage = "fight";
        }else{
            this.mainNode.bossNode.fightBtn.status.selectedPage = "wave";
            this.mainNode.bossNode.fightBtn.waveLabel.text = string.Format("{0}/{1}", this.mainData.stageData.wave, this.mainData.stageData.maxWave);
        }
                
        // On the last wave, the top banner plays its animation and the health bar switches to its
        // boss look (index 1).
        if(bossData.lastWave)
        {
            bNode.topRoundNode.visible = true;
            bNode.topRoundNode.bossFightAni.Play();
            bNode.healthBar.isBoss.selectedIndex = 1;
        }else{
            bNode.topRoundNode.visible = false;
            bNode.healthBar.isBoss.selectedIndex = 0;
        }
        // The stage labels show the stages on either side of the current one; stage 7 gives 6, 7
        // and 8.
        bNode.stageInfoNode.currentStageNode.text = ObjectConvert.toString(this.mainData.stageData.stage);
        bNode.stageInfoNode.lastStageNode.text = ObjectConvert.toString(this.mainData.stageData.stage - 1);
        bNode.stageInfoNode.nextStageNode.text = ObjectConvert.toString(this.mainData.stageData.stage + 1);
        // Remaining health as a percent, so 250 of 1000 gives 25. The title shows the full health
        // value, not the current one.
        double progress = bossData.currentHealth * 100d / bossData.health;
        bNode.healthBar.playFullHp(progress);
        bNode.healthBar.titleLabel.text = ObjectConvert.toMPString(bossData.health);
        bNode.healthBar.timeBar.visible = false;
        // Starts the cycle at Prepare; the setter ignores this if the status is already Prepare.
        this.startAnimation();
    }   
    void onBossUnlockStartEvent(){
        this.onBossUnlockUpdateEvent();
    }
    void onBossUnlockOverEvent(){
    }
    void onBossUnlockUpdateEvent(){
        BossNode bNode = (BossNode)this.node;
        // The time bar appears only for a boss with a time limit. Its progress is the remaining
        // time over LimitTime as a percent, tweened over 0.1 seconds; 15 of 60 gives 25.
        if(bossData.limitTargetTime > 0)
        {
            bNode.healthBar.timeBar.visible = true;
            float progress = bossData.limitRemainTime * 100f / bossData.stageBossConfig.LimitTime;
            bNode.healthBar.timeBar.TweenValue(progress, 0.1f);
            bNode.healthBar.bossTimeLabel.text = string.Format("{0}{1}", bossData.limitRemainTime, ConfigHandler<LocalizableDataHandler>.Instance.TimeUnitS);
        }else{
            bNode.healthBar.timeBar.visible = false;
        }
    }
    /// <summary>
    /// Damage is accepted only while the boss is holding in Stay and the pause object reports no
    /// result.
    /// </summary>
    public bool canBeAttacked { get{ return this._animationStatus == BossAnimationStatus.Stay && !this.mainData.pauseObject.result; } }
    BossAnimationStatus animationStatus {
        get { return this._animationStatus; }
        set {
            // Setting the same status does nothing, so each enter action runs only once per
            // transition.
            if(this._animationStatus == value) { return; }
            this._animationStatus = value;
            if(this._animationStatus == BossAnimationStatus.Prepare) { this.runPrepareAction(); }
            else if(this._animationStatus == BossAnimationStatus.Stay) { this.runStayAction(); }
            else if(this._animationStatus == BossAnimationStatus.Over) { this.runOverAction(); }
        }
    }
    
    BossHurtAnimationStatus hurtAnimationStatus{
        get { return this._hurtAnimationStatus; }
        set {
            // Because of this early return, a hit during a running hurt clip does not restart it;
            // the next hit can play it again only after the state returns to Over.
            if(this._hurtAnimationStatus == value) { return; }
            this._hurtAnimationStatus = value;
            if(this._hurtAnimationStatus == BossHurtAnimationStatus.Prepare) {
                // The hurt clip's length becomes the deadline that updateStay checks.
                this._animationHurtDelay = this.sa.setAnimation("hurt", false, 0);
                this._currentHurtAnimationDelay = 0;
            }
            else if(this._hurtAnimationStatus == BossHurtAnimationStatus.Over)
            {
                this.sa.setAnimation("hold", true, 0);
                this._currentHurtAnimationDelay = 0;
            }
        }
    }
    
    void startAnimation(){
        this.animationStatus = BossAnimationStatus.Prepare;
    }

    void restartAnimation(){
        // Runs after the heal clip ends; restarting the boss is handed to bossData.startEvent.
        EducationNode.Instance.lateUpdataPlateView();
        this.bossData.startEvent();
    }

    void runPrepareAction(){
        this._currentAnimationDelay = 0f;
        this._animationDelay = this.sa.setAnimation("showdown", false, 0);
        // The unit hurt flag is off in Prepare and Over and on only in Stay.
        this.otherData.UnitHurtAnimation = false;
    }

    void runStayAction()
    {
        this.sa.setAnimation("hold", true, 0);
        this.otherData.UnitHurtAnimation = true;
        GuideDataHandler.PostNotificationGuide5();
    }

    void runOverAction(){
        _healChangeScene = false;
        this._currentAnimationDelay = 0f;
        this._animationDelay = this.sa.setAnimation("heal", false, 0);

        BossNode bNode = (BossNode)this.node;
        bNode.BossCureAni();
        this.otherData.UnitHurtAnimation = false;
    }

    /// <summary>
    /// Called each frame from update; each timer advances only in its matching status.
    /// </summary>
    void updateAnimation(float dt){
        if(this._animationStatus == BossAnimationStatus.Prepare) { this.updatePrepare(dt); }
        else if(this._animationStatus == BossAnimationStatus.Stay) { this.updateStay(dt); }
        else if(this._animationStatus == BossAnimationStatus.Over) { this.updateOver(dt); }
    }

    void updatePrepare(float dt)
    {
        this._currentAnimationDelay += dt;
        if(this._currentAnimationDelay >= this._animationDelay)
        {
            this.animationStatus = BossAnimationStatus.Stay;
        }
    }

    void updateStay(float dt)
    {
        // Once the hurt clip has run its full length, the hurt state returns to Over, which loops
        // "hold" again.
        this._currentHurtAnimationDelay += dt;
        if(this._hurtAnimationStatus == BossHurtAnimationStatus.Prepare &&
            this._currentHurtAnimationDelay >= this._animationHurtDelay)
        {
            this.hurtAnimationStatus = BossHurtAnimationStatus.Over;
        }
    }
    
    void updateOver(float dt){
        this._currentAnimationDelay += dt;
        // Partway into the heal clip, when 64/60 seconds have elapsed, the layout change runs
        // once.
        if(this._currentAnimationDelay >= (64f / 60f) && !this._healChangeScene){//变化布局
            this._healChangeScene = true;
            BossNode bNode = (BossNode)this.node;
            bNode.changeScene();
        }
        // While the status stays Over, every update at or past the clip length calls
        // restartAnimation.
        if(this._currentAnimationDelay >= this._animationDelay)
        {
            this.restartAnimation();
        }
    }

    public void triggerCure(FoodNode foodNode, double health, bool showAni, bool isCrit = false, bool isTap = false){
        BossNode bNode = (BossNode)this.node;
        // The food attack animation plays even when the boss cannot take damage.
        if(foodNode != null && showAni)
        {
            bNode.FoodAttackAni(foodNode, health);
        }

        if(!this.canBeAttacked) { return ;}
        // The stage is saved before the damage is applied.
        this.mainData.saveStage();
        
        this.bossData.currentHealth -= health;
        // Any result below double.Epsilon, including negatives from overkill, is clamped to 0; 40
        // health minus 55 ends at 0.
        if(this.bossData.currentHealth < double.Epsilon)
        {
            this.bossData.currentHealth = 0;
        }
        
        if(showAni)
        {
            bNode.BossBloodAni(health, isCrit, isTap);
        }

        bNode.healthBar.titleLabel.text = ObjectConvert.toMPString(this.bossData.currentHealth);
        double progress = this.bossData.currentHealth * 100d / this.bossData.health;
        
        bNode.healthBar.playCostHp(bossData, progress);

        // A living boss plays the hurt clip. A dead boss enters Over, which starts the heal clip
        // and blocks further damage through canBeAttacked.
        if(this.bossData.currentHealth > double.Epsilon)
        {
            this.hurtAnimationStatus = BossHurtAnimationStatus.Prepare;
        }else{
            this.animationStatus = BossAnimationStatus.Over;
            ClaimRewardParameters parameters = ClaimRewardParameters.Default;
            // The gold multiplier is the stage boss reward rate times the chef gold rate; 2 times
            // 1.5 gives 3.
            parameters.multipleGold = this.bossData.stageBossConfig.RewardRate * this.mainData.chefGoldRewardRate;
            double gold = this.mainData.bossClaimRewardIdByParamters(this.bossData.bossConfig.RewardId, parameters);
            bNode.BossDropCoinAni(this.bossData.lastWave, gold);
            // After the reward, the stage data moves to the next boss, and the heal mission and
            // stage-progress tracking are updated.
            this.mainData.stageData.changeNextBoss(true, false);
            this.unitMgr.mainNode.mainData.statHealZombiesMission();
            GameSDK.ChannelManager.Instance.TrackingStageProgress(UserBaseDataHandler.Instance.GameBaseUserData.userId, this.mainData.stageData.stage, this.mainData.stageData.wave);
        }
    }
}
