/*
 * Declares satellite queries: counts of tracked and of visible satellites for one chosen system,
 * and an enumeration of per-satellite information records.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    public interface IGNSSSatelliteInfoSystem
    {
        Int32 QueryNumTrackedSatellites(GNSSSystem System);

        Int32 QueryNumVisibleSatellites(GNSSSystem System);

        /// <summary>
        /// Description for method GetSatellites in IGNSSSatelliteInfoSystem
        /// </summary>
        IEnumerable<IGNSSSatelliteInfo> GetSatellites();
    }
}
