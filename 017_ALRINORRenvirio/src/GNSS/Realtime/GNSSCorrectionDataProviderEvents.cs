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
        /// Raised when the engine is connected to the correction provider.
        /// </summary>
        public delegate void OnConnectedEventHandler();

        /// <summary>
        /// Raised when the engine is disconnected from the correction provider.
        /// </summary>
        public delegate void OnDisconnectedEventHandler();
    }
}
