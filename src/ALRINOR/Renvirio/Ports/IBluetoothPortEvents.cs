namespace ALRINOR.Renvirio.Ports
{
    public interface IBluetoothPortEvents
    {
        /// <summary>
        /// Fired as soon as a port is opened.
        /// </summary>
        event BluetoothPortEvents.OnConnectedEventHandler OnConnected;

        /// <summary>
        /// Fired as soon as a port is closed.
        /// </summary>
        event BluetoothPortEvents.OnDisconnectedEventHandler OnDisconnected;

        /// <summary>
        /// Fired as soon as the connection is lost.
        /// </summary>
        event BluetoothPortEvents.OnConnectionLostEventHandler OnConnectionLost;
    }
}
