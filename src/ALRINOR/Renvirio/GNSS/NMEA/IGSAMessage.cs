/*
 * Declares GSA sentence fields: PDOP, HDOP and VDOP, fix mode and type, and the numbers of the
 * satellites used.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IGSAMessage : INMEAMessage
    {
        double PDOP { get; }
  
        double HDOP { get; }
  
        double VDOP { get; }

        NMEAPosFixMode PosFixMode { get; }

        NMEAPosFixType PosFixType { get; }
        
        IEnumerable<Int32> UsedSatellites { get; }
    }
}
