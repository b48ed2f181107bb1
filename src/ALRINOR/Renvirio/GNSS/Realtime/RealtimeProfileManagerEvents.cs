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
        /// This delegate specifies the function to handle the event that is raised when
        /// the current profile has changed.
        /// </summary>
        /// <param name="Profile">New current profile</param>
        public delegate void OnCurrentProfileChangedEventHandler(IRealtimeProfile Profile);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when
        /// an active profile is being scanned.
        /// </summary>
        /// <param name="Profile">Scanned profile</param>
        /// <param name="strName">Name of the scanned profile</param>
        public delegate void OnProfileScanProgressEventHandler(IRealtimeProfile Profile, string strName);
    }
}
