/*
 * Declares the delegate invoked on a notification click, passing that INotification.
 */
namespace ALRINOR.Renvirio.Framework
{
    public abstract class NotificationMessageEvents
    {
        protected NotificationMessageEvents()
        {
        }

        public delegate void OnNotificationClicked(INotification notification);
    }
}
