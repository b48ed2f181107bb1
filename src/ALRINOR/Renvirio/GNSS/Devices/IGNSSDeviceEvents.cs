using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    [ComVisible(true)]
    [Guid("62065E81-77CF-444C-B7A3-1831E59C795B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSDeviceEvents
    {
        /// <summary>
        /// Is triggered when the Rover Antenna was changed.
        /// </summary>
        event GNSSDeviceEvents.OnRoverAntennaChangedEventHandler OnRoverAntennaChanged;

        /// <summary>
        /// Is triggered when the Reference Antenna was changed.
        /// </summary>
        event GNSSDeviceEvents.OnReferenceAntennaChangedEventHandler OnReferenceAntennaChanged;
    }
}
