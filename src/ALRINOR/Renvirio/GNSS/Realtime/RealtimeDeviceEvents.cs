namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Defines events for a realtime device.
    /// </summary>
    public abstract class RealtimeDeviceEvents
    {
        protected RealtimeDeviceEvents()
        {
        }
        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when 
        /// the device is connected.
        /// </summary>
        public delegate void OnConnectedEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when 
        /// the device is connecting.
        /// </summary>
        public delegate void OnConnectingEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when 
        /// there is a connection error.
        /// </summary>
        /// <param name="strMsg">Message</param>
        public delegate void OnConnectionErrorEventHandler(string strMsg);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when 
        /// the device loses its connection.
        /// </summary>
        public delegate void OnCorrectionDataLostEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when 
        /// the device receives data.
        /// </summary>
        /// <param name="Data">Received data</param>
        /// <param name="DataLength">Length of received data</param>
        public delegate void OnCorrectionDataReceivedEventHandler(byte[] Data, int DataLength);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when 
        /// the device is disconnected.
        /// </summary>
        public delegate void OnDisconnectedEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when 
        /// the device is disconnecting.
        /// </summary>
        public delegate void OnDisconnectingEventHandler();
    }
}
