// Stands in for Simple Android Notifications (Assets.SimpleAndroidNotifications): each scheduled
// notification is recorded in `sent` and printed with when it is due.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public class ScheduledNotification
    {
        public TimeSpan delay;
    }

    public static class NotificationManager
    {
        public static readonly List<ScheduledNotification> sent = new List<ScheduledNotification>();

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            sent.Add(new ScheduledNotification { delay = delay });
            Console.WriteLine("notification in " + delay + " (" + (DateTime.Now + delay).ToString("yyyy-MM-dd HH:mm") + "): " + title + ": " + message);
        }
    }
}
