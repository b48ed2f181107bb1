using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.Devices;

namespace ALRINOR.Renvirio.GNSS {
    /// <summary>
    /// Class for RealtimeDevices
    /// </summary>
    internal class RealtimeDeviceManager {

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="strSettingsPath"></param>

        public RealtimeDeviceManager(string strSettingsPath) {
        }

        public void Load() {
        }
    }
}
