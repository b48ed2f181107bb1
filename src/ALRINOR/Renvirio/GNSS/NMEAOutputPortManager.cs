/*
 * Takes a settings path and offers Load and QueryPort by name. The path is not stored, Load does
 * nothing and QueryPort returns null.
 */
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.GNSS
{
    internal class NMEAOutputPortManager
    {
        public NMEAOutputPortManager(string strSettingsPath) { }

        public void Load() { }

        public INMEALoggingPort QueryPort(string str) { return null; }
    }
}
