/*
 * One event for each kind of change to a notification manager: a notification added, removed or
 * updated, or all notifications cleared.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface INotificationManagerEvents
    {
        event NotificationManagerEvents.OnNotificationAddedEventHandler OnNotificationAdded;
        event NotificationManagerEvents.OnNotificationRemovedEventHandler OnNotificationRemoved;
        event NotificationManagerEvents.OnNotificationUpdatedEventHandler OnNotificationUpdated;
        event NotificationManagerEvents.OnNotificationsClearedEventHandler OnNotificationsCleared;
    }
}
