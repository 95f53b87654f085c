/*
 * Carries the rest of the scene's behaviour: resource counter animations, button handlers,
 * purchase paths, chef icons, the wiring of data events, a short-lived DPS bonus list, guide
 * visibility toggles and collect animations on the locus node. EducationData raises events that
 * mostly just queue UI ids through the update*UI methods. The queued redraws run in lateUpdateUI,
 * and the gold and gem counters step once per frame from lateUpdateAnimation. Purchases check
 * currency, ask UnitManager to place the food, and charge only when placement succeeds, reporting
 * the result as a ServerErrorCode.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using GameLib.NotificationCenter;
using Spine.Unity;
using Spine;
using Event = Spine.Event;

namespace EducationUI
{
    #region 全局相关
    public partial class EducationNode
    {
        /// <summary>
        /// Set by onCompleteUnlockPlateData and cleared by lateUpdataPlateView, so several
        /// completions before that call lead to only one plate refresh.
        /// </summary>
        private bool _unlockPlate;
        /// <summary>
        /// Filled by startChefUI with the icons chefNode1 to chefNode10, in order, with indices 0
        /// to 9.
        /// </summary>
        private List<ChefEduIconNode> _chefEdulist = new List<ChefEduIconNode>();

        /// <summary>
        /// Assigned in Awake and cleared in OnDestroy.
        /// </summary>
        public static EducationNode Instance;

        public void startAnimation()
        {

        }

        /// <summary>
        /// The gem counter animation keeps the value on screen, the final target, the amount added
        /// per step, the steps done so far and the total number of steps. The gold fields below
        /// work the same way.
        /// </summary>
        private double _showGemCount;
        private double _targetShowGemCount;
        private double _increaseShowGemCount;
        private int _currentGemCount;
        private int _gemCount;

        private double _showGoldCount;
        private double _targetShowGoldCount;
        private double _increaseShowGoldCount;
        private int _currentGoldCount;
        private int _goldCount;

        private ResourceNode _gemResourceNode;

        private SkeletonAnimation _gourmetGoldSa1;
        private SkeletonAnimation _gourmetGoldSa2;
        private SkeletonAnimation _userLevelPlateSa;
       
        /// <summary>
        /// While one of these flags is true, that counter's step counter stops advancing, so the
        /// animation carries on from the same step once the flag is cleared.
        /// </summary>
        public bool StopReloadResourceGoldUI = false;
        public bool StopReloadResourceGemUI = false;
        /// <summary>
        /// Largest toast title width before the text wraps.
        /// </summary>
        private static float NotificationInfoW = 1238;
        public static string GoldShowString = "{0}";

        /// <summary>
        /// When the value on screen is 0 the counter jumps straight to the total without animating.
        /// Otherwise it counts up in 10 steps: going from 100 to 160 adds 6 per frame (106, 112 …
        /// 154), and the tenth step sets exactly 160. The label also pulses to 1.3 and back.
        /// </summary>
        private void startGemLabelAnimation()
        {
            if (_showGemCount == 0)
            {
                _targetShowGemCount = mainData.getTotalGem;
                _showGemCount = _targetShowGemCount;
                _gemResourceNode.countLabel.text = _showGemCount.toMPString();
                return;
            }
            _currentGemCount = 0;
            _gemCount = 10;
            _targetShowGemCount = mainData.getTotalGem;
            _increaseShowGemCount = (_targetShowGemCount - _showGemCount) / _gemCount;

            var seq = FairyGUIAction.CreateSequence(_gemResourceNode.countLabel);
            seq.Append(_gemResourceNode.countLabel.DoTweenScale(Vector2.one * 1.3f, 0.10f));
            seq.Append(_gemResourceNode.countLabel.DoTweenScale(Vector2.one * 1.0f, 0.10f + 1f / 30f));
        }


        /// <summary>
        /// Works like the gem version, and also wraps the number in GoldShowString.
        /// </summary>
        private void startGoldLabelAnimation()
        {
            if (_showGoldCount == 0)
            {
                _targetShowGoldCount = mainData.getTotalGold;
                _showGoldCount = _targetShowGoldCount;
                bossNode.goldInfoNode.countLabel.text = string.Format(GoldShowString, _showGoldCount.toMPString());
                return;
            }
            _currentGoldCount = 0;
            _goldCount = 10;
            _targetShowGoldCount = mainData.getTotalGold;
            _increaseShowGoldCount = (_targetShowGoldCount - _showGoldCount) / _goldCount;

            var seq = FairyGUIAction.CreateSequence(bossNode.goldInfoNode.countLabel);
            seq.Append(bossNode.goldInfoNode.countLabel.DoTweenScale(Vector2.one * 1.3f, 0.10f));
            seq.Append(bossNode.goldInfoNode.countLabel.DoTweenScale(Vector2.one * 1.0f, 0.10f + 1f / 30f));
        }


        private void lateUpdateAnimation(float dt)
        {
            lateUpdateGoldAnimation();
            lateUpdateGemAnimation();
        }

        /// <summary>
        /// Does nothing once the step counter reaches the step total, which includes the state
        /// before any animation has started, when both are 0. The final step assigns the target
        /// directly, so rounding from repeated additions never stays on screen.
        /// </summary>
        private void lateUpdateGoldAnimation() {
            if (_currentGoldCount >= _goldCount)
            {
                return;
            }
            if (StopReloadResourceGoldUI == true)
            {
                return;
            }
            ++_currentGoldCount;
            if (_currentGoldCount >= _goldCount) {
                _showGoldCount = _targetShowGoldCount;
            } else {
                _showGoldCount += _increaseShowGoldCount;
            }
            bossNode.goldInfoNode.countLabel.text = string.Format(GoldShowString, _showGoldCount.toMPString());
        }
        private void lateUpdateGemAnimation() {
            if (_currentGemCount >= _gemCount)
            {
                return;
            }
            if (StopReloadResourceGemUI== true)
            {
                return;
            }
            ++_currentGemCount;
            if (_currentGemCount >= _gemCount) {
                _showGemCount = _targetShowGemCount;
            } else {
                _showGemCount += _increaseShowGemCount;
            }
            _gemResourceNode.countLabel.text = _showGemCount.toMPString();
        }

        /// <summary>
        /// Routes multiplier data by module: autoAttack goes to the tap button and gourmet goes to
        /// the DPS label; other modules are ignored.
        /// </summary>
        public void startGourmetAnimation(ResourceMultipleData multipleData)
        {
            if (multipleData.module == "autoAttack")
            {
                tableNode.tapBtn.setResourceMultipleData(multipleData);
            }
            else if (multipleData.module == "gourmet")
            {
                tableNode.plantDamageInfoNode.setResourceMultipleData(multipleData);   
            }
        }
        /// <summary>
        /// Makes the same calls as startGourmetAnimation; only the data passed in differs.
        /// </summary>
        private void stopGourmetAnimation(ResourceMultipleData multipleData) {
            if (multipleData.module == "autoAttack")
            {
                tableNode.tapBtn.setResourceMultipleData(multipleData);
            }
            else if (multipleData.module == "gourmet")
            {
                tableNode.plantDamageInfoNode.setResourceMultipleData(multipleData);
            }
        }

        private void GourmetGoldSaEvent(TrackEntry trackEntry, Event e)
        {

        }

        /// <summary>
        /// Converts the centre of the gold label into GRoot coordinates and spawns the spine effect
        /// there, tilted by -30 degrees. The label is raised to the highlight layer for the time
        /// that runRemoveActionByAnimation returns and then put back on the default layer. The
        /// label also pulses three times.
        /// </summary>
        public void runGoldAnimation()
        {
            var textNode = bossNode.goldInfoNode.countLabel;
            var pos = textNode.xy + textNode.size * 0.5f;
            pos = textNode.parent.TransformPoint(pos, GRoot.inst);

            var sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_417", 2);
            GRoot.inst.AddChild(sa.graph);
            Common.ChangeGraphicsLayer(textNode.displayObject, Common.HighlightLayer);
            sa.meshRenderer.sortingLayerName = Common.AllHighlightLayer;
            sa.graph.xy = pos;
            sa.graph.rotation = -30f;
            var time = sa.runRemoveActionByAnimation("ui1");

            var seq1 = FairyGUIAction.CreateSequence(bossNode.goldInfoNode.countLabel);
            seq1.AppendInterval(time);
            seq1.AppendCallback(() =>
            {
                Common.ChangeGraphicsLayer(textNode.displayObject, NGraphics.sortingLayer);
            });
            var seq2 = FairyGUIAction.CreateSequence(bossNode.goldInfoNode.countLabel);
            seq2.Append(bossNode.goldInfoNode.countLabel.DoTweenScale(Vector2.one * 1.3f, 0.10f));
            seq2.Append(bossNode.goldInfoNode.countLabel.DoTweenScale(Vector2.one * 1.0f, 0.10f + 1f / 30f));
            seq2.SetLoops(3);
        }
  
        /// <summary>
        /// Differs from the gold version in three ways: the point used is 10% into the gem node
        /// rather than its centre, the tilt is +30 degrees with animation "ui2", and the layer
        /// change applies to the whole gem node.
        /// </summary>
        public void runGemAnimation()
        {
            var textNode = bossNode.gemNode;
            var pos = textNode.xy + textNode.size * 0.1f;
            pos = textNode.parent.TransformPoint(pos, GRoot.inst);

            var sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_417", 2);
            GRoot.inst.AddChild(sa.graph);
            Common.ChangeGraphicsLayer(textNode.displayObject, Common.HighlightLayer);
            sa.meshRenderer.sortingLayerName = Common.AllHighlightLayer;
            sa.graph.xy = pos;
            sa.graph.rotation = 30f;
            var time = sa.runRemoveActionByAnimation("ui2");

            var seq1 = FairyGUIAction.CreateSequence(_gemResourceNode.countLabel);
            seq1.AppendInterval(time);
            seq1.AppendCallback(() =>
            {
                Common.ChangeGraphicsLayer(textNode.displayObject, NGraphics.sortingLayer);
            });
            var seq2 = FairyGUIAction.CreateSequence(_gemResourceNode.countLabel);
            seq2.Append(_gemResourceNode.countLabel.DoTweenScale(Vector2.one * 1.3f, 0.10f));
            seq2.Append(_gemResourceNode.countLabel.DoTweenScale(Vector2.one * 1.0f, 0.10f + 1f / 30f));
            seq2.SetLoops(3);
        }

        /// <summary>
        /// Assigns the tap sound and attaches the click and touch handlers. The test button is
        /// shown only when test tools are enabled. The buy button's free state is synced once at
        /// start.
        /// </summary>
        private void startButton() {
			var goldClip = GameSoundManager.loadQuickBuyButtonSFX();
			tableNode.tapBtn.sound = new NAudioClip(goldClip);
            tableNode.tapBtn.onClick.Add(tapBtnEvent);
            tableNode.tapBtn.onTouchBegin.Add(tapAniEvent);
            tableNode.buyBtn.onClick.Add(buyBtnEvent);
            tableNode.chefBtn.onClick.Add(chefBtnEvent);
            bossNode.fightBtn.onClick.Add(fightBtnEvent);
            bossNode.settingBtn.onClick.Add(settingBtnEvent);
            bossNode.worldMapBtn.onClick.Add(worldMapEvent);
            bossNode.gemNode.addBtn.onClick.Add(shopProductEvent);
            bossNode.testButton.onClick.Add(testBtnEvent);
            bossNode.testButton.visible = CommonConfig.supportTestTool;
            onChangeAdBuyFoodEvent();
            
            onReloadEventStatusEvent();
        }

        /// <summary>
        /// Detaches the listed tap, buy, chef, fight, setting, world map and test handlers when the
        /// node is destroyed.
        /// </summary>
        private void stopButton() {
            tableNode.tapBtn.onClick.Remove(tapBtnEvent);
            tableNode.tapBtn.onTouchBegin.Remove(tapAniEvent);
            tableNode.buyBtn.onClick.Remove(buyBtnEvent);
            tableNode.chefBtn.onClick.Remove(chefBtnEvent);
            bossNode.fightBtn.onClick.Remove(fightBtnEvent);
            bossNode.settingBtn.onClick.Remove(settingBtnEvent);
            bossNode.worldMapBtn.onClick.Remove(worldMapEvent);
			bossNode.testButton.onClick.Remove(testBtnEvent);
		}

        private void tapAniEvent()
        {
            tableNode.tapBtn.touchAniEvent();
        }

        private void chefBtnEvent()
        {
            GuideDataHandler.PostNotification("TouchChefBtnNotification");
            ChefWindow chefWindow = new ChefWindow();
            PopupManager.Instance.ShowWindow(chefWindow);
        }

        /// <summary>
        /// During guide 1 or guide 10 the guide is told about the tap. Rules always react, the tap
        /// adds DPS only when canTapProperty allows it, and the tap always counts toward missions.
        /// </summary>
        public void tapBtnEvent()
        {
            if (DataHandler<GuideDataHandler>.Instance.IsGuide1 || DataHandler<GuideDataHandler>.Instance.IsGuide10)
            {
                noticeCenter.Post("TabBtnTouchNotification");
            }
            ruleMgr.tapBtnEvent();
            ruleMgr.tapSpeedupProduce();
            if (mainData.canTapProperty)
            {
                tapDps();
            }
            mainData.statTapButtonMission();
        }

        private void buyBtnEvent() {
            if (DataHandler<GuideDataHandler>.Instance.IsGuide2)
            {
                GameLib.NotificationCenter.NotificationCenter.Default.Post("ShopBtnNotification");
            }
            var win = new ShopWindow(ShopMenuType.Food);
            PopupManager.Instance.ShowWindow(win);
        }

        private void fightBtnEvent() {
            mainData.fightBoss();
        }

        private void settingBtnEvent() {
            var win = new SettingWindow();
            PopupManager.Instance.ShowWindow(win);
        }

        public void worldMapEvent()
        {
            GuideDataHandler.PostNotification("WorldMapBtnTouchNotification");
            var win = new WorldMapWindow();
            PopupManager.Instance.ShowWindow(win);
        }

        /// <summary>
        /// A shortage of gold returns GOLD_NOT_ENOUGH without touching the units. Food is created
        /// before any charge, so a full plate returns PLATE_IS_FULL and keeps the gold; otherwise
        /// the result of costGold is returned.
        /// </summary>
        public ServerErrorCode buyFood(int id, int source = FoodSource.Buy)
        {
            var cost = mainData.getFoodCostByLogic(id);
            var enough = mainData.checkGoldEnough(cost);
            if (enough)
            {
                var create = unitMgr.createFoodByOperate(id, source);
                if (create)
                {
                    return mainData.costGold(cost);
                }
                else
                {
                    return ServerErrorCode.PLATE_IS_FULL;
                }
            }
            return ServerErrorCode.GOLD_NOT_ENOUGH;
        }

        /// <summary>
        /// Charges the price of id but places nextId as a reward: with id 3 and nextId 4, food 3's
        /// cost is paid and food 4 appears.
        /// </summary>
        public ServerErrorCode UpgradeBuyFood(int id,int nextId)
        {
            var cost = mainData.getFoodCostByLogic(id);
            var enough = mainData.checkGoldEnough(cost);
            if (enough)
            {
                var create = unitMgr.createFoodByReward(nextId, FoodSource.Reward, true);
                if (create)
                {
                    return mainData.costGold(cost);
                }
                else
                {
                    return ServerErrorCode.PLATE_IS_FULL;
                }
            }
            return ServerErrorCode.GOLD_NOT_ENOUGH;
        }

        /// <summary>
        /// Same flow as buyFood, paid in gems and always using the Buy source.
        /// </summary>
        public ServerErrorCode gemBuyFood(int id) {
            var cost = mainData.getFoodCostGem(id);
            var enough = mainData.checkGemEnough(cost);
            if (enough) {
                var create = unitMgr.createFoodByOperate(id, FoodSource.Buy);
                if (create) {
                    return mainData.costGem(cost);
                } else {
                    return ServerErrorCode.PLATE_IS_FULL;
                }
            }
            return ServerErrorCode.GEM_NOT_ENOUGH;
        }

        /// <summary>
        /// No currency is checked; the only outcomes are NO_ERROR or PLATE_IS_FULL.
        /// </summary>
        public ServerErrorCode adBuyFood(int id) {
            var create = unitMgr.createFoodByReward(id, FoodSource.Reward, true);
            if (create) {
                return ServerErrorCode.NO_ERROR;
            }else {
                return ServerErrorCode.PLATE_IS_FULL;
            }
        }

        #region Test tool

        /// <summary>
        /// Checks the config again before opening the window, independent of the button's
        /// visibility.
        /// </summary>
        private void testBtnEvent()
        {
            if (CommonConfig.supportTestTool)
            {
                var win = new TestWindow();
                PopupManager.Instance.ShowWindow(win);
            }
        }

        #endregion

        public void shopProductEvent()
        {
            var win = new ShopProductWindow();
            PopupManager.Instance.ShowWindow(win);
        }
    }
    #endregion
    #region 厨师相关
    public partial class EducationNode
    {
        /// <summary>
        /// Needs all ten children chefNode1 to chefNode10 on the cutting board, each a
        /// ChefEduIconNode, because every index is assigned without a null check.
        /// </summary>
        private void startChefUI()
        {
            _chefEdulist.Clear();
            for (var i = 1; i <= 10; i++)
            {
                var childName = string.Format("chefNode{0}", i);
                var childNode = tableNode.cuttingBoardNode.GetChild(childName) as ChefEduIconNode;
                childNode.index = i - 1;
                _chefEdulist.Add(childNode);
            }
        }

        public void lateUpdateChefUI() {
            foreach (var node in _chefEdulist) {
                node.reloadView();
            }
        }

        /// <summary>
        /// Icons without chefData are skipped; the first icon whose chef id matches plays the
        /// attack, and when none matches nothing happens.
        /// </summary>
        public void playChefAttackAni(int chefId,double hp)
        {
            var chefNode= _chefEdulist.Find( (obj)=>{
                if (obj.chefData != null && obj.chefData.id == chefId)
                {
                    return true;
                }
                return false;
            });
            if (chefNode != null)
            {
                chefNode.runAttackAni(hp);
            }
        }

        public void playChefEffectAni(int chefId)
        {
            var chefNode = _chefEdulist.Find((obj) => {
                if (obj.chefData != null && obj.chefData.id == chefId)
                {
                    return true;
                }
                return false;
            });
            if (chefNode != null)
            {
                chefNode.runEffectAni();
            }
        }
    }
    #endregion
    #region 数据相关
    public partial class EducationNode
    {
        public EducationData mainData { get; private set; }
        /// <summary>
        /// Subscribes most handlers to mainData. In event mode it listens to the current event's
        /// unlock events; otherwise it listens for the refresh of every event in the event
        /// handler's list.
        /// </summary>
        private void startData() {
            mainData = new EducationData();
            mainData.mainNode = this;
            mainData.preload();
            mainData.changeResourceEvent += onChangeResource;
            mainData.changeUserDataEvent += onChangeUserData;
            mainData.completeUnlockPlateDataEvent += onCompleteUnlockPlateData;
            mainData.changeMaxFoodIdEvent += onChangeMaxFoodIdEvent;
            mainData.changeLevelEvent += onChangeLevelEvent;
            mainData.prepareAppearGourmetEvent += onPrepareAppearGourmetEvent;
            mainData.appearGourmetEvent += onAppearGourmetEvent;
            mainData.disappearGourmetEvent += onDisappearGourmetEvent;
            mainData.unlockChefEvent += onUnlockChefEvent;
            mainData.selectChefEvent += onSelectChefEvent;
            mainData.reloadEventStatusEvent += onReloadEventStatusEvent;
            mainData.unlockEventEvent += onUnlockEventEvent;
            mainData.expireChangeEvent += onExpireChangeEvent;
            mainData.expireOverEvent += onExpireOverEvent;
            mainData.startSubscriptionEvent += onStartSubscriptionEvent;
            mainData.stopSubscriptionEvent += onStopSubscriptionEvent;
            mainData.areaChangeEvent += updateAreaUI;
            mainData.stageChangeEvent += updateStageUI;
            mainData.unlockSystemEvent += updateUnlockSystemUI;
            mainData.prepareAppearFreeGemGiftEvent += onPrepareAppearFreeGemGiftEvent;
            mainData.appearFreeGemGiftEvent += onAppearFreeGemGiftEvent;
            mainData.disappearFreeGemGiftEvent += onDisappearFreeGemGiftEvent;
            mainData.missionGroup.onMissionStartEvent += onMissionStartEvent;
            mainData.missionGroup.OnMissionStatEvent += onMissionStatEvent;
            if (mainData.currentEventData.isEvent)
            {
                mainData.currentEventData.onEventUnlockOverEvent += onEvenUnlockOverEvent;
                mainData.currentEventData.onEventUnlockUpdateEvent += onEventUnlockUpdateEvent;
            }
            else
            {
                var eventDatas = DataHandler<EventDataHandler>.Instance.eventDataList;
                foreach (var eventData in eventDatas)
                {
                    eventData.onEventRefreshOverEvent += onEventRefreshOverEvent;
                }
            }
            DataHandler<AdsDataHandler>.Instance.ChangeAdBuyFoodEvent += onChangeAdBuyFoodEvent;
        }

        /// <summary>
        /// Runs last in Awake, after units exist, because updatePlateView walks unitMgr.plates.
        /// </summary>
        private void startDataOver() {
            mainData.preloadOver(SingletonData<SettingManager>.Instance.firstLogin);
            mainData.updateResourceStatus();
            updatePlateView();
        }

        /// <summary>
        /// Checks isEvent again to choose which event subscriptions to drop, so it mirrors
        /// startData only while the mode is unchanged.
        /// </summary>
        private void stopData() {
            DataHandler<AdsDataHandler>.Instance.ChangeAdBuyFoodEvent -= onChangeAdBuyFoodEvent;
            mainData.missionGroup.onMissionUpdateEvent -= onMissionStartEvent;

            if (mainData.currentEventData.isEvent)
            {
                mainData.currentEventData.onEventUnlockOverEvent -= onEvenUnlockOverEvent;
                mainData.currentEventData.onEventUnlockUpdateEvent -= onEventUnlockUpdateEvent;
            }
            else
            {
                var eventDatas = DataHandler<EventDataHandler>.Instance.eventDataList;
                foreach (var eventData in eventDatas)
                {
                    eventData.onEventRefreshOverEvent -= onEventRefreshOverEvent;
                }
            }
            mainData.stop();
        }

        private void onMissionStartEvent()
        {
            updateRightButtonUI();
        }

        private void onMissionStatEvent()
        {
            updateRightButtonUI();
        }

        /// <summary>
        /// Id 1 queues the gold redraw and the GEM id queues the gem redraw; every id queues the
        /// buy button.
        /// </summary>
        private void onChangeResource(int id) {
            if (id == 1) {
                updateResourceGoldUI();
            } else if(id == (int)ResourceId.GEM) {
                updateResourceGemUI();
            }
            updateBuyButtonUI();
        }

        private void onChangeUserData() {
            updateLvUI();
        }

        /// <summary>
        /// A new maximum food refreshes ad-buy state, right buttons, collect and event UI, tells
        /// the guide, optionally opens the merge window, and may queue the rate prompt.
        /// </summary>
        private void onChangeMaxFoodIdEvent(int maxFoodId,bool popupWindow) {
            onChangeAdBuyFoodEvent();
            updateRightButtonUI();
            GuideDataHandler.PostNotification("FoodCompoundSuccessNotification");
            if (popupWindow)
            {
                var win = new MergeFoodWindow(maxFoodId, true);
                PopupManager.Instance.ShowWindow(win);
            }
            updateCollectUI();
            updateEventUI();
            checkPopupRate();
        }

        private void onChangeLevelEvent(int level) {

        }

        /// <summary>
        /// An existing gourmet is reused with the new config. Otherwise one is created, and
        /// mainData is told when creation fails.
        /// </summary>
        private void onPrepareAppearGourmetEvent(GourmetConfig gourmetConfig) {
            var gourmet = unitMgr.getGourmet();
            if (gourmet != null) {
                gourmet.resetGourmetConfig(gourmetConfig);
            }
            else {
                var res = unitMgr.createGourmet(gourmetConfig);
                if (!res) {
                    mainData.createGourmetFail();
                }
            } 
        }

        /// <summary>
        /// Marks the button data to play its start animation before queueing the right-button
        /// redraw.
        /// </summary>
        private void onAppearGourmetEvent(GourmetConfig gourmetConfig) {
            var data = mainData.getRightButtonUIData(gourmetConfig);
            data.rightPlayedStatus = RightPlayedStatus.ShowInStart;
            updateRightButtonUI();
        }

        /// <summary>
        /// Only marks the data for removal; UpdateDisappearRightButtonUIData removes it by id.
        /// </summary>
        private void onDisappearGourmetEvent(GourmetConfig gourmetConfig) {
            mainData.SetRemoveRightButtonUIDataStatus(gourmetConfig);
            updateRightButtonUI();
        }

        public void UpdateDisappearRightButtonUIData(int id)
        {
            mainData.RemoveRightButtonUIData(id);
            updateRightButtonUI();
        }

        public void onChangeAdBuyFoodEvent() {
            tableNode.buyBtn.ShowFree(mainData.adsHadFree);
        }

        private void onCompleteUnlockPlateData() {
            _unlockPlate = true;
        }

        public void lateUpdataPlateView() {
            if (_unlockPlate) {
                _unlockPlate = false;
                updatePlateView();
            }
        }

        /// <summary>
        /// The board is sized to the current plate count first, then each plate updates its status.
        /// fixFoods runs on the updated plates, and fill positions are recomputed only after that.
        /// </summary>
        public void updatePlateView() {
            tableNode.cuttingBoardNode.UpdateView(mainData.getCurrentPlateCount());
            foreach (var plate in unitMgr.plates) {
                plate.updateStatusByData();   
            }
            unitMgr.fixFoods();
            foreach (var plate in unitMgr.plates) {
                plate.updateFillUnitPosition();
            }
        }

        private void onUnlockChefEvent(ChefData chefData) {

        }

        private void onSelectChefEvent() {
            updateChefUI();
            updateOutputUI();
            updateBuyButtonUI();
        }

        private void onReloadEventStatusEvent() {

        }

        private void onEventRefreshOverEvent() {
        }

        /// <summary>
        /// Stores the event id for the popup before queueing the unlock popup that reads it.
        /// </summary>
        private void onUnlockEventEvent(int eventId) {
            SingletonData<PopupManager>.Instance.UnlcokEventId = eventId;
            PopupManager.Instance.AddPopupOption(PopupNodeOption.EventUnlockNode);
        }

        /// <summary>
        /// speedup refreshes the speed button and output. gourmet and autoAttack refresh output and
        /// start or stop the multiplier display depending on isExpired. Other modules are ignored.
        /// </summary>
        private void onExpireChangeEvent(ResourceMultipleData multipleData) {
            if (multipleData.module == "speedup") {
                updateSpeedButtonUI();
                updateOutputUI();
            }
            else if (multipleData.module == "gourmet" 
                || multipleData.module == "autoAttack") {
                updateOutputUI();
                if (!multipleData.isExpired) {
                    startGourmetAnimation(multipleData);
                }
                else {
                    stopGourmetAnimation(multipleData);
                }
            }
        }

        /// <summary>
        /// Unlike onExpireChangeEvent, gourmet and autoAttack always stop here.
        /// </summary>
        private void onExpireOverEvent(ResourceMultipleData multipleData) {
            if (multipleData.module == "speedup") {
                updateSpeedButtonUI();
                updateOutputUI();
            }
            else if (multipleData.module == "gourmet" 
                || multipleData.module == "autoAttack")
            {
                updateOutputUI();
                stopGourmetAnimation(multipleData);
            }
        }

        private void onEvenUnlockOverEvent()
        {

        }

        private void onEventUnlockUpdateEvent()
        {

        }

        private void onStartSubscriptionEvent(ResourceMultipleData multipleData)
        {
        }

        private void onStopSubscriptionEvent(ResourceMultipleData multipleData)
        {
        }

        /// <summary>
        /// Fires only outside events, once the max food id reaches 9 and while the saved count is
        /// 0. The count is raised and saved before queueing, so with max id 9 and count 0 the
        /// prompt is queued and the count becomes 1; with max id 8 nothing happens.
        /// </summary>
        private void checkPopupRate()
        {
            if (!mainData.currentEventData.isEvent
                && mainData.currentMaxId >= 9
                && DataHandler<StatDataHandler>.Instance.popupRateWindowCount == 0)
            {
                DataHandler<StatDataHandler>.Instance.popupRateWindowCount++;
                DataHandler<StatDataHandler>.Instance.SaveCacheData();
                PopupManager.Instance.AddPopupOption(PopupNodeOption.RateShow);
            }
        }

        /// <summary>
        /// Same reuse-or-create pattern as the gourmet, with failure reported to mainData.
        /// </summary>
        private void onPrepareAppearFreeGemGiftEvent(FreeGemGiftConfig freeGemGiftConfig)
        {
            var freeGemGift = unitMgr.getFreeGemGift();
            if (freeGemGift != null)
            {
                freeGemGift.resetFreeGemGiftConfig(freeGemGiftConfig);
            }
            else
            {
                var res = unitMgr.createFreeGemGift(freeGemGiftConfig);
                if (!res)
                {
                    mainData.createFreeGemGiftFail();
                }
            }
        }

        private void onAppearFreeGemGiftEvent(FreeGemGiftConfig freeGemGiftConfig)
        {
            var data = mainData.getRightButtonUIData(freeGemGiftConfig);
            data.rightPlayedStatus = RightPlayedStatus.ShowInStart;
            updateRightButtonUI();
        }

        private void onDisappearFreeGemGiftEvent(FreeGemGiftConfig freeGemGiftConfig)
        {
            mainData.SetRemoveRightButtonUIDataStatus(freeGemGiftConfig);
            updateRightButtonUI();
        }
    }
    #endregion
    #region DPS相关
    public partial class EducationNode
    {
        /// <summary>
        /// Adds the dps of every active tap bonus to the base food output.
        /// </summary>
        public double totalDps {
            get {
                var dps = mainData.getAllFoodOutputByLogic(true);
                foreach (var item in _dpsList.ToArray) {
                    dps += item.dps;
                }
                return dps;
            }
        }

        private ExtendList<DpsObject> _dpsList; //加成动画列表
        private float _currentDpsDelay;

        private void startDps() {
            _dpsList = new ExtendList<DpsObject>();
        }

        /// <summary>
        /// Decrements every bonus and removes those at or near zero in one pass, only when at least
        /// one expired. Every second of accumulated time queues an output redraw; the reset drops
        /// any overshoot, so deltas of 0.4, 0.4 and 0.3 trigger at 1.1 and the next second starts
        /// from 0.
        /// </summary>
        private void updateDps(float dt) {
            bool removed = false;
            foreach (var item in _dpsList.ToArray) {
                item.time -= dt;
                if (item.time <= 0f || FloatConvert.isZero (item.time)) {
                    removed = true;
                }
            }
            if (removed) {
                _dpsList.RemoveAll (x => x.time <= 0f || FloatConvert.isZero (x.time));
            }

            _currentDpsDelay += dt;
            if (_currentDpsDelay >= 1f) {
                _currentDpsDelay = 0f;
                updateOutputUI();

            }
        }

        private void stopDps() {
            _dpsList.Clear();
        }

        /// <summary>
        /// A tap hits the boss visibly only when it can be attacked, and it always adds half the
        /// computed output as a one-second bonus: 200 becomes a 100 bonus in totalDps until it
        /// expires. The bonus decays only while status is Progress.
        /// </summary>
        public void tapDps() {
            var dps = mainData.getAllFoodOutputByTime(false);
            if (unitMgr.boss.canBeAttacked) {
                bossNode.BossBloodAni(dps, false, false);
            }
            _dpsList.Add(new DpsObject(dps / 2, 1f));
        }
    }
    #endregion
    #region 引导相关
    public partial class EducationNode
    {
        public void startEntrance()
        {
            SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
        }
        /// <summary>
        /// Hides the boss and table elements for the guide; the chef button is hidden here but
        /// guideShow does not restore it.
        /// </summary>
        public void guideHide()
        {
            var bossNode = this.bossNode;
            bossNode.userExpBar.visible = false;
            bossNode.gemNode.visible = false;
            bossNode.settingBtn.visible = false;
            bossNode.stageInfoNode.visible = false;
            bossNode.healthBar.visible = false;
            bossNode.fightBtn.visible = false;
            bossNode.goldInfoNode.visible = false;
            bossNode.bossGraph.visible = false;

            var tableNode = this.tableNode;
            tableNode.trashBtn.visible = false;
            tableNode.tapBtn.visible = false;
            tableNode.buyBtn.visible = false;
            tableNode.chefBtn.visible = false;
            tableNode.plantDamageInfoNode.visible = false;
            tableNode.cuttingBoardNode.GuideUpdateHide();
        }

        /// <summary>
        /// Shows the elements again except the experience bar, which stays hidden.
        /// </summary>
        public void guideShow()
        {
            var bossNode = this.bossNode;
            bossNode.userExpBar.visible = false;
            bossNode.gemNode.visible = true;
            bossNode.settingBtn.visible = true;
            bossNode.stageInfoNode.visible = true;
            bossNode.healthBar.visible = true;
            bossNode.fightBtn.visible = true;
            bossNode.goldInfoNode.visible = true;
            bossNode.bossGraph.visible = true;

            var tableNode = this.tableNode;
            tableNode.trashBtn.visible = true;
            tableNode.tapBtn.visible = true;
            tableNode.buyBtn.visible = true;
            tableNode.plantDamageInfoNode.visible = true;
            tableNode.cuttingBoardNode.GuideUpdateShow();
        }

        /// <summary>
        /// Sets the tap button view with 100 and 0 before revealing only that button.
        /// </summary>
        public void guide1Show()
        {
            var tableNode = this.tableNode;
            tableNode.tapBtn.updateView(100, 0.0f);
            tableNode.tapBtn.visible = true;
        }
    }
    #endregion
    #region 生成物UI表现（动画）
    public partial class EducationNode {
        /// <summary>
        /// The cast leaves _locusNode null when the child is not a LocusAnimationNode, and the
        /// collect methods then return early.
        /// </summary>
        public void CreateLocusAnimationNode()
        {
            if (_locusNode == null)
            { 
                _locusNode = locusAnimationNode as CommonUI.LocusAnimationNode;
            }
        }

        /// <summary>
        /// Unlike the collect methods there is no null check, so CreateLocusAnimationNode must have
        /// produced a node.
        /// </summary>
        public CommonUI.ObjectLocusNode SetLocusAnimation(Vector2 startPos,
            Vector2 endPos,
            ObjectConfig objectData,
            bool pivotAsAnchor,
            bool random,
            float scale = 1, 
            string locusName = null)
        {
            var objectNode = _locusNode.CreateObjectNode(startPos, objectData, pivotAsAnchor, scale);
            return _locusNode.CreateObjectLocusNode(objectNode, startPos, endPos, random, locusName);
        }

        private CommonUI.LocusAnimationNode _locusNode;

        /// <summary>
        /// Switches the node to its "stay" page and spawns one income counter at index 0 plus the
        /// effect pool.
        /// </summary>
        public void CollectObjectAnimation(ObjectKeyCount product,
            Vector2 startPos,
            Vector2 size,
            bool isAdd = true,
            float scale = 1,
            bool changePivot = true)
        {
            if (_locusNode == null)
            {
                return;
            }
            _locusNode.status.selectedPage = "stay";
            _locusNode.CreateIncomeCountNode(product, 0, startPos, isAdd, scale);
            _locusNode.CreateEffectPoolNode(startPos, size, scale, changePivot);
        }
        /// <summary>
        /// The page switches to "stay" even when the list is empty. Each product gets the next
        /// index, and the effect pool is created once, using its default pivot handling.
        /// </summary>
        public void CollectObjectsAnimation(List<ObjectKeyCount> products,
            Vector2 startPos,
            Vector2 size,
            bool isAdd = true,
            float scale = 1,
            int mantoId = 0)
        {
            if (_locusNode == null)
            {
                return;
            }
            _locusNode.status.selectedPage = "stay";
            if (products.Count == 0)
            {
                return;
            }
            var index = 0;
            foreach (var product in products)
            {
                _locusNode.CreateIncomeCountNode(product, index, startPos, isAdd, scale, mantoId);
                ++index;
            }
            _locusNode.CreateEffectPoolNode(startPos, size, scale);
        }
        /// <summary>
        /// Switching to the "remove" page is the only step taken here.
        /// </summary>
        public void RemoveGetItemAni()
        {
            if (_locusNode == null)
            {
                return;
            }
            _locusNode.status.selectedPage = "remove";
        }
    }
    #endregion
}
