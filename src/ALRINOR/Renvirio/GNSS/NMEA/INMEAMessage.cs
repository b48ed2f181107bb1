/*
 * Declares the base shared by the NMEA message interfaces: the message text, a validity check on a
 * string and the message type.
 */
using System;


namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface INMEAMessage
    {
        string Message { get; }

        bool IsValid(String strMsg);

        NMEAMessageType MessageType { get; }
    }
}
