// Stand-in for UTNotifications (it is not to be had here): notifications are allowed and enabled;
// Manager keeps the notifications that are scheduled and not cancelled, so that the schedule can be
// read back (scheduled). Nothing is ever shown, so no event is raised.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace UTNotifications
{
	public class ReceivedNotification
	{
		public readonly int id;
	}

	/// <summary>Only the stand-in has this: a notification that is scheduled.</summary>
	public class ScheduledNotification
	{
		public int id;
		public string title;
		public string text;
		public int triggerInSeconds;
		/// <summary>0 for a notification that does not repeat.</summary>
		public int intervalSeconds;
		/// <summary>Time.time when it was scheduled.</summary>
		public float scheduledAt;
	}

	public class Manager
	{
		public delegate void OnSendRegistrationIdHandler(string providerName, string registrationId);
		public delegate void OnNotificationClickedHandler(ReceivedNotification notification);
		public delegate void OnNotificationsReceivedHandler(IList<ReceivedNotification> receivedNotifications);

		static Manager _instance;

		readonly List<ScheduledNotification> _scheduled = new List<ScheduledNotification>();
		bool _enabled = true;

		static Manager()
		{
			Engine.onReset += () => _instance = null;
		}

		public static Manager Instance
		{
			get
			{
				if (_instance == null)
					_instance = new Manager();
				return _instance;
			}
		}

		public event OnSendRegistrationIdHandler OnSendRegistrationId;
		public event OnNotificationClickedHandler OnNotificationClicked;
		public event OnNotificationsReceivedHandler OnNotificationsReceived;

		/// <summary>Only the stand-in has this: the notifications scheduled and not cancelled.</summary>
		public ReadOnlyCollection<ScheduledNotification> scheduled { get { return _scheduled.AsReadOnly(); } }

		public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false)
		{
			Debug.Log("UTNotifications Initialize");
			return true;
		}

		public bool NotificationsAllowed()
		{
			return true;
		}

		public bool NotificationsEnabled()
		{
			return _enabled;
		}

		public void SetNotificationsEnabled(bool enabled)
		{
			_enabled = enabled;
		}

		public void SetBadge(int bandgeNumber) { }

		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id,
			IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1)
		{
			Schedule(triggerInSeconds, 0, title, text, id);
		}

		public void ScheduleNotificationRepeating(int firstTriggerInSeconds, int intervalSeconds, string title, string text, int id,
			IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1)
		{
			Schedule(firstTriggerInSeconds, intervalSeconds, title, text, id);
		}

		public void CancelNotification(int id)
		{
			_scheduled.RemoveAll(n => n.id == id);
		}

		public void CancelAllNotifications()
		{
			_scheduled.Clear();
		}

		// A notification with the same id is replaced.
		void Schedule(int triggerInSeconds, int intervalSeconds, string title, string text, int id)
		{
			Debug.Log("UTNotifications schedule " + id + " in " + triggerInSeconds + " s: " + text);
			CancelNotification(id);
			_scheduled.Add(new ScheduledNotification
			{
				id = id,
				title = title,
				text = text,
				triggerInSeconds = triggerInSeconds,
				intervalSeconds = intervalSeconds,
				scheduledAt = Time.time
			});
		}
	}
}
