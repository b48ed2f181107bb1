/*
 * Declares, as a COM-visible dual interface, the notifications a GNSS positioning system raises: a
 * new position, a changed antenna height and a lost position. It also covers changes to the DOP
 * values, to the position accuracy and to the solution type.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    using ALRINOR.Renvirio;

    [ComVisible(true)]
    [Guid("7427C0FA-B481-4FED-B183-740A92CEF836")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSPositioningSystemEvents
    {
        event GNSSPositioningSystemEvents.OnNewPositionEventHandler OnNewPosition;
        
        event GNSSPositioningSystemEvents.OnAntennaHeightChangedEventHandler OnAntennaHeightChanged;
        
        event GNSSPositioningSystemEvents.OnPositionLostEventHandler OnPositionLost;

        event GNSSPositioningSystemEvents.OnDOPValuesChangedEventHandler OnDOPValuesChanged;

        event GNSSPositioningSystemEvents.OnPositionAccuracyChangedEventHandler OnPositionAccuracyChanged;

        event GNSSPositioningSystemEvents.OnPositionTypeChangedEventHandler OnPositionTypeChanged;

    }
}
