/*
 * Declares the event raised when a new binary logging message arrives.
 */
namespace ALRINOR.Renvirio.GNSS.Devices
{
    public interface IGNSSDataLoggingSystemEvents
    {
        event GNSSDataLoggingSystemEvents.OnNewBinaryMessageEventHandler OnNewBinaryMessage;
    }
}
