// Stand-in for FairyGUI's events: EventDispatcher, EventListener, EventContext, InputEvent and the
// callback delegates (FairyGUI is not to be had here). Touch and click events bubble: the capture
// callbacks run from the root down to the target, then the target's callbacks, then the parents'.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public delegate void EventCallback0();
	public delegate void EventCallback1(EventContext context);

	public class InputEvent
	{
		public float x;
		public float y;

		public Vector2 position { get { return new Vector2(x, y); } }
	}

	public class EventContext
	{
		public EventDispatcher sender { get; internal set; }
		public object initiator { get; internal set; }
		public string type;
		public object data;
		public InputEvent inputEvent { get; internal set; }

		internal bool _stopsPropagation;
		internal bool _defaultPrevented;

		public void StopPropagation()
		{
			_stopsPropagation = true;
		}

		public void PreventDefault()
		{
			_defaultPrevented = true;
		}

		public bool isDefaultPrevented { get { return _defaultPrevented; } }
	}

	public class EventDispatcher
	{
		Dictionary<string, EventListener> _listeners;

		internal EventListener GetListener(string type, bool create)
		{
			EventListener listener;
			if (_listeners == null)
			{
				if (!create)
					return null;
				_listeners = new Dictionary<string, EventListener>();
			}
			if (!_listeners.TryGetValue(type, out listener) && create)
			{
				listener = new EventListener(this, type);
				_listeners[type] = listener;
			}
			return listener;
		}

		internal void ClearListeners()
		{
			_listeners = null;
		}

		/// <summary>The chain used for bubbling: this object, then its parents up to the root.</summary>
		internal virtual EventDispatcher bubbleParent { get { return null; } }

		/// <summary>Capture callbacks from the root down to this object, then normal callbacks back up.</summary>
		internal EventContext BubbleEvent(string type, object data, InputEvent input)
		{
			List<EventDispatcher> chain = new List<EventDispatcher>();
			for (EventDispatcher d = this; d != null; d = d.bubbleParent)
				chain.Add(d);
			EventContext context = new EventContext();
			context.type = type;
			context.data = data;
			context.initiator = this;
			context.inputEvent = input ?? new InputEvent();
			for (int i = chain.Count - 1; i >= 0; i--)
			{
				EventListener l = chain[i].GetListener(type, false);
				if (l != null)
					l.Run(context, true);
				if (context._stopsPropagation)
					return context;
			}
			for (int i = 0; i < chain.Count; i++)
			{
				chain[i].BeforeBubble(context);
				EventListener l = chain[i].GetListener(type, false);
				if (l != null)
					l.Run(context, false);
				if (context._stopsPropagation)
					return context;
				chain[i].AfterBubble(context);
			}
			return context;
		}

		internal virtual void BeforeBubble(EventContext context) { }
		internal virtual void AfterBubble(EventContext context) { }

		internal EventContext DispatchEvent(string type, object data)
		{
			EventContext context = new EventContext();
			context.type = type;
			context.data = data;
			context.initiator = this;
			context.inputEvent = new InputEvent();
			EventListener l = GetListener(type, false);
			if (l != null)
			{
				l.Run(context, true);
				l.Run(context, false);
			}
			return context;
		}
	}

	public class EventListener
	{
		readonly EventDispatcher _owner;
		readonly string _type;
		readonly List<Delegate> _callbacks = new List<Delegate>();
		readonly List<EventCallback1> _captures = new List<EventCallback1>();

		public EventListener(EventDispatcher owner, string type)
		{
			_owner = owner;
			_type = type;
		}

		public bool isEmpty { get { return _callbacks.Count == 0 && _captures.Count == 0; } }

		public void Add(EventCallback0 callback)
		{
			if (callback != null && !_callbacks.Contains(callback))
				_callbacks.Add(callback);
		}

		public void Add(EventCallback1 callback)
		{
			if (callback != null && !_callbacks.Contains(callback))
				_callbacks.Add(callback);
		}

		public void Remove(EventCallback0 callback)
		{
			_callbacks.Remove(callback);
		}

		public void Remove(EventCallback1 callback)
		{
			_callbacks.Remove(callback);
		}

		public void AddCapture(EventCallback1 callback)
		{
			if (callback != null && !_captures.Contains(callback))
				_captures.Add(callback);
		}

		public void RemoveCapture(EventCallback1 callback)
		{
			_captures.Remove(callback);
		}

		public void Clear()
		{
			_callbacks.Clear();
			_captures.Clear();
		}

		/// <summary>Runs this listener's callbacks only (no bubbling).</summary>
		public bool Call()
		{
			return Call(null);
		}

		public bool Call(object data)
		{
			EventContext context = _owner.DispatchEvent(_type, data);
			return context._defaultPrevented;
		}

		internal void Run(EventContext context, bool capture)
		{
			context.sender = _owner;
			if (capture)
			{
				foreach (EventCallback1 cb in _captures.ToArray())
				{
					cb(context);
					if (context._stopsPropagation)
						return;
				}
				return;
			}
			foreach (Delegate d in _callbacks.ToArray())
			{
				EventCallback1 cb1 = d as EventCallback1;
				if (cb1 != null)
					cb1(context);
				else
					((EventCallback0)d)();
			}
		}
	}
}
