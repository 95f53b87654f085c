/*
 * Shows boss health as a progress bar with a trailing effect bar. playCostHp drops the main bar at
 * once and records the target value. A per-frame timer callback, registered at construction, then
 * tweens bloodEffectBar toward that target. playFullHp snaps both bars and cancels any running
 * progress tween. Dispose removes the timer callback.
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
	public class BossHealthProgressBar : GProgressBar
	{
		private float _bloodDelay = 0.5f;
		private float _currentBloodDelay = 0f;
		
		private BossData _bossData;
		private bool _costAni = false;
		private double _costHp = 0f;
		
		public Controller isBoss;
		public GProgressBar timeBar;
		public GImage bg;
		public GProgressBar bloodEffectBar;
		public GImage bossIcon;
		public GTextField titleLabel;
		public GTextField bossTimeLabel;
		
		public const string URL = "ui://i5c3g3lsl6xwtadiv7";
		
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
			Timers.inst.AddUpdate(updateShowAni);
		}

		private void onGObjectDestroy()
		{
			Timers.inst.Remove(updateShowAni);
		}
		
		public void playFullHp(double hpValue)
		{
			value = hpValue;
			GTweener tween = GTween.GetTween(bloodEffectBar, TweenPropType.Progress);
			if (tween != null)
			{
				tween.Kill(false);
			}
			
			bloodEffectBar.value = hpValue;
			_costAni = false;
		}
		
		public void playCostHp(BossData bossData, double hpValue)
		{
			_bossData = bossData;
			value = hpValue;
			_costHp = hpValue;
			bloodEffectBar.visible = true;
			_costAni = true;
		}
		
		/// <summary>
		/// Does nothing until playCostHp has supplied boss data. Each time the accumulated frame
		/// time reaches 0.5 seconds, it starts a linear tween of about 0.67 seconds on the effect
		/// bar toward _costHp, so the trailing bar lags the main bar by at least half a second.
		/// </summary>
		private void updateShowAni(object param = null)
		{
			if (_bossData == null)
			{
				return;
			}
			
			if (!_costAni && _costHp <= double.Epsilon)
			{
				return;
			}
			
			_currentBloodDelay += Time.deltaTime;
			if (_currentBloodDelay >= _bloodDelay)
			{
				_currentBloodDelay = 0f;
				
				bloodEffectBar.TweenValue(_costHp, 0.6666667f).SetEase(EaseType.Linear);
			}
		}
		
		public static BossHealthProgressBar CreateInstance()
		{
			return (BossHealthProgressBar)UIPackage.CreateObject("EducationUI", "BossHealthProgressBar");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children are bound by their position in the package layout, so reordering them there
			// breaks these casts.
			isBoss = GetControllerAt(0);
			timeBar = (GProgressBar)GetChildAt(0);
			bg = (GImage)GetChildAt(1);
			bloodEffectBar = (GProgressBar)GetChildAt(2);
			bossIcon = (GImage)GetChildAt(4);
			titleLabel = (GTextField)GetChildAt(5);
			bossTimeLabel = (GTextField)GetChildAt(6);
		}
	}
}
