using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio.GNSS.Utilities;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    /// <summary>
    /// Interface to access settings specific a GNSS device. This interface is the second
    /// version of IGNSSDevice.
    /// 
    /// In contrast to original IGNSSDevice interface this interface supports different
    /// matters:
    /// 
    /// - IGNSSDevice2 provides the supported output data rate for satellite tracking. This
    ///   provides a requirement for the Survey project to set the measure interval for a
    ///   measurement.
    /// </summary>
    /// <remarks>
    /// This version is required for ALRINOR.Renvirio.Survey.2015. 
    /// </remarks>
    [ComVisible(true)]
    [Guid("251CCED8-73ED-46BA-AC46-CD062DA65EAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSDevice2 : IGNSSDevice
    {
        OutputDataRate SupportedDataRate { get; }
    }
}
