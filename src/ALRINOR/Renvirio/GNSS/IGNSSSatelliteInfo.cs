/*
 * Declares per-satellite information: number, signal-to-noise ratio, azimuth, elevation, system
 * type and how the satellite is used.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Values run from 0 to 3, and Used equals the bitwise OR of Visible and Tracked.
    /// </summary>
    public enum SatelliteUsage
    {
        Unknown = 0x00,

        Visible = 0x01,

        Tracked = 0x02,

        Used    = 0x03,
    }

    public interface IGNSSSatelliteInfo
    {
        int SatelliteNr { get; set; }

        int SignalNoiseRatio { get; set; }

        int Azimuth { get; set; }

        int Elevation { get; set; }

        GNSSSystem Type { get; }

        SatelliteUsage Usage { get; set; }
    }
}
