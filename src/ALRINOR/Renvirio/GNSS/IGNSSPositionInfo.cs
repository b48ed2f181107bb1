using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS
{
    [Guid("6DDEF548-E019-4C8A-A5D9-1F480991FB48")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSPositionInfo
    {
        string ReferenceStationId { get;}

        double AgeOfDifferentialCorrections { get;}

        /// <summary>
        /// The number refers to the total number of SVs that are both tracked and used in the current position solution.
        /// </summary>
        byte NumberOfUsedSatellites { get;}

        /// <summary>
        /// The number refers to the total number of SVs that are currently being tracked.
        /// </summary>
        byte NumberOfTrackedSatellites { get;}
    }
}
