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
        /// <param name="str"></param>

        public RealtimeDeviceManager(string str) {
        }

        public void Load() {
        }
    }
}
