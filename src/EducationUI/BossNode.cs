/*
 * Drives the boss screen of the education UI. It binds its child widgets by position, then spawns
 * pooled floating damage numbers, coin bursts and Spine hit effects over the shared
 * EducationNode's animation layer. Pooled nodes go back to their pools when their animations end.
 * startUI must run before most methods, because they read the EducationNode through _eduNode.
 * BossBloodAni queues boss damage and merges hits that share a time value. A frame callback, added
 * at construction and removed in Dispose, shows one entry every 0.1 seconds and keeps shown
 * entries for reuse.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using Spine;
using Spine.Unity;

namespace EducationUI
{
	/// <summary>
	/// One queued damage number: the total hp to show, whether it is drawn as a crit, whether it
	/// came from a tap, and the NTP time value it was grouped under.
	/// </summary>
	public class ShowDamageHpData
	{
		public double hp;
		public bool isCrit;
		public bool isTap;
		public int time;
	}
	
	public class BossNode : GComponent
	{
		/// <summary>
		/// Minimum seconds between two boss damage numbers, so at most about ten appear per second.
		/// </summary>
		private float _bloodDelay = 0.1f;
		private float _currentBloodDelay = 0f;
		
		private EducationNode _eduNode;
		
		private int _dropCoinLeftIndex = 0;
		private int _dropCoinRightIndex = 0;
		
		private int _impactIndex = 0;
		
		/// <summary>
		/// _damageList holds entries waiting to be shown, in order; _endDamageList holds shown
		/// entries kept for reuse by BossBloodAni.
		/// </summary>
		private List<ShowDamageHpData> _damageList;
        private List<ShowDamageHpData> _endDamageList;
		
		public UserExpProgressBar userExpBar;
		public ResourceNode gemNode;
		public ResourceNode goldInfoNode;
		public GButton settingBtn;
		public BossHealthProgressBar healthBar;
		public FightBtn fightBtn;
		public GGraph bossGraph;
		public GGraph bossEffectGraph;
		public StageInfoNode stageInfoNode;
		public WorldMapBtn worldMapBtn;
		public GGraph hpAniNode;
		public CoinBoomNode coinBoonNode;
		public BossFightNode topRoundNode;
		public GButton testButton;
		public GGraph guideNode;
		
		public const string URL = "ui://i5c3g3lshn3ytadix2";
		
        public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			awake();
		}
		
		public override void Dispose()
		{
			this.onGObjectDestroy();
			base.Dispose();
		}
		
		private void awake()
		{
			this._damageList = new List<ShowDamageHpData>();
			this._endDamageList = new List<ShowDamageHpData>();
			Timers.inst.AddUpdate(updateShowAni);
		}
		
		private void onGObjectDestroy()
		{
			Timers.inst.Remove(updateShowAni);
		}
		
		public void startUI()
		{
			// Must be called before the coin, damage and cure animations, which dereference
			// _eduNode without a null check.
			this._eduNode = EducationNode.Instance;
		}
		
        public void changeScene()
        {
            if (this._eduNode == null)
            {
                return;
            }
            
            // The changeArea flag is cleared before the window opens, so each area change shows
            // the stage switch window only once.
            if (this._eduNode.mainData.changeArea)
            {
                this._eduNode.mainData.changeArea = false;
                
                AreaData areaData = this._eduNode.mainData.currentAreaData;
                StageSwitchWindow window = new StageSwitchWindow(areaData);
                SingletonData<PopupManager>.Instance.ShowWindow(window);
            }
        }
        
        public void BossCureAni()
        {
            // Plays the eft_ui_403 Spine effect at half scale with a centred pivot, copying
            // bossEffectGraph's xy unchanged into the animation layer.
            SkeletonAnimation sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_403", 2, null, false);
            sa.graph.SetPivot(0.5f, 0.5f, true);
            sa.graph.SetScale(0.5f, 0.5f);
            _eduNode.locusAnimationNode.AddChild(sa.graph);
            sa.graph.xy = this.bossEffectGraph.xy;
            sa.runRemoveActionByAnimation("ui2", true);
        }

		public void checkGemAddBtnStatus(string resourceName)
		{
		}
		
		public void BossDropCoinAni(bool lastWave, double allGold)
		{
			if (lastWave)
			{
				BossDropCoinAllAni(allGold, lastWave);
			}
			else
			{
				// Random parity picks the side that gets two of the three bursts. Each burst
				// carries a third of allGold, so 900 gold becomes three bursts of 300.
				int index = IntConvert.toCCRandomIndex(1000);
				if (index % 2 == 0)
				{
					for (int i = 0; i < 2; ++i)
					{
						BossDropCoinLeft(allGold / 3);
					}
					BossDropCoinRight(allGold / 3);
				}
				else
				{
					for (int i = 0; i < 2; ++i)
					{
						BossDropCoinRight(allGold / 3);
					}
					BossDropCoinLeft(allGold / 3);
				}
			}
		}
		
		private void BossDropCoinLeft(double addGold)
		{
			// The counter is reset after it passes CoinBoomAniCount and then incremented, so the
			// first index passed to playDropAni is 1.
			if (_dropCoinLeftIndex > CoinBoomNode.CoinBoomAniCount)
			{
				_dropCoinLeftIndex = 0;
			}
			_dropCoinLeftIndex++;
			
			CoinBoomNode coinBoomNode = _eduNode.popCoinBoomNode();
			coinBoomNode.lastWave = false;
			this.AddChild(coinBoomNode);
			coinBoomNode.xy = coinBoonNode.xy;
			coinBoomNode.playDropAni(true, _dropCoinLeftIndex, this, addGold);
		}
		
		private void BossDropCoinRight(double addGold)
		{
			// Cycles the right-side index through 1 to CoinBoomAniCount, so consecutive bursts get
			// consecutive indices.
			if (_dropCoinRightIndex >= CoinBoomNode.CoinBoomAniCount)
			{
				_dropCoinRightIndex = 0;
			}
			_dropCoinRightIndex++;
			
			CoinBoomNode coinBoomNode = _eduNode.popCoinBoomNode();
			coinBoomNode.lastWave = false;
			this.AddChild(coinBoomNode);
			coinBoomNode.xy = coinBoonNode.xy;
			coinBoomNode.playDropAni(false, _dropCoinRightIndex, this, addGold);
		}
		
		private void BossDropCoinAllAni(double allGold, bool lastWave)
		{
			// Spawns CoinBoomAniCount bursts on each side, using every index once, and splits
			// allGold evenly across all of them; with a count of 4, eight bursts each carry
			// allGold / 8.
			float totalCount = CoinBoomNode.CoinBoomAniCount * 2f;
			
			for (int i = 1; i <= CoinBoomNode.CoinBoomAniCount; ++i)
			{
				CoinBoomNode coinBoomNode = _eduNode.popCoinBoomNode();
				coinBoomNode.lastWave = lastWave;
				this.AddChild(coinBoomNode);
				coinBoomNode.xy = coinBoonNode.xy;
				coinBoomNode.playDropAni(true, i, this, allGold / totalCount);
			}
			for (int i = 1; i <= CoinBoomNode.CoinBoomAniCount; ++i)
			{
				CoinBoomNode coinBoomNode = _eduNode.popCoinBoomNode();
				coinBoomNode.lastWave = lastWave;
				this.AddChild(coinBoomNode);
				coinBoomNode.xy = coinBoonNode.xy;
				coinBoomNode.playDropAni(false, i, this, allGold / totalCount);
			}
		}
		
		public void BossCollectCoinAni(CoinBoomNode parentNode, GObject stratNode, double addGold, bool lastWave)
		{
			// The flight ends at the centre of the gold icon, converted into the animation layer's
			// coordinates so that start and end share one space.
			GGraph icon = goldInfoNode.iconNode;
			Vector2 pos = icon.xy +  (icon.size * 0.5f);
			pos = icon.parent.TransformPoint(pos, _eduNode.locusAnimationNode);
			ObjectConfig goldObjectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", 1);
			
			Vector2 startPos = stratNode.parent.TransformPoint(stratNode.xy, _eduNode.locusAnimationNode);
			CommonUI.ObjectLocusNode locusNode = _eduNode.SetLocusAnimation(startPos, pos, goldObjectConfig, true, false, 1, "locus2");
			// Gold is credited only when the flight finishes. EducationNode.Instance is read again
			// at that point, and the credit is skipped if it is null. The last wave also triggers
			// a haptic pulse.
			locusNode.setChangeObjectLocusAniEndEvent(() => {
				if (lastWave)
				{
					TapticEngine.TriggerError();
				}
				EducationNode eduNode = EducationNode.Instance;
				if (eduNode == null)
				{
					return;
				}
				eduNode.mainData.addUIGold(addGold);
			});
			
			// The burst node goes back to the pool right away, while its coin flight carries on by
			// itself.
			this.RemoveChild(parentNode);
			_eduNode.pushCoinBoomNode(parentNode);
		}
		
		public void FoodAttackAni(FoodNode foodNode, double health)
		{
			DPSAniNode node = _eduNode.popDPSAniNode();
			node.touchable = false;
			_eduNode.locusAnimationNode.AddChild(node);
			
			// Status 1 is shown while the gourmet multiplier has not expired, and 0 otherwise.
			if (!_eduNode.mainData.gourmetMultipleData.isExpired)
			{
				node.dpsNode.status.selectedIndex = 1;
			}
			else
			{
				node.dpsNode.status.selectedIndex = 0;
			}
			
			Vector2 pos = foodNode.xy;
			pos = foodNode.parent.TransformPoint(pos, _eduNode.locusAnimationNode);
			node.xy = pos;
			// Health is rounded up before formatting, so 12.1 is shown as 13.
			node.dpsNode.text = ObjectConvert.toMPString(Mathl.CeilToLong(health));
			// Plays once. On completion the node is recycled only if it still has a parent that is
			// not disposed, so a node whose parent was disposed is not returned to the pool.
			node.ani.Play(1, 0, delegate {
				if (node.parent != null && !node.parent.isDisposed)
				{
					node.parent.RemoveChild(node);
					_eduNode.pushDPSAniNode(node);
				}
			});
		}
		
		public void TapAttackAni(double health)
		{
			DPSAniNode node = _eduNode.popDPSAniNode();
			node.touchable = false;
			_eduNode.locusAnimationNode.AddChild(node);
			
			if (!_eduNode.mainData.gourmetMultipleData.isExpired)
			{
				node.dpsNode.status.selectedIndex = 1;
			}
			else
			{
				node.dpsNode.status.selectedIndex = 0;
			}
			
			Vector2 pos = _eduNode.tableNode.tapBtn.xy;
			pos = _eduNode.tableNode.tapBtn.parent.TransformPoint(pos, _eduNode.locusAnimationNode);
			// Places the number half the button's width to the right of and a third of its height
			// below the tap button's position.
			node.xy = new Vector2(pos.x + _eduNode.tableNode.tapBtn.initWidth / 2, pos.y + _eduNode.tableNode.tapBtn.initHeight / 3);
			node.dpsNode.text = ObjectConvert.toMPString(Mathl.CeilToLong(health));
			node.ani.Play(1, 0, delegate {
				if (node.parent != null && !node.parent.isDisposed)
				{
					node.parent.RemoveChild(node);
					_eduNode.pushDPSAniNode(node);
				}
			});
		}

        public void playBeeImpactAni()
        {
            if (this._eduNode == null)
            {
                return;
            }

            // Effects are placed at the boss's impact bone, read from its Spine skeleton relative
            // to its graph.
            Vector3 impactBone = _eduNode.unitMgr.boss.sa.getBonePosition(_eduNode.unitMgr.boss.sa.graph, _eduNode.unitMgr.boss.impactBone);

            // The counter is incremented before the modulo, so successive calls play impact2,
            // impact3 and impact1, then repeat.
            _impactIndex++;
            int index = _impactIndex % 3 + 1;
            string animations = string.Format("impact{0}", index);
            SkeletonAnimation sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_impact_251", 0.5f, null, false);
            sa.graph.SetPivot(0.5f, 0.5f, true);
            _eduNode.locusAnimationNode.AddChild(sa.graph);
            sa.graph.xy = impactBone;
            sa.runRemoveActionByAnimation(animations, true);
        }

        public void playMantisImpactAni()
        {
            if (this._eduNode == null)
            {
                return;
            }

            Vector3 impactBone = _eduNode.unitMgr.boss.sa.getBonePosition(_eduNode.unitMgr.boss.sa.graph, _eduNode.unitMgr.boss.impactBone);

            string animations = "impact1";
            SkeletonAnimation sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_impact_252", 0.5f, null, false);
            sa.graph.SetPivot(0.5f, 0.5f, true);
            _eduNode.locusAnimationNode.AddChild(sa.graph);
            sa.graph.xy = impactBone;
            sa.runRemoveActionByAnimation(animations, true);
        }

        public void playSpiderImpactAni()
        {
            if (this._eduNode == null)
            {
                return;
            }

            Vector3 impactBone = _eduNode.unitMgr.boss.sa.getBonePosition(_eduNode.unitMgr.boss.sa.graph, _eduNode.unitMgr.boss.impactBone);

            string animations = "impact1";
            SkeletonAnimation sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_impact_253", 1, null, false);
            sa.graph.SetPivot(0.5f, 0.5f, true);
            _eduNode.locusAnimationNode.AddChild(sa.graph);
            sa.graph.xy = impactBone;
            sa.runRemoveActionByAnimation(animations, true);
        }

		public void BossBloodAni(double health, bool isCrit = false, bool isTap = false)
		{
			int time = NTPManger.Instance.time;
			// A hit with the same time value as a pending non-tap entry is added to that entry,
			// which keeps its own crit and tap flags; entries created by tap hits are never merged
			// into. For example, non-tap hits of 5, 7 and 3 at one time value show once as -15.
			ShowDamageHpData data = _damageList.Find(obj =>
			{
				if (!obj.isTap && time == obj.time)
				{
					return true;
				}
				return false;
			});
			// A new entry is allocated only when no shown entry is left to reuse; otherwise the
			// oldest shown entry is recycled and overwritten.
			if (data == null && _endDamageList.Count == 0)
			{
				data = new ShowDamageHpData();
				data.hp = health;
				data.isCrit = isCrit;
				data.isTap = isTap;
				data.time = time;
				_damageList.Add(data);
			}
			else if (data == null)
			{
				data = _endDamageList[0];
				_endDamageList.Remove(data);
				data.hp = health;
				data.isCrit = isCrit;
				data.isTap = isTap;
				data.time = time;
				_damageList.Add(data);
			}
			else
			{
				data.hp += health;
			}
		}

		private void playBloodViewAni(double health, bool isCrit = false)
		{
			BossBloodNode node = _eduNode.popBossBloodNode();
			if (isCrit)
			{
				node.dpsNode.status.selectedIndex = 1;
			}
			else
			{
				node.dpsNode.status.selectedIndex = 0;
			}
			node.touchable = false;
			_eduNode.locusAnimationNode.AddChild(node);

			Vector3 impactBone = _eduNode.unitMgr.boss.sa.getBonePosition(_eduNode.unitMgr.boss.sa.graph, _eduNode.unitMgr.boss.impactBone);
			// Centres the number horizontally on the impact bone and raises it 400 units above the
			// bone.
			impactBone.x -= node.initWidth / 2;
			impactBone.y -= 400;
			node.xy = impactBone;

			// Both labels get the same text; the status controller picks which style is visible.
			node.dpsNode.normalLabel.text = "-" + ObjectConvert.toMPString(Mathl.CeilToLong(health));
			node.dpsNode.critLabel.text = node.dpsNode.normalLabel.text;
			node.ani.Play(1, 0, delegate {
				if (node.parent != null && !node.parent.isDisposed)
				{
					node.parent.RemoveChild(node);
					_eduNode.pushBossBloodNode(node);
				}
			});
		}
		
		private void updateShowAni(object param = null)
		{
			// Returns early when nothing is queued, so the delay timer only accumulates while
			// numbers are pending and a newly queued first number waits a full 0.1 seconds.
			if (this._damageList.Count == 0)
			{
				return;
			}
			
			_currentBloodDelay += Time.deltaTime;
			if (_currentBloodDelay >= _bloodDelay)
			{
				_currentBloodDelay = 0;
				
				// Shows the oldest entry first and moves it to the reuse list rather than
				// discarding it.
				ShowDamageHpData dataInfo = _damageList[0];
				playBloodViewAni(dataInfo.hp, dataInfo.isCrit);
				
				_damageList.Remove(dataInfo);
				_endDamageList.Add(dataInfo);
			}
		}
		
		public static BossNode CreateInstance()
		{
			return (BossNode)UIPackage.CreateObject("EducationUI", "BossNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children are bound by their position in the package layout; reordering them in the
			// editor breaks these casts.
			userExpBar = (UserExpProgressBar)GetChildAt(0);
			gemNode = (ResourceNode)GetChildAt(1);
			goldInfoNode = (ResourceNode)GetChildAt(2);
			settingBtn = (GButton)GetChildAt(3);
			healthBar = (BossHealthProgressBar)GetChildAt(4);
			fightBtn = (FightBtn)GetChildAt(5);
			bossGraph = (GGraph)GetChildAt(6);
			bossEffectGraph = (GGraph)GetChildAt(7);
			stageInfoNode = (StageInfoNode)GetChildAt(8);
			worldMapBtn = (WorldMapBtn)GetChildAt(9);
			hpAniNode = (GGraph)GetChildAt(10);
			coinBoonNode = (CoinBoomNode)GetChildAt(11);
			topRoundNode = (BossFightNode)GetChildAt(12);
			testButton = (GButton)GetChildAt(13);
			guideNode = (GGraph)GetChildAt(14);
		}
	}
}
