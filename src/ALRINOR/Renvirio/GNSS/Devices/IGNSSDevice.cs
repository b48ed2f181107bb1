/*
 * Declares a COM-visible dual interface for a GNSS receiver that extends the survey device
 * contract with sensor type, rover and reference antennas, supported satellite systems and a
 * reset.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    using ALRINOR.Renvirio;

    [ComVisible(true)]
    [Guid("EA06389F-04EC-433a-B79F-9F19859429F8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSDevice : ISurveyDevice
    {
        GNSSSensorType SensorType { get; }

        IGNSSAntenna RoverAntenna { get; set; }

        IGNSSAntenna ReferenceAntenna { get; set; }

        GNSSSystemFlag SupportedSatelliteSystems { get; }

        void Reset();
    }
}
