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
        Automatically = 0x0004
    };
}
