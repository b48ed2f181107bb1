namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Defines events for the connection of a realtime device (modem, internet connection, NTRIP mountpoint).
    /// </summary>
    public abstract class DeviceConnectionEvents
    {
        protected DeviceConnectionEvents()
        {
        }

        /// <summary>
        /// Raised when the connection to an NTRIP mountpoint succeeded or failed; strMsg holds the error text.
        /// </summary>
        public delegate void OnConnectedToMountpointEventHandler(bool Success, string strMsg);

        /// <summary>
        /// Raised when the device connection succeeded or failed.
        /// </summary>
        public delegate void OnDeviceConnectedEventHandler(bool Success);
    }
}
