/*
 * Declares three change notifications for satellite data: the tracked set, the visible set, and
 * the per-satellite information.
 */
namespace ALRINOR.Renvirio.GNSS.Devices
{
    public interface IGNSSSatelliteInfoSystemEvents
    {
        event GNSSSatelliteInfoSystemEvents.OnTrackedSatellitesChangedEventHandler OnTrackedSatellitesChanged;

        event GNSSSatelliteInfoSystemEvents.OnVisibleSatellitesChangedEventHandler OnVisibleSatellitesChanged;

        event GNSSSatelliteInfoSystemEvents.OnSatellitesInfoChangedEventHandler OnSatellitesInfoChanged;
    }
}
