/*
 * Builds the runtime behind the main education scene once FairyGUI has constructed it from
 * resources. Awake publishes the node as the static Instance, hooks focus and stage events, and
 * starts each subsystem in a fixed order before it registers GameUpdate on the FairyGUI timer. On
 * each tick GameUpdate calls update and then lateUpdate: data, units and rules advance, the
 * GameStatus machine steps from Prepare through Start to Progress, and the UI ids queued during
 * the frame are redrawn. OnDestroy stops the subsystems and removes every hook that Awake added; a
 * status of Over makes any further call return at once. The file also pools reusable GObjects in
 * per-kind stacks and shows floating error notices.
 */
using System;
using UnityEngine;
using FairyGUI;

namespace EducationUI
{
	public partial class EducationNode: GComponent
	{
		/// <summary>
		/// FairyGUI calls this after the component is created from its package; Awake runs only
		/// after base construction, because the start steps rely on child references such as
		/// bossNode and tableNode.
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Common.PropertyTestLog("Profile EducationNode base ConstructFromResource ");
			Awake();
		}

		/// <summary>
		/// The order of the start calls matters. startData creates mainData, and startRule, startUI
		/// and startUnit all read it. startRule must run before status is assigned, because the
		/// status setter calls ruleMgr. startDataOver runs after startUnit because updatePlateView
		/// walks unitMgr.plates.
		/// </summary>
		private void Awake()
		{
			Instance = this;
			// A new delegate over the same method is later removed with -=, which works because
			// delegate equality compares target and method.
			Global.Instance.OnFocus += new OnApplicationFocusDelegate(OnApplicationFocus);
			onAddedToStage.Add(AddedToStage);
			onRemovedFromStage.Add(RemovedFromStage);
			// Caches the locus node before any collect animation can ask for it.
			CreateLocusAnimationNode();
			startNotification();
			startStack();
			startData();
			startUI();
			startRule();
			startUnit();
			startButton();
			startAnimation();
			startDps();
			startDataOver();
			// Prepare lets the first GameUpdate tick move the game into Start through battleBegin.
			status = GameStatus.Prepare;
			// Registered last, so the first tick only runs once every subsystem has been created.
			Timers.inst.AddUpdate(GameUpdate);
		}

		/// <summary>
		/// This entry point is separate from Awake and is called from outside once the scene is
		/// ready; it starts the popup queue.
		/// </summary>
		public void start()
		{
			startEntrance();
		}

		/// <summary>
		/// Runs each time the node enters the stage. It refreshes the cached main-scene output
		/// outside events, handles first-login notification setup, and then lets the data layer and
		/// the rate prompt queue their popups.
		/// </summary>
		private void AddedToStage()
		{
			Debug.Log("AddedToStage");
			if (!mainData.currentEventData.isEvent) {
				DataHandler<FoodDataHandler>.Instance.mainSceneOutput = mainData.getOfflineOutputByNotification().toMPString();
			}
			if (SingletonData<SettingManager>.Instance.firstLogin)
			{
				// Name of a persisted flag: Register runs only while it is false and then sets it,
				// so later first-login arrivals skip registration. HandleLogin still runs on every
				// such arrival.
				string key = "RegisterNotifcation" ;
				var hasRegisterNotification = Common.BoolFromUserDefaults(key);
				if (!hasRegisterNotification)
				{
					SingletonData<NotificationManager>.Instance.Register();
					Common.SetBoolToUserDefaults(true, key);
                }
				SingletonData<NotificationManager>.Instance.HandleLogin();
			}
			mainData.checkPopup();
			checkPopupRate();
		}

		private void RemovedFromStage() {

		}

		/// <summary>
		/// Timer removal comes first, so no GameUpdate tick can reach subsystems that are being
		/// stopped. Subsystems stop roughly in the reverse of their start order.
		/// </summary>
		public void OnDestroy()
		{
			if (status == GameStatus.Over)
			{
				return;
			}
			Timers.inst.Remove(GameUpdate);
			// Assigning Over here notifies ruleMgr and runs overGame while the rule manager still
			// exists, and it also blocks a second OnDestroy.
			status = GameStatus.Over;
			stopDps();
			stopUI();
			stopButton();
			stopUnit();
			stopRule();
			stopData();
			stopNotification();
			stopStack();
			onAddedToStage.Remove(AddedToStage);
			onRemovedFromStage.Remove(RemovedFromStage);
			Global.Instance.OnFocus -= new OnApplicationFocusDelegate(OnApplicationFocus);
            // Clears the static reference so later code that reads Instance gets null rather than
            // a stopped node.
            Instance = null;
            Debug.Log("EducationNode OnDestroy");
        }
        private void playShopSFX()
        {
            GameSoundManager.playSFX(CommonDefine.ShopBGMSFX);
        }
		/// <summary>
		/// Schedules the login notification only when focus is lost and notifications are allowed;
		/// gaining focus does nothing.
		/// </summary>
		private void OnApplicationFocus(bool focusStatus)
		{
			if (!focusStatus && SingletonData<NotificationManager>.Instance.GetNotificationsAllowed())
			{
				SingletonData<NotificationManager>.Instance.ScheduleLogin();
			}
		}

	}

	public partial class EducationNode : GComponent {
		#region Notification
		/// <summary>
		/// Returns the shared default center on every access; this node holds no center of its own.
		/// </summary>
		public GameLib.NotificationCenter.NotificationCenter noticeCenter {
			get { return GameLib.NotificationCenter.NotificationCenter.Default; }
		}

		/// <summary>
		/// Both handlers are registered with this node as the observer key, which is what
		/// stopNotification removes by. A reward-request timeout is shown as the ADS_NOT_PLAY error
		/// notice.
		/// </summary>
		private void startNotification() {
			noticeCenter.Register("AgainRequestRewardTimeOut", 
			this, 
			(GameLib.NotificationCenter.NotificationMessage msg) =>
				{
					showNoticeInformationNodeByErrorCode(ServerErrorCode.ADS_NOT_PLAY);
				});

			noticeCenter.Register("UpdateSubscriptionExpireTime", 
				this, 
				(GameLib.NotificationCenter.NotificationMessage msg) =>
				{
				});
		}

		/// <summary>
		/// First drops every registration keyed by this node, then removes the two named
		/// registrations one by one.
		/// </summary>
		private void stopNotification() {
			this.noticeCenter.RemoveRegister(this);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("AgainRequestRewardTimeOut", this, null);
			GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("UpdateSubscriptionExpireTime", this, null);
		}
		#endregion
	}

	public partial class EducationNode 
	{
		/// <summary>
		/// NO_ERROR shows nothing. Any other code becomes a localization key made from its integer
		/// value; a code whose toInt() is 12, for example, looks up "ServerErrorKey12".
		/// </summary>
		public void showNoticeInformationNodeByErrorCode(ServerErrorCode errorCode,bool post = false)
		{
			if (errorCode == ServerErrorCode.NO_ERROR)
			{
				return;
			}

			var infoKey = string.Format("ServerErrorKey{0}", errorCode.toInt());
			showNoticeInformationNodeByString(Common.LocalizedStringForKey(infoKey), post);
		}

		/// <summary>
		/// Creates a new toast node on GRoot, centres it, makes it ignore touches and moves it to
		/// the all-highlight layer. It measures the title, limits its width, sizes the node to the
		/// info panel, and after the play animation removes and disposes the node.
		/// </summary>
		public void showNoticeInformationNodeByString(string title, bool post = false)
		{
			var node = NoticeInformationNode.CreateInstance();

			GRoot.inst.AddChild(node);
			node.Center();
			
			// The first layout uses autosize Both, so actualWidth below reports the text's natural
			// one-line width.
			node.infoNode.titleLabel.autoSize = AutoSizeType.Both;
			node.infoNode.titleLabel.text = title;

			node.playAni.invalidateBatchingEveryFrame = true;
			node.touchable = false;
			Common.ChangeGraphicsLayer(node.displayObject, Common.AllHighlightLayer);
            // Wide titles wrap. A title measuring 1500 exceeds NotificationInfoW (1238), so the
            // label switches to height-only autosize at width 1238 and gets taller; a 900-wide
            // title keeps its single line. The text is set again so the label lays out under the
            // new mode.
            if (node.infoNode.actualWidth > NotificationInfoW)
			{
				node.infoNode.titleLabel.autoSize = AutoSizeType.Height;
				node.infoNode.titleLabel.width = NotificationInfoW;
				node.infoNode.titleLabel.text = title;

			}

			// Sizes the toast to the info panel's final measured size, after any wrapping.
			node.SetSize(node.infoNode.actualWidth, node.infoNode.actualHeight);
			node.playAni.Play(() =>
			{
				// Removes and disposes the toast only while both its parent's and its own display
				// objects still exist.
				if (node.parent.displayObject != null
				&& node.displayObject != null)
				{
					GRoot.inst.RemoveChild(node, true);
				}
				if (post)
				{
				}
			});
		}
	}

    public partial class EducationNode {
		/// <summary>
		/// Both lists are initialised with the same false argument.
		/// </summary>
		private void startRightBtnUI() {
			rightBtnList.initView(false);
            liftBtnList.initView(false);
        }

		/// <summary>
		/// For each unlocked system in CheckRightButton, converts the system id to a button id and
		/// skips 0. getRightButtonUIData is called only for its effect on mainData, and its return
		/// value is dropped. Both lists are then rebuilt from mainData's right and left lists.
		/// </summary>
		public void lateUpdateRightButtonUI() {
            var list = UnlockSystemDataHandler.CheckRightButton;
            foreach (var item in list)
			{
                var unlock = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked(item);
                if (unlock)
				{
                    var id = UnlockSystemDataHandler.ChangeSystemId(item);
                    if (id != 0)
                    {
                        mainData.getRightButtonUIData(id);
                    }
                }
			}

           
            var rightDatas = mainData.getRightButtonUIDataList();
            var leftDatas = mainData.getLeftButtonUIDataList();
            rightBtnList.reloadView(rightDatas);
            liftBtnList.reloadView(leftDatas);
        }

        public RightButton GetRightButtonByGourmet() {
            return rightBtnList.GetRightButtonByGourmet();
        }

        public RightButton GetRightButtonByFreeGemGift()
        {
            return rightBtnList.GetRightButtonByFreeGemGift();
        }

        /// <summary>
        /// Left-side buttons live in liftBtnList, which uses the same RightBtnNodes type as the
        /// right-side list.
        /// </summary>
        public RightButton getLeftButtonById(int buttonId)
		{
            return liftBtnList.getRightButtonById(buttonId);
        }
    }

    /// <summary>
    /// 保存规则
    /// </summary>
    public partial class EducationNode {
        public RuleManager ruleMgr {
            get;
            private set;
        }

        /// <summary>
        /// During an event only ProduceRule is active; otherwise four rules are added in the order
        /// listed. Each name is resolved to a type and then instantiated through getSkillActivator.
        /// </summary>
        private void startRule() {
            ruleMgr = new RuleManager();
            ruleMgr.mainNode = this;
            var types = mainData.currentEventData.isEvent? new string[]{"ProduceRule"}:new string[]{
                "ProduceRule",
                "TouchRule",
                "AttackRule",
                "CompoundRule"
            };
            foreach (var type in types) {
                var ruleType = DataUtils.getType(type);
                var rule = SingletonData<DataUtils>.Instance.getSkillActivator<Rule>(ruleType, null);
                ruleMgr.addRule(rule);
            }
        }

        private void stopRule() {
            ruleMgr.stop();
        }
    }

    /// <summary>
    /// 保存GObject
    /// </summary>
    public partial class EducationNode {
        /// <summary>
        /// Holds one stack per pool kind, indexed by GObjectStack constants from 0 up to but not
        /// including GObjectStack.Max.
        /// </summary>
        private System.Collections.Generic.Stack<GObject>[] _gObjectStacks;

        /// <summary>
        /// Must run before any push or pop, because both index into this array.
        /// </summary>
        private void startStack() {
            _gObjectStacks = new System.Collections.Generic.Stack<GObject>[GObjectStack.Max];
            for (var i = 0; i < GObjectStack.Max; i++) {
                _gObjectStacks[i] = new System.Collections.Generic.Stack<GObject>();
            }
        }

        /// <summary>
        /// Disposes only the objects waiting in the pools; nodes that have been popped and are
        /// still in use are left untouched.
        /// </summary>
        private void stopStack() {
            foreach (var stack in _gObjectStacks) {
                foreach (var child in stack) {
                    child.Dispose();
                }
                stack.Clear();
            }
        }

        public void pushFoodNode(GObject foodNode) {
            pushGObject(foodNode, GObjectStack.FoodNode);
        }

        /// <summary>
        /// Reuses a pooled FoodNode and refreshes it with uiData. When the pool is empty it builds
        /// a new node from the same data. The other pop methods return reused nodes without
        /// resetting them.
        /// </summary>
        public FoodNode popFoodNode(FoodUIData uiData) {
            var stack = getStack(GObjectStack.FoodNode);
            if (stack.Count == 0) {
                return FoodNode.CreateInstance(uiData);
            } else {
                var node = (FoodNode)stack.Pop();
                node.updateByUIData(uiData);
                return node;
            }
        }

        public void pushFoodCircleNode(GObject foodNode) {
            pushGObject(foodNode, GObjectStack.FoodCircleNode);
        }

        public void pushCoinBoomNode(GObject coinBoomNode) {
            pushGObject(coinBoomNode, GObjectStack.CoinBoomNode);
        }

        public CoinBoomNode popCoinBoomNode() {
            var stack = getStack(GObjectStack.CoinBoomNode);
            if (stack.Count == 0) {
                return CoinBoomNode.CreateInstance();
            } else {
                return (CoinBoomNode)stack.Pop();
            }
        }

        public void pushTapDpsAniNode(GObject tapDpsAniNode) {
            pushGObject(tapDpsAniNode, GObjectStack.TapDpsAniNode);
        }

        public TapDpsAniNode popTapDpsAniNode() {
            var stack = getStack(GObjectStack.TapDpsAniNode);
            if (stack.Count == 0) {
                return TapDpsAniNode.CreateInstance();
            } else {
                return (TapDpsAniNode)stack.Pop();
            }
        }

        public void pushBossBloodNode(GObject bossBloodNode) {
            pushGObject(bossBloodNode, GObjectStack.BossBloodNode);
        }

        public BossBloodNode popBossBloodNode() {
            var stack = getStack(GObjectStack.BossBloodNode);
            if (stack.Count == 0) {
                return BossBloodNode.CreateInstance();
            } else {
                return (BossBloodNode)stack.Pop();
            }
        }

        public void pushDPSAniNode(GObject dpsAniNode) {
            pushGObject(dpsAniNode, GObjectStack.DPSAniNode);
        }

        public DPSAniNode popDPSAniNode() {
            var stack = getStack(GObjectStack.DPSAniNode);
            if (stack.Count == 0) {
                return DPSAniNode.CreateInstance();
            } else {
                return (DPSAniNode)stack.Pop();
            }
        }

        /// <summary>
        /// Objects whose GObject or display object is already disposed are dropped rather than
        /// pooled. index must be below GObjectStack.Max. When Global has a game object, the pooled
        /// object's transform is re-parented under it.
        /// </summary>
        public void pushGObject(GObject o, int index) {
            if (o.isDisposed || o.displayObject.isDisposed) {
                return;
            }
            var stack = _gObjectStacks[index];
            stack.Push(o);
            if (Global.Instance.gameObject != null) {
                FairyGUI.Utils.ToolSet.SetParent(o.displayObject.cachedTransform, Global.Instance.gameObject.transform);
            }
        }

        /// <summary>
        /// Returns the live stack itself, so callers change the pool directly.
        /// </summary>
        public System.Collections.Generic.Stack<GObject> getStack(int index) {
            return _gObjectStacks[index];
        }
    }

    /// <summary>
    /// 保存状态轮询
    /// </summary>
    public partial class EducationNode {
        private GameStatus _status;

        /// <summary>
        /// The setter ignores a repeated value. Otherwise it informs ruleMgr first and then runs
        /// the hook for the new status.
        /// </summary>
        public GameStatus status {
            get {
                return _status;
            }
            set {
                if (_status == value) {
                    return;
                }
                _status = value;
                ruleMgr.updateStatus(_status);
                if (_status == GameStatus.Start) {
                    startGame();
                } else if (_status == GameStatus.Progress) {
                    progressGame();
                } else if (_status == GameStatus.Stop) {
                    stopGame();
                } else if (_status == GameStatus.Over) {
                    overGame();
                }
            }
        }

        private void startGame() {

        }

        private void progressGame() {

        }

        private void stopGame() {

        }

        private void overGame() {

        }

        private void battleBegin() {
            status = GameStatus.Start;
        }

        /// <summary>
        /// Runs once per FairyGUI timer tick, using Unity's frame delta so that timers advance in
        /// seconds.
        /// </summary>
        private void GameUpdate(object param = null) {
            float dt = Time.deltaTime;
            update(dt);
            lateUpdate(dt);
        }

        /// <summary>
        /// Data, units and rules advance before the status step. Starting from Prepare, the first
        /// tick sets Start, the second tick sets Progress, and only from the third tick does
        /// progressUpdate run updateDps.
        /// </summary>
        private void update(float dt) {
            mainData.update(dt);
            unitMgr.update(dt);
            ruleMgr.update(dt);

            if (_status == GameStatus.Prepare)
            {
                battleBegin();
            }
            else if (_status == GameStatus.Start)
            {
                startUpdate(dt);
            }
            else if (_status == GameStatus.Progress)
            {
                progressUpdate(dt);
            }
            else if (_status == GameStatus.Stop)
            {
                stopUpdate(dt);
            }
            else if (_status == GameStatus.Over)
            {
                overUpdate(dt);
            }
        }

        /// <summary>
        /// Runs after update, so UI redraws and counter animation steps see this frame's data.
        /// </summary>
        private void lateUpdate(float dt) {
            mainData.lateUpdate(dt);
            lateUpdateUI(dt);
            lateUpdateAnimation(dt);
        }

        private void startUpdate(float dt) {
            status = GameStatus.Progress;
        }

        private void progressUpdate(float dt) {
            updateDps(dt);
        }

        private void stopUpdate(float dt) {

        }

        private void overUpdate(float dt) {

        }

        /// <summary>
        /// Scales the trash button to 1.3 over 1/30 s; stopTrashAnimation returns it to 1 over the
        /// same time.
        /// </summary>
        public void startTrashAnimation() {
            tableNode.trashBtn.TweenScale(Vector2.one * 1.3f, 1f / 30f);
        }

        public void stopTrashAnimation() {
            tableNode.trashBtn.TweenScale(Vector2.one, 1f / 30f);
        }
    }

 	public partial class EducationNode
	{
		/// <summary>
		/// The two dictionaries must be created before the update calls below, because each of them
		/// writes into _uiCounts. Most calls only queue an id for the first lateUpdateUI.
		/// updateAreaUI, updateStageUI and updateUnlockSystemUI apply their changes immediately.
		/// </summary>
		private void startUI () {
			Global.Instance.UpdateLoadingNodeView();
            bossNode.startUI();
            _gemResourceNode = bossNode.gemNode;

            _uiCounts = new System.Collections.Generic.Dictionary<int, int>();
            _uiTempCounts = new System.Collections.Generic.Dictionary<int, int>();

            startChefUI();
            updateResourceGoldUI();
            updateResourceGemUI();
            updateOutputUI();
            updateLvUI();
            updateChefUI();
            updateCollectUI();
            updateRightButtonUI();
            updateSpeedButtonUI();
            updateEventUI();
            updateUserNameUI();
            updateAreaUI();
            updateStageUI();
            updateUnlockSystemUI();
		}

        private void stopUI () {

        }
	}

    public partial class EducationNode {
        /// <summary>
        /// _uiCounts is the set of UI ids that need a redraw, and its values are always 1.
        /// _uiTempCounts is the snapshot that lateUpdateUI walks.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> _uiCounts, _uiTempCounts;

        /// <summary>
        /// Does nothing when nothing is queued. The queue is copied and cleared before dispatch, so
        /// a refresh requested by a handler is stored for the next frame instead of changing the
        /// dictionary being enumerated. Ids with no case are ignored.
        /// </summary>
        private void lateUpdateUI(float dt) {
            if (_uiCounts.Count == 0) {
                return;
            }
            _uiTempCounts.addEntriesFromDictionary(_uiCounts);
            _uiCounts.Clear();
            foreach (var item in _uiTempCounts) {
                var id = item.Key;
                switch (id) {
                    case EduUI.Output: 
                        lateUpdateOutputUI();
                        break;
                    case EduUI.ResourceGem:
                        lateUpdateResourceGemUI();
                        break;
                    case EduUI.ResourceGold:
                        lateUpdateResourceGoldUI();
                        break;
                    case EduUI.BuyButton:
                        lateUpdateBuyButtonUI();
                        break;
                    case EduUI.Lv: 
                        lateUpdateLvUI();
                        break;
                   case EduUI.RightButton:
                        lateUpdateRightButtonUI();
                        break;
                    case EduUI.SpeedButton:
                        lateUpdateSpeedButtonUI();
                        break;
                    case EduUI.Event:
                        lateUpdateEventUI();
                        break;
                    case EduUI.Collect:
                        lateUpdateCollectUI();
                        break;
                    case EduUI.ReloadName:
                        lateUpdateNameUI();
                        break;
                    case EduUI.Chef:
                        lateUpdateChefUI();
                        break;
                    default: break;
                }
            }
            _uiTempCounts.Clear();
        }

        /// <summary>
        /// Indexer assignment makes repeated requests harmless: calling updateLvUI five times in
        /// one frame still runs lateUpdateLvUI once.
        /// </summary>
        private void addUpdateUI(int ui) {
            _uiCounts[ui] = 1;
        }

		public void updateOutputUI() {
            addUpdateUI(EduUI.Output);
        }

        /// <summary>
        /// A gold change can change what is affordable, so the buy button is queued as well.
        /// </summary>
        public void updateResourceGoldUI() {
            addUpdateUI(EduUI.ResourceGold);
            updateBuyButtonUI();
        }

        public void updateResourceGemUI() {
            addUpdateUI(EduUI.ResourceGem);
        }

        public void updateBuyButtonUI() {
            addUpdateUI(EduUI.BuyButton);
        }

        public void updateLvUI() {
            addUpdateUI(EduUI.Lv);
        }

        public void updateChefUI() {
            addUpdateUI(EduUI.Chef);
        }

        public void updateCollectUI() {
            addUpdateUI(EduUI.Collect);
        }

        public void updateRightButtonUI() {
            addUpdateUI(EduUI.RightButton);
        }

        public void updateSpeedButtonUI() {
            addUpdateUI(EduUI.SpeedButton);
        }

        /// <summary>
        /// Queued only during an event; otherwise the request is dropped.
        /// </summary>
        public void updateEventUI() {
            if (mainData.currentEventData.isEvent) {
                addUpdateUI(EduUI.Event);
            }
        }

        public void updateUserNameUI() {
            addUpdateUI(EduUI.ReloadName);
        }

        /// <summary>
        /// Refreshes the cached main-scene output (outside events), the per-second DPS label built
        /// from totalDps, and the tap button's full-plate flag.
        /// </summary>
        public void lateUpdateOutputUI() {
            if (!mainData.currentEventData.isEvent) {
                DataHandler<FoodDataHandler>.Instance.mainSceneOutput = mainData.getOfflineOutputByNotification().toMPString();
            }
            tableNode.plantDamageInfoNode.text = totalDps.toMPString() + "/" + ConfigHandler<LocalizableDataHandler>.Instance.TimeUnitS;
            tableNode.tapBtn.isFull = unitMgr.getPlateFull();    
        }

        /// <summary>
        /// Besides animating the gem counter, the chef tip is shown only when a lockable chef
        /// exists, the unlocking count is not zero and not everything is unlocked.
        /// </summary>
        public void lateUpdateResourceGemUI() {
            startGemLabelAnimation();
            var hasLockChef = mainData.checkUnlockChef();
            var lockChefCount = Instance.mainData.getUnlockingChefCount();
            var noUnlock = lockChefCount == 0;
            var unlockAll = Instance.mainData.checkUnlockAll();
            if (!hasLockChef || noUnlock || unlockAll)
            {
                tableNode.chefBtn.tipsNode.visible = false;
            }
            else
            { 
                tableNode.chefBtn.tipsNode.visible = true;
            }
        }

        /// <summary>
        /// Every gold redraw also posts the third guide notification.
        /// </summary>
        public void lateUpdateResourceGoldUI() {
            startGoldLabelAnimation();
            GuideDataHandler.PostNotificationGuide3();
        }

        public void lateUpdateBuyButtonUI() {
            tableNode.tapBtn.isFull = unitMgr.getPlateFull();
        }

        /// <summary>
        /// The bar value is a percentage: 30 exp toward a level needing 120 gives 100 * 30 / 120 =
        /// 25.
        /// </summary>
        public void lateUpdateLvUI() {
            var data = mainData.userData;
            bossNode.userExpBar.levelLabel.text = Common.LocalizedStringForKey("LV.") + data.userLevel.ToString();
            bossNode.userExpBar.value = 100.0f * data.exp / (float)mainData.getNeedExp(data.userLevel);
        }

        public void lateUpdateCollectUI() {
        }

        public void lateUpdateSpeedButtonUI() {

        }

        public void lateUpdateEventUI() {
        }

        private void lateUpdateNameUI(){
        }
        

        /// <summary>
        /// With the default false the area is applied immediately rather than queued; with true
        /// nothing happens here.
        /// </summary>
        public void updateAreaUI(bool change = false) {
            if (!change)
            {
                lateUpdateAreaUI();
            }
        }

        /// <summary>
        /// Returns quietly when the adapter node is missing or its background is not an
        /// EducationBgNode. Area ids above 3 share page "3", so id 5 shows "3" and id 2 shows "2".
        /// </summary>
        public void lateUpdateAreaUI() 
        {
            var adapter = EducationAdapterNode.Instance;
            if (adapter == null)
            {
                return;
            }
            var bgNode = adapter.bgNode as EducationBgUI.EducationBgNode;
            if (bgNode == null)
            {
                return;
            }
            var page = mainData.currentAreaData.id.ToString();
            if (mainData.currentAreaData.id > 3)
            {
                page = "3";
            }
            bgNode.areaStatus.selectedPage = page;
        }

        /// <summary>
        /// The world map button is refreshed, and it is visible only from stage 5 onward.
        /// </summary>
        public void updateStageUI(int nextStage = 0)
        {
            bossNode.worldMapBtn.UpdateView();
            bossNode.worldMapBtn.visible = mainData.stageData.stage >= 5;
        }

        /// <summary>
        /// Chef button visibility follows whether the "chef" system is unlocked; the arguments are
        /// not read.
        /// </summary>
        private void updateUnlockSystemUI(string module = null,UnlockSystemData data = null)
		{
			tableNode.chefBtn.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("chef");
		}

        public void updateTapBtnViewUI(bool isGold = false)
        {
            tableNode.tapBtn.goldReloadView(isGold);
        }
	}

	public partial class EducationNode
	{
        public UnitManager unitMgr {
            get;
            private set;
        }

        /// <summary>
        /// mainData must already exist, because plate unlock status is checked as soon as the unit
        /// manager has preloaded.
        /// </summary>
        private void startUnit() {
            unitMgr = new UnitManager();
            unitMgr.mainNode = this;
            unitMgr.preloadUnit();
            mainData.checkUnlockPlateStatus(true);
        }

        private void stopUnit() {
            unitMgr.stop();
        }
	}
}
