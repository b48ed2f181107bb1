/*
 * Numbers the units a reading can be expressed in; the length units after Unknown get 1 through 5
 * from their order.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring
{
    [Guid("0273459B-8646-4166-BE50-4A70BCF389E2")]
    [ComVisible(true)]
    public enum MeasurementUnit
    {
        Unknown = 0,

        // Length
        Centimeters,
        Meters,
        Inches,
        Feet,
        FeetInches,

        // Names used by callers (aliases share the value they stand for).
        None = Unknown,
        NotApplicable = Unknown,
        Meter = Meters,
        Metre = Meters,
        Centimeter = Centimeters,
        centimeter = Centimeters,
        Cm = Centimeters,
        Inch = Inches,
        inch = Inches,
        Foot = Feet,
        FootInch = FeetInches,
        FootInches = FeetInches,
        /// <summary>
        /// Millimeter is set to 6, the next free number after FeetInches (5); the aliases before it
        /// take no new numbers.
        /// </summary>
        Millimeter = 6,
        MetreFloat = 7,
        FractionFeet = 8,
        Degree = 9,
        Radian = 10
    };
}
