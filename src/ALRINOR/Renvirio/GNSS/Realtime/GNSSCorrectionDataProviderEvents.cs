namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Defines events for a provider of GNSS correction data.
    /// </summary>
    public abstract class GNSSCorrectionDataProviderEvents
    {
        protected GNSSCorrectionDataProviderEvents()
        {
        }

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when
        /// the connection to the correction provider has been established.
        /// </summary>
        public delegate void OnConnectedEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when
        /// the connection to the correction provider has been closed.
        /// </summary>
        public delegate void OnDisconnectedEventHandler();
    }
}
