namespace ALRINOR.Renvirio.GNSS.NMEA
{
    internal abstract class NMEAMessagingSystemEvents
    {
        protected NMEAMessagingSystemEvents()
        {
        }
        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when a new
        /// NMEA message has been received.
        /// </summary>
        /// <param name="Message">New NMEA message</param>
        public delegate void OnNewNMEAMessageEventHandler(INMEAMessage Message);
    }
}
