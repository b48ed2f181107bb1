/*
 * Declares one GSV sentence of a numbered series, giving the count of satellites in view and their
 * details.
 */
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IGSVMessage : INMEAMessage
    {
        int MessageNumber { get; }

        int TotalNumberOfMessages { get; }

        int TotalNumberOfSatsInView { get; }

        IEnumerable<IGNSSSatelliteInfo> SatelliteInfo { get; }
    }
}
