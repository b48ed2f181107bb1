namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface INMEAMessagingSystemEvents
    {
        /// <summary>
        /// Triggered when a new NMEA message is available
        /// </summary>
        event NMEAMessagingSystemEvents.OnNewNMEAMessageEventHandler OnNewNMEAMessage;
    }
}
