/*
 * Shows a coin drop on either the left or the right child, then hands the coin to a boss node for
 * collection. playDropAni records the side, gold amount and boss, then plays an indexed transition
 * while the status moves from Drop to Stay. Entering Stay schedules playCollectAni on a timer.
 * Either that timer or a touch on the coin starts collection, which calls BossCollectCoinAni.
 * Dispose detaches the touch handlers and the pending timer.
 */
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	public class CoinBoomNode : GComponent
	{
		public bool lastWave = false;

		/// <summary>
		/// {0} takes the index passed to playDropAni: index 3 gives leftAni3.
		/// </summary>
		public static string CoinBoomNodeLeftAniName = "leftAni{0}";

		public static string CoinBoomNodeRightAniName = "rightAni{0}";

		public static int CoinBoomAniCount = 10;

		public const string URL = "ui://i5c3g3lsuqxttadizt";

		private float _delay = 2f;

		private BossNode _bossNode;

		private double _addGold;

		private bool _isLeft;

		private CoinBoonAniStatus _aniStatus = CoinBoonAniStatus.None;

		public CoinBoomLeftNode leftNode;

		public CoinBoomRightNode rightNode;

		private CoinBoonAniStatus aniStatus
		{
			get
			{
				return _aniStatus;
			}
			set
			{
				// Reassigning the current value does nothing, so the timer is added once per entry
				// into Stay.
				if (_aniStatus != value)
				{
					_aniStatus = value;
					if (_aniStatus == CoinBoonAniStatus.Stay)
					{
						Timers.inst.Add(_delay, 0, playCollectAni);
					}
				}
			}
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// awake reads leftNode and rightNode, which are only set after the base construction
			// has run.
			awake();
		}

		public override void Dispose()
		{
			onGObjectDestroy();
			base.Dispose();
		}

		private void awake()
		{
			_aniStatus = CoinBoonAniStatus.None;
			leftNode.coinNode.onTouchBegin.Add(dropTouchBegin);
			rightNode.coinNode.onTouchBegin.Add(dropTouchBegin);
		}

		private void onGObjectDestroy()
		{
			leftNode.coinNode.onTouchBegin.Remove(dropTouchBegin);
			rightNode.coinNode.onTouchBegin.Remove(dropTouchBegin);
			Timers.inst.Remove(playCollectAni);
		}

		public void playDropAni(bool isLeft, int index, BossNode bossNode, double addGold)
		{
			_isLeft = isLeft;
			_addGold = addGold;
			_bossNode = bossNode;
			aniStatus = CoinBoonAniStatus.Drop;
			string text = string.Empty;
			GComponent gComponent;
			if (_isLeft)
			{
				leftNode.visible = true;
				rightNode.visible = false;
				text = string.Format(CoinBoomNodeLeftAniName, index);
				gComponent = leftNode;
			}
			else
			{
				leftNode.visible = false;
				rightNode.visible = true;
				text = string.Format(CoinBoomNodeRightAniName, index);
				gComponent = rightNode;
			}
			Transition transition = gComponent.GetTransition(text);
			// If there is no such transition, the node goes straight to Stay so that collection
			// still happens.
			if (transition == null)
			{
				aniStatus = CoinBoonAniStatus.Stay;
			}
			else
			{
				transition.Play(dropAniEnd);
			}
		}

		private void dropAniEnd()
		{
			aniStatus = CoinBoonAniStatus.Stay;
		}

		private void dropTouchBegin()
		{
			// Touches count only after the drop has finished and once a boss node is known.
			if (aniStatus == CoinBoonAniStatus.Stay && !(_bossNode == null))
			{
				playCollectAni();
			}
		}

		private void playCollectAni(object param = null)
		{
			// Whichever of the timer or a touch runs first switches to Collect, and the other then
			// does nothing.
			if (aniStatus == CoinBoonAniStatus.Stay)
			{
				aniStatus = CoinBoonAniStatus.Collect;
				GButton coinNode;
				if (_isLeft)
				{
					coinNode = leftNode.coinNode;
				}
				else
				{
					coinNode = rightNode.coinNode;
				}
				_bossNode.BossCollectCoinAni(this, coinNode, _addGold, lastWave);
				// Removes the timer so it cannot fire again after a touch has already started
				// collection.
				Timers.inst.Remove(playCollectAni);
			}
		}

		public static CoinBoomNode CreateInstance()
		{
			return (CoinBoomNode)UIPackage.CreateObject("EducationUI", "CoinBoomNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Children are taken by position, and each cast throws if a child is of the wrong
			// type.
			leftNode = (CoinBoomLeftNode)GetChildAt(0);
			rightNode = (CoinBoomRightNode)GetChildAt(1);
		}
	}
}
