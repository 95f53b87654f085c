/*
 * Wraps the UTNotifications manager to schedule local reminders, each under a fixed id from
 * UTNotificationId so that rescheduling first cancels the previous one. Awake subscribes to the
 * manager's registration, click and receive events. When notifications are allowed, Awake also
 * initializes the manager and cancels everything pending. The repeating login reminder is
 * scheduled on login and after registration, and is rescheduled when a login notification is
 * received or clicked. Scheduling and single cancels do nothing when notifications are not
 * allowed.
 */
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;
using UTNotifications;

/// <summary>
/// Fixed ids for each kind of local notification; reusing an id lets CancelNotification remove the
/// earlier one before a new one is scheduled.
/// </summary>
public class UTNotificationId
{
    public const int Login = 1;
    public const int Turntable = 2;
    public const int ChefUseSkill = 3;
}

public sealed class NotificationManager : SingletonData<NotificationManager>
{

    /// <summary>
    /// Passed both as the first delay and as the repeat interval of the login reminder.
    /// </summary>
    public const int LocalNotificationLoginTime = 43200;
    /// <summary>
    /// Holds a clicked notification until HandleClickNotification processes it; it is then cleared
    /// so it is handled only once.
    /// </summary>
    ReceivedNotification _clickedNotification;

    /// <summary>
    /// Does nothing unless notifications are allowed; otherwise it reschedules the login reminder
    /// and then processes any pending click.
    /// </summary>
    public void HandleLogin()
    {
        if (!GetNotificationsAllowed())
        {
            return;
        }
        OnDidRegisterLocalNotification();
        HandleClickNotification();
    }

    public void HandleClickNotification()
    {
        if( _clickedNotification == null)
        {
            return;
        }

        ReceiveNotification(_clickedNotification);
        _clickedNotification = null;
    }

    public void ScheduleLogin()
    {
        CancelNotification(UTNotificationId.Login);

        // The localized text is a format string whose {0} receives the main scene output from the
        // food handler.
        string content = string.Format(Common.LocalizedStringForKey("LocalNotificationContentLogin{0}"),
                                        DataHandler<FoodDataHandler>.Instance.mainSceneOutput);
        CreateRepeatingScheduledNotifications(LocalNotificationLoginTime, string.Empty, content, UTNotificationId.Login);
    }

    public void ScheduleTurntable(int triggerTime)
    {
        CancelNotification(UTNotificationId.Turntable);

        string content = Common.LocalizedStringForKey("It’s time to try your lucky spin!");
        CreateScheduledNotifications(triggerTime, string.Empty, content, UTNotificationId.Turntable);
    }

    public void ScheduleChefUseSkill(int triggerTime)
    {
        CancelNotification(UTNotificationId.ChefUseSkill);

        string content = Common.LocalizedStringForKey("you had skill can use!");
        CreateScheduledNotifications(triggerTime, string.Empty, content,UTNotificationId.ChefUseSkill);
    }

    #region receive notification
    /// <summary>
    /// Only the login id is handled, by rescheduling the repeating login reminder with fresh
    /// content; other ids are only logged.
    /// </summary>
    public void ReceiveNotification( ReceivedNotification notification )
    {
        Debug.Log("NotificationManager.ReceiveNotification : " + notification.id);
        if (notification.id == UTNotificationId.Login)
        {
            ScheduleLogin();
        } 
    }
    #endregion

    public void OnDidRegisterLocalNotification()
    {
        ScheduleLogin();
    }

    public void Register()
    {
        
    }

    #region SingletonData implementation
    protected override void OnInit()
    {
        
    }
    #endregion

    #region UTNotifications
    public void Awake()
    {
        Manager manager = Manager.Instance;
        manager.OnSendRegistrationId += SendRegistrationId;
        manager.OnNotificationClicked += OnNotificationClicked;
        manager.OnNotificationsReceived += OnNotificationsReceived;

        if (GetNotificationsAllowed())
        {
            Initialize();
            // Cancelling right after initialization clears anything scheduled earlier and resets
            // the badge, so reminders exist again only once something schedules them.
            CancelAllNotifications();
        }
    }
    
    void Initialize()
    {
        Manager manager = Manager.Instance;
        var result = manager.Initialize(true, 0, false);
        Debug.Log("NotificationManager.UTNotifications Initialize: " + result);

        bool enabled = manager.NotificationsEnabled();
        Debug.Log("NotificationManager.UTNotifications enabled: " + enabled);
        // The badge is reset only when initialization reports success.
        if (result)
        {
            SetBadge(0);
        }
   }

    private void SetBadge(int count)
    {
        Manager.Instance.SetBadge(count);
    }

    public bool GetNotificationsAllowed()
    {
        return Manager.Instance.NotificationsAllowed();
    }

    private void SendRegistrationId(string providerName, string registrationId)
    {
        // The identifier is only logged here; registration then leads to the login reminder being
        // scheduled.
        string identifier = ModuleManager.GenerateGlobalUniqueIdentifier();
        Debug.Log("NotificationManager.Identifier " + identifier + " providerName " + providerName + " registrationId " + registrationId);

        OnDidRegisterLocalNotification();
    }

    private void OnNotificationClicked(ReceivedNotification notification)
    {
        _clickedNotification = notification;
        Debug.Log("NotificationManager.Click Notification id: " + _clickedNotification.id);
        HandleClickNotification();
    }

    private void OnNotificationsReceived(IList<ReceivedNotification> receivedNotifications)
    {
        // Only the first notification in the batch is handled; an empty batch is ignored.
        if (receivedNotifications.Count > 0)
        {
            ReceivedNotification receivedNotification = receivedNotifications[0];
            Debug.Log("NotificationManager.OnNotificationsReceived id: " + receivedNotification.id);

            ReceiveNotification(receivedNotification);
        }
    }

    public void UnregistersNotification()
    {
        Manager.Instance.SetNotificationsEnabled(false);
    }

    /// <summary>
    /// Unlike CancelNotification, this does not check whether notifications are allowed.
    /// </summary>
    public void CancelAllNotifications()
    {
        Manager.Instance.CancelAllNotifications();
        SetBadge(0);
        Debug.Log("NotificationManager.CancelAllNotifications");
    }

    public void CancelNotification(int id)
    {
        if (!GetNotificationsAllowed())
        {
            return;
        }
        Manager.Instance.CancelNotification(id);
        Debug.Log("NotificationManager.CancelNotification:"+id);
    }

    void RegisterNotifications()
    {
        Initialize();
    }

    public void CreateScheduledNotifications(int time, string title, string text, int id)
    {
        Debug.Log("NotificationManager.CreateScheduledNotifications in time: " + time);
        if (!GetNotificationsAllowed())
        {
            return;
        }
        // The title argument is always replaced by the localized app name, so callers pass an
        // empty string; the text goes through LocalizedStringForKey again with false as its second
        // argument.
        title = Common.LocalizedStringForKey("AppName");
        Debug.Log("NotificationManager.Manager.Instance.ScheduleNotification in time: " + time);
        Manager.Instance.ScheduleNotification(time, title, Common.LocalizedStringForKey(text,false), id);
        
    }

    public void CreateRepeatingScheduledNotifications(int time, string title, string text, int id)
    {
        Debug.Log("NotificationManager.CreateRepeatingScheduledNotifications in time: " + time);
        if (!GetNotificationsAllowed())
        {
            return;
        }
        title = Common.LocalizedStringForKey("AppName");
        Debug.Log("NotificationManager.Manager.Instance.ScheduleNotificationRepeating in time: " + time);
        // The same value is passed as the first trigger delay and as the repeat interval.
        Manager.Instance.ScheduleNotificationRepeating(time, time, title, Common.LocalizedStringForKey(text,false), id);

    }

    #endregion

    #region externalMethod
    /// <summary>
    /// Gives the same result as GetNotificationsAllowed.
    /// </summary>
    public bool HasRegisterNotification()
    {
        return GetNotificationsAllowed();
    }
    #endregion
}
