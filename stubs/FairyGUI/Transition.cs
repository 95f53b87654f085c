// Stand-in for FairyGUI's Transition (FairyGUI is not to be had here). A transition has no keyframes
// here: it only plays over its duration on the frame clock (Engine.transitionTick), firing each hook
// when the play time passes the hook's label time, and the completion callback at the end of the
// last loop. times = -1 (or any value <= 0) loops until Stop.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public delegate void PlayCompleteCallback();
	public delegate void TransitionHook();

	public class Transition
	{
		static readonly List<Transition> _playing = new List<Transition>();

		static Transition()
		{
			Engine.transitionTick = Tick;
			Engine.onReset += () => { _playing.Clear(); };
		}

		public string name;
		public bool invalidateBatchingEveryFrame;

		readonly GComponent _owner;
		readonly float _duration;
		readonly Dictionary<string, float> _labels;
		readonly Dictionary<string, TransitionHook> _hooks = new Dictionary<string, TransitionHook>();
		readonly HashSet<string> _firedHooks = new HashSet<string>();

		int _run;
		int _totalTimes;
		int _doneTimes;
		float _delay;
		float _elapsed;
		PlayCompleteCallback _onComplete;

		internal Transition(GComponent owner, string name, float duration, Dictionary<string, float> labels)
		{
			_owner = owner;
			this.name = name;
			_duration = duration;
			_labels = labels ?? new Dictionary<string, float>();
		}

		public bool playing { get; private set; }

		public void Play()
		{
			Play(1, 0, null);
		}

		public void Play(PlayCompleteCallback onComplete)
		{
			Play(1, 0, onComplete);
		}

		/// <summary>Not in upstream FairyGUI; the game calls it with a loop count only.</summary>
		public void Play(int times)
		{
			Play(times, 0, null);
		}

		public void Play(int times, float delay, PlayCompleteCallback onComplete)
		{
			Stop();
			_totalTimes = times;
			_doneTimes = 0;
			_delay = delay;
			_elapsed = 0;
			_onComplete = onComplete;
			_firedHooks.Clear();
			_run++;
			playing = true;
			_playing.Add(this);
		}

		/// <summary>Stops without calling the completion callback, as FairyGUI's Stop() does.</summary>
		public void Stop()
		{
			if (!playing)
				return;
			playing = false;
			_onComplete = null;
			_playing.Remove(this);
		}

		public void SetHook(string label, TransitionHook callback)
		{
			_hooks[label] = callback;
		}

		float HookTime(string label)
		{
			float t;
			return _labels.TryGetValue(label, out t) ? t : _duration;
		}

		static void Tick()
		{
			foreach (Transition t in _playing.ToArray())
			{
				if (t.playing)
					t.Advance(Time.deltaTime);
			}
		}

		void Advance(float dt)
		{
			if (_owner != null && _owner.isDisposed)
			{
				Stop();
				return;
			}
			_elapsed += dt;
			if (_elapsed < _delay)
				return;
			float local = _elapsed - _delay;
			int run = _run;
			FireHooks(local);
			if (!playing || run != _run || local < _duration)
				return;

			_doneTimes++;
			if (_totalTimes > 0 && _doneTimes >= _totalTimes)
			{
				PlayCompleteCallback cb = _onComplete;
				Stop();
				if (cb != null)
					cb();
				return;
			}
			// Next loop: at most one loop per frame.
			_elapsed = _delay + (_duration > 0 ? local - _duration : 0);
			_firedHooks.Clear();
		}

		void FireHooks(float local)
		{
			int run = _run;
			List<KeyValuePair<string, TransitionHook>> hooks = new List<KeyValuePair<string, TransitionHook>>(_hooks);
			hooks.Sort((a, b) => HookTime(a.Key).CompareTo(HookTime(b.Key)));
			foreach (KeyValuePair<string, TransitionHook> pair in hooks)
			{
				if (!playing || run != _run)
					return;
				if (_firedHooks.Contains(pair.Key) || HookTime(pair.Key) > local)
					continue;
				_firedHooks.Add(pair.Key);
				pair.Value();
			}
		}
	}
}
