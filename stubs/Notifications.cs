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
        public DateTime due;
        public string title, message;
    }

    public static class NotificationManager
    {
        public static readonly List<ScheduledNotification> sent = new List<ScheduledNotification>();

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            var n = new ScheduledNotification { delay = delay, due = DateTime.Now + delay, title = title, message = message };
            sent.Add(n);
            Console.WriteLine("notification in " + delay + " (" + n.due.ToString("yyyy-MM-dd HH:mm") + "): " + title + ": " + message);
        }
    }
}
