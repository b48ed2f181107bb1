/*
 * Declares control of GNSS data logging: a logging rate, a message format picked from the
 * supported list, and start, stop and status calls.
 */
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    public interface IGNSSDataLoggingSystem
    {
        double LoggingRate { get; set; }

        GNSSMessageFormat[] SupportedMessageFormats { get; }

        GNSSMessageFormat CurrentMessageFormat { get; set; }

        bool IsLogging();

        void StartLogging();

        void StopLogging();
    }
}
