/*
 * Single NotificationClicked event, typed by NotificationMessageEvents.
 */
namespace ALRINOR.Renvirio.Framework {
    public interface INotificationMessageEvents
    {
        event NotificationMessageEvents.OnNotificationClicked NotificationClicked;
    }
}
