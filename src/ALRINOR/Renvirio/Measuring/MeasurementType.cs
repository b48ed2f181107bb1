/*
 * Numbers each kind of value a device can report, from angles and distances to pressure,
 * temperature and humidity; aliases reuse existing numbers and later names add new ones.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring
{
    [Guid("A9F8B989-FE74-4165-ABE5-FBEF734FD7C8")]
    [ComVisible(true)]
    public enum MeasurementType
    {
        Unknown = 0,

        Azimuth = 1,
        HorizontalAngle = 2,
        VerticalAngle = 3,
        SlopeDistance = 4,
        HorizontalDistance = 5,
        VerticalDistanceUp = 6,
        VerticalDistanceDown = 7,
        Pressure = 8,
        Temperature = 9,
        Humidity = 10,

        // Names used by callers (aliases share the value they stand for).
        None = Unknown,
        /// <summary>
        /// Angle equals HorizontalAngle (2), so a switch cannot hold a case for both; the same
        /// holds for every alias here.
        /// </summary>
        Angle = HorizontalAngle,
        Direction = Azimuth,
        Distance = SlopeDistance,
        Distance1D = HorizontalDistance,
        AirPressure = Pressure,
        /// <summary>
        /// Height starts the new numbers at 11, right after Humidity (10).
        /// </summary>
        Height = 11,
        Depth = 12,
        Inclination = 13,
        Length = 14,
        DeltaHeightToMeasurement = 15,
        DeltaHeightToDevice = 16,
        MetaValue = 17,
        Name = 18,
        Float = 19,
        Generic = 20,
        GeneralMeasurement = Generic
    };
}
