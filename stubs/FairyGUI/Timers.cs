// Stand-in for FairyGUI's Timers (FairyGUI is not to be had here). Runs on the frame clock
// (Engine.timersTick): update callbacks every frame, timers when their interval has passed.
// repeat <= 0 means forever. Adding a callback that is already there replaces its settings.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// Keeps one item per callback in a list that is walked on each frame tick. An item fires once
	/// its elapsed time reaches the interval, and an item with a repeat count is removed just
	/// before its last call.
	/// </summary>
	public delegate void TimerCallback(object param);

	public class Timers
	{
		class Item
		{
			public float interval;
			public int repeat;
			public TimerCallback callback;
			public object param;
			public float elapsed;
			public bool deleted;
		}

		static Timers _inst;

		static Timers()
		{
			Engine.timersTick = () => inst.Update();
			Engine.onReset += () => { _inst = null; };
		}

		public static Timers inst
		{
			get
			{
				if (_inst == null)
					_inst = new Timers();
				return _inst;
			}
		}

		readonly List<Item> _items = new List<Item>();

		public void Add(float interval, int repeat, TimerCallback callback)
		{
			Add(interval, repeat, callback, null);
		}

		public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
		{
			if (callback == null)
				return;
			Item item = Find(callback);
			if (item == null)
			{
				item = new Item();
				item.callback = callback;
				_items.Add(item);
			}
			item.interval = interval;
			item.repeat = repeat;
			item.param = callbackParam;
			item.elapsed = 0;
		}

		public void CallLater(TimerCallback callback)
		{
			Add(0.001f, 1, callback);
		}

		public void AddUpdate(TimerCallback callback)
		{
			Add(0, 0, callback);
		}

		public void Remove(TimerCallback callback)
		{
			Item item = Find(callback);
			if (item != null)
			{
				item.deleted = true;
				_items.Remove(item);
			}
		}

		Item Find(TimerCallback callback)
		{
			foreach (Item item in _items)
			{
				if (item.callback.Equals(callback))
					return item;
			}
			return null;
		}

		void Update()
		{
			float dt = Time.deltaTime;
			foreach (Item item in _items.ToArray())
			{
				if (item.deleted)
					continue;
				item.elapsed += dt;
				if (item.elapsed < item.interval)
					continue;
				item.elapsed = item.interval > 0 ? item.elapsed - item.interval : 0;
				if (item.repeat > 0)
				{
					item.repeat--;
					if (item.repeat == 0)
						Remove(item.callback);
				}
				item.callback(item.param);
			}
		}
	}
}
