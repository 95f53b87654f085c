// Stand-in for FairyGUI's events: EventDispatcher, EventListener, EventContext and the
// callback delegates (FairyGUI is not to be had here). Touch and click events bubble: the capture
// callbacks run from the root down to the target, then the target's callbacks, then the parents'.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
	public delegate void EventCallback0();
	public delegate void EventCallback1(EventContext context);

	public class EventContext
	{
		public EventDispatcher sender { get; internal set; }
		public string type;
		public object data;

		internal bool _stopsPropagation;
		internal bool _defaultPrevented;

		public void StopPropagation()
		{
			_stopsPropagation = true;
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

		/// <summary>The chain used for bubbling: this object, then its parents up to the root.</summary>
		internal virtual EventDispatcher bubbleParent { get { return null; } }

		/// <summary>Capture callbacks from the root down to this object, then normal callbacks back up.</summary>
		internal EventContext BubbleEvent(string type, object data)
		{
			List<EventDispatcher> chain = new List<EventDispatcher>();
			for (EventDispatcher d = this; d != null; d = d.bubbleParent)
				chain.Add(d);
			EventContext context = new EventContext();
			context.type = type;
			context.data = data;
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

		/// <summary>Runs this listener's callbacks only (no bubbling).</summary>
		public bool Call()
		{
			return Call(null);
		}

		public bool Call(object data)
		{
			EventContext context = _owner.DispatchEvent(_type, data);
			// Nothing in this stub sets _defaultPrevented, since it has no PreventDefault, so Call
			// always returns false; in FairyGUI, a callback's context.PreventDefault makes Call
			// return true.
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
			// Callbacks here run in the order they were added, with both kinds mixed; FairyGUI
			// runs all one-argument callbacks before the no-argument ones.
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
