// Stand-in for DOTween's DOTween class, delegates and Ease (DOTween is not to be had here).
// Tweens run on the frame clock: Engine.tweenTick advances every live tween by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);

	/// <summary>Only the eases the game uses.</summary>
	public enum Ease
	{
		Linear,
		InSine
	}

	public static class DOTween
	{
		static readonly List<Tween> _tweens = new List<Tween>();

		static DOTween()
		{
			Engine.tweenTick = Tick;
			Engine.onReset += delegate()
			{
				_tweens.Clear();
			};
		}

		public static Sequence Sequence()
		{
			Sequence s = new Sequence();
			_tweens.Add(s);
			return s;
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			float start = 0;
			Tweener t = new Tweener(duration,
				delegate() { start = getter(); },
				delegate(float f) { setter(start + (endValue - start) * f); });
			_tweens.Add(t);
			return t;
		}

		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			Vector2 start = Vector2.zero;
			Tweener t = new Tweener(duration,
				delegate() { start = getter(); },
				delegate(float f) { setter(start + (endValue - start) * f); });
			_tweens.Add(t);
			return t;
		}

		/// <summary>Kills every running tween whose target is the given object; returns how many.</summary>
		public static int Kill(object target, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in _tweens.ToArray())
			{
				if (t.target == target && !t.killed && !t.isSequenced)
				{
					t.DoKill(complete);
					count++;
				}
			}
			return count;
		}

		static void Tick()
		{
			float dt = Time.deltaTime;
			foreach (Tween t in _tweens.ToArray())
			{
				if (!t.killed && !t.isSequenced)
					t.Advance(dt);
			}
			_tweens.RemoveAll(t => t.killed || t.isSequenced);
		}
	}
}
