/*
 * A process-wide list of notifications: GetInstance returns one shared manager, every list access
 * locks the list, and each change raises its event after the lock is released, so handlers may
 * call back into the manager.
 */
using System.Collections.Generic;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// The list of current notifications; views follow it through the events.
    /// </summary>
    public class NotificationManager : INotificationManager, INotificationManagerEvents
    {
        private static NotificationManager s_instance;
        private static readonly object s_lock = new object();
        private readonly List<INotification> m_notifications = new List<INotification>();

        public event NotificationManagerEvents.OnNotificationAddedEventHandler OnNotificationAdded;
        public event NotificationManagerEvents.OnNotificationRemovedEventHandler OnNotificationRemoved;
        public event NotificationManagerEvents.OnNotificationUpdatedEventHandler OnNotificationUpdated;
        public event NotificationManagerEvents.OnNotificationsClearedEventHandler OnNotificationsCleared;

        public static NotificationManager GetInstance()
        {
            lock (s_lock)
            {
                // Created on the first call; the lock keeps concurrent first calls from creating
                // two.
                return s_instance ?? (s_instance = new NotificationManager());
            }
        }

        public int Count
        {
            get { lock (m_notifications) return m_notifications.Count; }
        }

        public INotification this[int index]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
            get { lock (m_notifications) return m_notifications[index]; }
        }

        public INotification Find(int nID)
        {
            // Returns null when no notification has that id; with duplicate ids, the first in list
            // order.
            lock (m_notifications) return m_notifications.Find(n => n.ID == nID);
        }

        public void Insert(int index, INotification notification)
        {
            lock (m_notifications) m_notifications.Insert(index, notification);
            OnNotificationAdded?.Invoke(notification);
        }

        /// <summary>
        /// Duplicates are not checked; the same notification can be added twice.
        /// </summary>
        public void Add(INotification notification)
        {
            lock (m_notifications) m_notifications.Add(notification);
            OnNotificationAdded?.Invoke(notification);
        }

        public void Remove(INotification notification)
        {
            bool bRemoved;
            lock (m_notifications) bRemoved = m_notifications.Remove(notification);
            // An absent notification raises no event.
            if (bRemoved)
                OnNotificationRemoved?.Invoke(notification);
        }

        public void Update(INotification notification)
        {
            // Only raises the event; the list is untouched and membership is not checked.
            OnNotificationUpdated?.Invoke(notification);
        }

        public void Clear()
        {
            lock (m_notifications) m_notifications.Clear();
            // Raised even when the list was already empty.
            OnNotificationsCleared?.Invoke();
        }
    }
}
