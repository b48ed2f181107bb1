/*
 * Declares internal notifications for a real-time device. Connecting and disconnecting each have
 * an in-progress and a completed event. Further events report a connection error and the loss or
 * receipt of correction data.
 */
namespace ALRINOR.Renvirio.GNSS.Realtime
{
    internal interface IRealtimeDeviceEvents
    {
        event RealtimeDeviceEvents.OnConnectingEventHandler OnConnecting;

        event RealtimeDeviceEvents.OnConnectedEventHandler OnConnected;

        event RealtimeDeviceEvents.OnConnectionErrorEventHandler OnConnectionError;

        event RealtimeDeviceEvents.OnDisconnectingEventHandler OnDisconnecting;

        event RealtimeDeviceEvents.OnDisconnectedEventHandler OnDisconnected;

        event RealtimeDeviceEvents.OnCorrectionDataLostEventHandler OnCorrectionDataLost;

        event RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;
    }
}
