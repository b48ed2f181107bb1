namespace ALRINOR.Renvirio.GNSS.Devices
{
    public abstract class GNSSDataLoggingSystemEvents
    {
        protected GNSSDataLoggingSystemEvents()
        {
        }
        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when a new
        /// binary message (UBlox, Novatel) has been received.
        /// </summary>
        /// <param name="objMsg">UBloxMessage, NovatelMessage</param>
        public delegate void OnNewBinaryMessageEventHandler(object objMsg);
    }
}
