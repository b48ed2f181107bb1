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
        FeetInches
    };
}
