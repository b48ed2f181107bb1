using System.Collections.Generic;
namespace ALRINOR.Renvirio.GNSS.Devices
{
    public abstract class GNSSSatelliteInfoSystemEvents
    {
        protected GNSSSatelliteInfoSystemEvents()
        {
        }
        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// satellites information has been changed.
        /// </summary>
        /// <param name="Satellites">Satellites</param>
        public delegate void OnSatellitesInfoChangedEventHandler(IEnumerable<IGNSSSatelliteInfo> Satellites);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// number of tracked satellites has changed.
        /// </summary>
        /// <param name="nNumSatellites">Number of tracked satellites</param>
        /// <param name="System">Affected satellite system</param>
        public delegate void OnTrackedSatellitesChangedEventHandler(GNSSSystem System, int nNumSatellites);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// number of visible satellites has changed.
        /// </summary>
        /// <param name="nNumSatellites">Number of visible satellites</param>
        /// <param name="System">Affected satellite system</param>
        public delegate void OnVisibleSatellitesChangedEventHandler(GNSSSystem System, int nNumSatellites);
    }
}
