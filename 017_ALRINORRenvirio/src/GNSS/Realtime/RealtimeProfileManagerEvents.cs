namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Defines events for the realtime profile manager.
    /// </summary>
    public abstract class RealtimeProfileManagerEvents
    {
        protected RealtimeProfileManagerEvents()
        {
        }

        /// <summary>
        /// Raised when the current profile changed.
        /// </summary>
        public delegate void OnCurrentProfileChangedEventHandler(IRealtimeProfile Profile);

        /// <summary>
        /// Raised for each profile while the profiles are scanned.
        /// </summary>
        public delegate void OnProfileScanProgressEventHandler(IRealtimeProfile Profile, string strMsg);
    }
}
