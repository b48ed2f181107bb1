/*
 * One NMEA output of a device: which sentence, at which rate (seconds), and whether it is on.
 * Two infos are equal when they name the same sentence.
 */
namespace ALRINOR.Renvirio.GNSS.NMEA
{
    class NMEALoggingInfo : INMEALoggingInfo
    {
        public NMEALoggingInfo(NMEAMessageType eMessageType)
        {
            MessageType = eMessageType;
            LoggingRate = 1.0;
        }

        public NMEALoggingInfo(NMEAMessageType eMessageType, double dLoggingRate)
        {
            MessageType = eMessageType;
            LoggingRate = dLoggingRate;
            Logging = true;
        }

        public NMEAMessageType MessageType { get; set; }
        public double LoggingRate { get; set; }
        public bool Logging { get; set; }

        public bool IsLogging()
        {
            return Logging;
        }

        /// <summary>One entry per sentence: lists of logging infos are searched by message type.</summary>
        public override bool Equals(object obj)
        {
            NMEALoggingInfo other = obj as NMEALoggingInfo;
            return other != null && other.MessageType == MessageType;
        }

        public override int GetHashCode()
        {
            return MessageType.GetHashCode();
        }
    }
}
