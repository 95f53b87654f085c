// Stand-in for FairyGUI's GTween and GTweener (FairyGUI is not to be had here). A tween changes its
// target's property linearly over the duration (the ease is ignored) on the frame clock
// (Engine.gtweenTick), then calls OnComplete.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// Keeps every tween in one static list that Update advances on each frame tick, dropping the
	/// tween once it is killed. A tweener whose target is a GObject writes the interpolated value
	/// to the chosen property at each step, and a disposed target ends the tween without
	/// completion.
	/// </summary>
	public delegate void GTweenCallback();
	public delegate void GTweenCallback1(GTweener tweener);

	/// <summary>
	/// Only four of FairyGUI's ease types are defined here.
	/// </summary>
	public enum EaseType
	{
		Linear,
		SineIn,
		SineOut,
		SineInOut
	}

	public enum TweenPropType
	{
		None,
		X,
		Y,
		XY,
		Position,
		Width,
		Height,
		Size,
		ScaleX,
		ScaleY,
		Scale,
		Rotation,
		Alpha,
		Progress
	}

	public static class GTween
	{
		internal static readonly List<GTweener> _active = new List<GTweener>();

		static GTween()
		{
			Engine.gtweenTick = Update;
			Engine.onReset += () => { _active.Clear(); };
		}

		public static GTweener To(float startValue, float endValue, float duration)
		{
			return Add(new Vector2(startValue, 0), new Vector2(endValue, 0), 0, 0, duration);
		}

		public static GTweener To(Vector2 startValue, Vector2 endValue, float duration)
		{
			return Add(startValue, endValue, 0, 0, duration);
		}

		public static GTweener ToDouble(double startValue, double endValue, float duration)
		{
			return Add(Vector2.zero, Vector2.zero, startValue, endValue, duration);
		}

		static GTweener Add(Vector2 start, Vector2 end, double startD, double endD, float duration)
		{
			GTweener t = new GTweener();
			t._start = start;
			t._end = end;
			t._startD = startD;
			t._endD = endD;
			t._duration = duration;
			_active.Add(t);
			return t;
		}

		public static GTweener GetTween(object target, TweenPropType propType)
		{
			foreach (GTweener t in _active)
			{
				if (!t._killed && t.target == target && t.propType == propType)
					return t;
			}
			return null;
		}

		static void Update()
		{
			foreach (GTweener t in _active.ToArray())
			{
				if (!t._killed)
					t.Advance(Time.deltaTime);
				if (t._killed)
					_active.Remove(t);
			}
		}
	}

	public class GTweener
	{
		internal Vector2 _start;
		internal Vector2 _end;
		internal double _startD;
		internal double _endD;
		internal float _duration;
		internal bool _killed;

		float _delay;
		float _elapsed;
		GTweenCallback _onComplete;
		GTweenCallback1 _onComplete1;

		public object target { get; private set; }
		public TweenPropType propType { get; private set; }
		float normalizedTime { get { return _duration <= 0 ? 1 : Mathf.Clamp01(Mathf.Max(0, _elapsed - _delay) / _duration); } }

		/// <summary>The current value: x for one-value tweens, xy for two.</summary>
		public Vector2 value { get { return _start + (_end - _start) * normalizedTime; } }
		double doubleValue { get { return _startD + (_endD - _startD) * normalizedTime; } }

		public GTweener SetTarget(object value, TweenPropType propType)
		{
			target = value;
			this.propType = propType;
			return this;
		}

		/// <summary>
		/// The ease is ignored here, so every tween is linear, unlike FairyGUI, where the ease
		/// shapes the curve.
		/// </summary>
		public GTweener SetEase(EaseType value)
		{
			return this;
		}

		public GTweener OnComplete(GTweenCallback callback)
		{
			_onComplete = callback;
			return this;
		}

		public GTweener OnComplete(GTweenCallback1 callback)
		{
			_onComplete1 = callback;
			return this;
		}

		/// <summary>Stops the tween; with complete, jumps to the end value and calls OnComplete.</summary>
		public void Kill(bool complete)
		{
			if (_killed)
				return;
			if (complete)
			{
				_elapsed = _delay + _duration;
				Apply();
				Finish();
			}
			_killed = true;
		}

		internal void Advance(float dt)
		{
			GObject owner = target as GObject;
			if (owner != null && owner.isDisposed)
			{
				_killed = true;
				return;
			}
			_elapsed += dt;
			if (_elapsed < _delay)
				return;
			Apply();
			if (_elapsed >= _delay + _duration)
			{
				Finish();
				_killed = true;
			}
		}

		void Finish()
		{
			_killed = true;
			if (_onComplete != null)
				_onComplete();
			if (_onComplete1 != null)
				_onComplete1(this);
		}

		void Apply()
		{
			GObject obj = target as GObject;
			if (obj == null)
				return;
			Vector2 v = value;
			switch (propType)
			{
				case TweenPropType.X: obj.x = v.x; break;
				case TweenPropType.Y: obj.y = v.x; break;
				case TweenPropType.XY:
				case TweenPropType.Position: obj.xy = v; break;
				case TweenPropType.Width: obj.width = v.x; break;
				case TweenPropType.Height: obj.height = v.x; break;
				case TweenPropType.Size: obj.size = v; break;
				case TweenPropType.ScaleX: obj.scaleX = v.x; break;
				case TweenPropType.ScaleY: obj.scaleY = v.x; break;
				case TweenPropType.Scale: obj.scale = v; break;
				case TweenPropType.Rotation: obj.rotation = v.x; break;
				case TweenPropType.Alpha: obj.alpha = v.x; break;
				case TweenPropType.Progress:
					GProgressBar bar = obj as GProgressBar;
					if (bar != null)
						bar.value = doubleValue;
					break;
			}
		}
	}
}
