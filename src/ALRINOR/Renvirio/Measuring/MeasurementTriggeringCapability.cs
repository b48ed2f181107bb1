/*
 * Lists the ways a measurement can be triggered, each as a single bit so that values can be
 * combined with bitwise OR.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring
{
    [Guid("50F2B994-F677-43C8-BFB1-943671B65835")]
    [ComVisible(true)]
    public enum MeasurementTriggeringCapability
    {
        Manually = 0x0001,
        Remotely = 0x0002,
        Automatically = 0x0004,

        // Names used by callers (aliases share the value they stand for).
        Manual = Manually,
        External = Remotely,
        /// <summary>
        /// Supported is 0x0007, the OR of the three base bits, not a bit of its own.
        /// </summary>
        Supported = Manually | Remotely | Automatically,
        OneShot = 0x0008,
        SingleMeasurement = OneShot,
        MeasureOnly = 0x0010,
        Unlimited = 0x0020
    };
}
