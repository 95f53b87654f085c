/*
 * Shows one selected chef slot. reloadView binds the chef at this slot's index and shows either a
 * Spine figure or a static icon. It also subscribes to the chef's skill events to keep the lock
 * icon current. An attack switches the Spine figure to a one-shot atk animation, and a per-frame
 * timer returns it to the looping hold animation once the reported animation length has elapsed.
 * The Spine impact event applies the damage stored by runAttackAni to the boss and plays a
 * matching hit effect. Dispose removes the timer and unhooks every handler.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using Spine;
using Spine.Unity;

namespace EducationUI
{
	public class ChefEduIconNode : GButton
	{
		public int index;
		
		private ChefData _chefData;
		private ChefUIData _chefUIData;
		
		private SkeletonAnimation _sa;
		
		/// <summary>
		/// _delay is the length returned when atk starts, and _currentDelay is the time spent in
		/// it; both are zero in Standby.
		/// </summary>
		private float _delay;
		private float _currentDelay;

        private ChefEduAniStatus _aniStatus;
        
        /// <summary>
        /// Damage waiting for the next impact event; zero means none is pending.
        /// </summary>
        private double _attackHp;
        
		public GLoader iconNode;
		public GImage skillIcon;
		public GGraph saNode;
		public Transition ani;
		
		public const string URL = "ui://i5c3g3lsskbxtadj1d";
		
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
		
		public ChefData chefData
		{
			get
			{
				return _chefData;
			}
		}
		
		private ChefEduAniStatus aniStatus
		{
			get
			{
				return _aniStatus;
			}
			set
			{
				// Setting the same state is ignored, so a second attack while atk is still playing
				// neither restarts it nor extends its timer.
				if (_aniStatus == value)
				{
					return;
				}
				_aniStatus = value;
				
				if (_aniStatus == ChefEduAniStatus.Standby)
				{
					_sa.setAnimation("hold", true, 0, 0);
                    _currentDelay = 0;
                    _delay = 0;
				}
				else if (_aniStatus == ChefEduAniStatus.Attack)
				{
					_currentDelay = 0;
					_delay = _sa.setAnimation("atk", false, 0, 0);
				}
			}
		}
		
		private void awake()
		{
			this.onClick.Add(chefInfoEvent);
			Timers.inst.AddUpdate(updateView);
		}
		
		private void onGObjectDestroy()
		{
			Timers.inst.Remove(updateView);

			if (_sa != null)
			{
				_sa.state.Event -= playImpactEvent;
			}

			if (this._chefData == null)
			{
				return;
			}
			
			this.removeRegisterChefSkillEvent(this._chefData);
		}
		
		public void reloadView()
		{
			// Once a chef is bound, later calls return at once, even if the selection changes.
			if (_chefData != null)
			{
				return;
			}
			
			if (index >= EducationNode.Instance.mainData.selectChefList.Count)
			{
				return;
			}
			
			ChefData chefData = EducationNode.Instance.mainData.selectChefList[index];
			_chefData = chefData;
			_chefUIData = EducationNode.Instance.mainData.getChefUIData(chefData);
			// An unselected chef hides the slot and returns before any Spine setup or event
			// subscription.
			this.visible = _chefData.selected;
			if (!this.visible)
			{
				return;
			}
			
			// The Spine animation is used only when spineName is neither null nor empty;
			// otherwise the static icon is shown.
			if (_chefData.Config.spineName != null && _chefData.Config.spineName != string.Empty)
			{
				// The Spine figure is created only once and subscribed to impact events; the icon
				// loader is cleared so that only the figure shows.
				if (this._sa == null)
                {
                	string spineName = _chefData.Config.spineName;
                	this._sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph(spineName, 0.5f, this.saNode, false);
                    this._sa.state.Event += playImpactEvent;
                    this.aniStatus = ChefEduAniStatus.Standby;
				}
                this.iconNode.url = null;
			}
			else
			{
				this.iconNode.url = this._chefUIData.FullUrl;
			}

			if (_chefData.containsUseSkill)
			{
				// The lock icon shows only while the chef's use skill is in the Lock state.
				this.skillIcon.visible = _chefData.useSkillData.status == ChefUseSkillStatus.Lock;
			}
			else
			{
				this.skillIcon.visible = false;
			}
			
			this.registerChefSkillEvent(this._chefData);
		}
		
		public void runEffectAni()
		{
			if (this._chefData == null)
			{
				return;
			}
			
			// Chefs with a time attack or compound skill play the Spine attack. Otherwise a chef
			// with a use skill loops the transition until the unlock-over event stops it, and any
			// other chef plays it once.
			if (this._chefData.Config.skillConfig.containsTimeAttackSkill())
			{
                this.aniStatus = ChefEduAniStatus.Attack;
			}
            else if (this._chefData.Config.skillConfig.containsCompoundSkill())
            {
                this.aniStatus = ChefEduAniStatus.Attack;
            }
            else if (this._chefData.containsUseSkill)
			{
				this.ani.Play(-1, 0, null);
			}
			else
			{
				this.ani.Play(1, 0, null);
			}
		}
		
		public void runAttackAni(double hp)
		{
            this._attackHp = hp;
            this.aniStatus = ChefEduAniStatus.Attack;

            // Chef id 10 plays its spider effect now, while its damage is applied on the impact
            // event.
            if (this._chefData.id == 10)
            {
                EducationNode.Instance.bossNode.playSpiderImpactAni();
            }
        }
		
		private void chefInfoEvent()
		{
			// Clicks on an unbound or unselected slot are ignored.
			if (this._chefData == null || !this._chefData.selected)
			{
				return;
			}
			ChefUpgradeWindow window = new ChefUpgradeWindow(this._chefData);
			SingletonData<PopupManager>.Instance.ShowWindow(window);
		}
		
		private void registerChefSkillEvent(ChefData chefData)
		{
			if (chefData == null || !chefData.containsUseSkill)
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
			// Mirrors the guard in registerChefSkillEvent, so only handlers that were added are
			// removed.
			if (chefData == null || !chefData.containsUseSkill)
			{
				return;
			}
			
			chefData.useSkillData.onChefUseSkillLockOverEvent -= onChefUseSkillLockOverEvent;
			chefData.useSkillData.onChefUseSkillUnlockOverEvent -= onChefUseSkillUnlockOverEvent;
			chefData.useSkillData.onChefUseSkillRefreshOverEvent -= onChefUseSkillRefreshOverEvent;
			chefData.useSkillData.onChefUseSkillUnlockUpdateEvent -= onChefUseSkillUnlockUpdateEvent;
			chefData.useSkillData.onChefUseSkillRefreshUpdateEvent -= onChefUseSkillRefreshUpdateEvent;
		}
		
		private void onChefUseSkillLockOverEvent (ChefData chefData)
		{
			this.updateSkillIconView();
		}
		
		private void onChefUseSkillUnlockOverEvent(ChefData chefData)
		{
			this.updateSkillIconView();
			this.ani.Stop();
			
			// When a buy skill unlocks, a ShowWindowReloadNotification is posted with no payload.
			if (this.chefData.Config.useSkillConfig.containsBuySkill())
			{
				GameLib.NotificationCenter.NotificationCenter.Default.Post("ShowWindowReloadNotification", null, null, false);
			}
		}
		
		private void onChefUseSkillRefreshOverEvent(ChefData chefData)
		{
			this.updateSkillIconView();
		}
		
		private void onChefUseSkillUnlockUpdateEvent()
		{
			this.updateSkillIconView();
		}
		
		private void onChefUseSkillRefreshUpdateEvent()
		{
			this.updateSkillIconView();
		}
		
		private void updateSkillIconView()
		{
			if (_chefData == null)
			{
				return;
			}
			
			if (_chefData.containsUseSkill)
			{
				this.skillIcon.visible = _chefData.useSkillData.status == ChefUseSkillStatus.Lock;
			}
			else
			{
				this.skillIcon.visible = false;
			}
		}

        private void playImpactEvent(TrackEntry trackEntry, Spine.Event e)
        {
            string eventName = e.ToString();
            // Only the Spine event whose string form is impact applies damage, and only while the
            // boss can be attacked; otherwise the stored hp stays pending.
            if (eventName == "impact")
            {
                if (EducationNode.Instance != null && EducationNode.Instance.unitMgr.boss.canBeAttacked)
                {
                    if (this._chefData.Config.skillConfig.containsTimeAttackSkill())
                    {
                        // Clearing _attackHp after use means a second impact event within the same
                        // attack applies no extra damage.
                        if (this._attackHp != 0)
                        {
                            EducationNode.Instance.unitMgr.boss.triggerCure(null, this._attackHp, true, false, false);
                            this._attackHp = 0;
                        }
                        EducationNode.Instance.bossNode.playBeeImpactAni();
                    }
					else if (this._chefData.Config.skillConfig.containsTapAttackSkill())
					{
						if (this._attackHp != 0)
                        {
                            // The tap attack path passes true as the fourth argument to
                            // triggerCure, unlike the other two paths.
                            EducationNode.Instance.unitMgr.boss.triggerCure(null, this._attackHp, true, true, false);
                            this._attackHp = 0;
                        }
                        EducationNode.Instance.bossNode.playMantisImpactAni();
					}
                    else if (this._chefData.id == 10)
                    {
                        if (this._attackHp != 0)
                        {
                            EducationNode.Instance.unitMgr.boss.triggerCure(null, this._attackHp, true, false, false);
                            this._attackHp = 0;
                        }
                    }
                }
            }
        }
		
		private void updateView(object param = null)
		{
			if (_aniStatus == ChefEduAniStatus.Attack)
            {
                // Counts the time spent in atk and falls back to hold once it reaches the
                // animation length; nothing accumulates in Standby.
                _currentDelay += Time.deltaTime;
                if (_currentDelay >= _delay)
                {
                    this.aniStatus = ChefEduAniStatus.Standby;
                }
            }
		}
		
		public static ChefEduIconNode CreateInstance()
		{
			return (ChefEduIconNode)UIPackage.CreateObject("EducationUI", "ChefEduIconNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Child 0 is not bound; the loader, the skill icon and the Spine holder are children 1
			// to 3.
			iconNode = (GLoader)GetChildAt(1);
			skillIcon = (GImage)GetChildAt(2);
			saNode = (GGraph)GetChildAt(3);
			ani = GetTransitionAt(0);
		}
	}
}
