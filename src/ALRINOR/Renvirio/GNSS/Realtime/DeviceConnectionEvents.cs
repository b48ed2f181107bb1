namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Defines events for the connections of a realtime device.
    /// </summary>
    public abstract class DeviceConnectionEvents
    {
        protected DeviceConnectionEvents()
        {
        }

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when
        /// a connection attempt of the device has ended.
        /// </summary>
        /// <param name="Success">True if the device is connected</param>
        public delegate void OnDeviceConnectedEventHandler(bool Success);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when
        /// a connection attempt to a mountpoint has ended.
        /// </summary>
        /// <param name="Success">True if the mountpoint is connected</param>
        /// <param name="strMsg">Error message, empty on success</param>
        public delegate void OnConnectedToMountpointEventHandler(bool Success, string strMsg);
    }
}
