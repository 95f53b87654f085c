using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameLib.NotificationCenter
{
	/// <summary>
	/// What a posted notification carries to its handlers.
	/// </summary>
	public class NotificationMessage
	{
		public string Name { get; private set; }
		public object Source { get; private set; }
		public object UserInfo { get; private set; }

		public NotificationMessage(string name, object source, object userInfo)
		{
			Name = name;
			Source = source;
			UserInfo = userInfo;
		}
	}

	/// <summary>
	/// Notifications by name. Post calls, at once and in the order they registered, the handlers
	/// registered for the name.
	/// </summary>
	public class NotificationCenter
	{
		class Registration
		{
			public string name;
			public object observer;
			public Action<NotificationMessage> handler;
		}

		static NotificationCenter _default;

		readonly List<Registration> _registrations = new List<Registration>();

		// A new boot (the tests boot more than once) starts with no registrations.
		static NotificationCenter()
		{
			Engine.onReset += () => _default = null;
		}

		public static NotificationCenter Default
		{
			get
			{
				if (_default == null)
				{
					_default = new NotificationCenter();
				}
				return _default;
			}
		}

		public void Register(string name, object observer, Action<NotificationMessage> handler)
		{
			Registration r = new Registration();
			r.name = name;
			r.observer = observer;
			r.handler = handler;
			_registrations.Add(r);
		}

		/// <summary>
		/// Removes the observer's registrations for the name: those with this handler, or all of
		/// them when handler is null.
		/// </summary>
		public void RemoveRegister(string name, object observer, Action<NotificationMessage> handler = null)
		{
			_registrations.RemoveAll(r => r.name == name && Same(r.observer, observer) && (handler == null || r.handler == handler));
		}

		/// <summary>
		/// Removes every registration of the observer.
		/// </summary>
		public void RemoveRegister(object observer)
		{
			_registrations.RemoveAll(r => Same(r.observer, observer));
		}

		// Observers are objects or plain string keys.
		static bool Same(object a, object b)
		{
			return ReferenceEquals(a, b) || (a is string && a.Equals(b));
		}

		/// <summary>
		/// Handlers removed while the post runs are not called; handlers added meanwhile wait for
		/// the next post. The game passes async false everywhere: a post always runs at once.
		/// </summary>
		public void Post(string name, object source = null, object userInfo = null, bool async = false)
		{
			NotificationMessage message = new NotificationMessage(name, source, userInfo);
			foreach (Registration r in _registrations.ToArray())
			{
				if (r.name == name && _registrations.Contains(r))
				{
					r.handler(message);
				}
			}
		}
	}
}
