// Stand-in for DOTween's Tween, Tweener and Sequence (DOTween is not to be had here).
// A tween moves through its duration once per loop; loops = -1 repeats forever. OnUpdate fires on
// every advance, OnComplete after the last loop. Kill stops without completing (unless asked to).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal float duration;
		internal int loops = 1;
		internal Ease ease = Ease.Linear;
		internal object target;
		internal TweenCallback onComplete;
		internal TweenCallback onUpdate;
		internal bool killed;
		internal bool isSequenced;

		float _position;
		int _completedLoops;

		/// <summary>Puts the tween at time t of the current loop.</summary>
		internal abstract void Render(float t);

		/// <summary>Called when a new loop starts.</summary>
		internal virtual void Restart()
		{
		}

		internal void Advance(float dt)
		{
			_position += dt;
			while (!killed)
			{
				Render(Math.Min(_position, duration));
				if (killed)
					return;
				if (onUpdate != null)
					onUpdate();
				if (_position < duration)
					return;
				_completedLoops++;
				if (loops >= 0 && _completedLoops >= Math.Max(loops, 1))
				{
					killed = true;
					if (onComplete != null)
						onComplete();
					return;
				}
				_position -= duration;
				Restart();
				if (duration <= 0)
					return;
			}
		}

		internal void DoKill(bool complete)
		{
			if (killed)
				return;
			if (complete && loops >= 0)
			{
				Render(duration);
				killed = true;
				if (onComplete != null)
					onComplete();
				return;
			}
			killed = true;
		}
	}

	/// <summary>A tween of one value, made by DOTween.To from a getter and a setter.</summary>
	public class Tweener : Tween
	{
		readonly Action _startup;
		readonly Action<float> _apply;
		bool _started;

		internal Tweener(float duration, Action startup, Action<float> apply)
		{
			this.duration = duration;
			_startup = startup;
			_apply = apply;
		}

		internal override void Render(float t)
		{
			if (!_started)
			{
				_started = true;
				_startup();
			}
			float f = duration > 0 ? Math.Min(t / duration, 1f) : 1f;
			if (ease == Ease.InSine)
				f = 1f - (float)Math.Cos(f * Math.PI / 2);
			_apply(f);
		}
	}

	/// <summary>Appended tweens, intervals and callbacks, run one after another.</summary>
	public class Sequence : Tween
	{
		class Item
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
			public bool fired;
		}

		readonly List<Item> _items = new List<Item>();

		internal Sequence()
		{
		}

		internal void Add(Tween tween, TweenCallback callback, float length)
		{
			if (tween != null)
				tween.isSequenced = true;
			_items.Add(new Item { at = duration, tween = tween, callback = callback });
			duration += length;
		}

		internal override void Render(float t)
		{
			foreach (Item item in _items.ToArray())
			{
				if (item.at > t || killed)
					return;
				if (item.tween != null)
					item.tween.Render(Math.Min(t - item.at, item.tween.duration));
				else if (item.callback != null && !item.fired)
				{
					item.fired = true;
					item.callback();
				}
			}
		}

		internal override void Restart()
		{
			for (int i = _items.Count - 1; i >= 0; i--)
			{
				_items[i].fired = false;
				if (_items[i].tween != null)
					_items[i].tween.Render(0);
			}
		}
	}
}
