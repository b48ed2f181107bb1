/*
 * Delegate types for changes to a set of notifications. Added, removed and updated each pass the
 * affected INotification, while cleared passes no argument.
 */
namespace ALRINOR.Renvirio.Framework
{
    public abstract class NotificationManagerEvents
    {
        protected NotificationManagerEvents()
        {
        }

        public delegate void OnNotificationAddedEventHandler(INotification notification);

        public delegate void OnNotificationRemovedEventHandler(INotification notification);

        public delegate void OnNotificationUpdatedEventHandler(INotification notification);

        public delegate void OnNotificationsClearedEventHandler();
    }
}
