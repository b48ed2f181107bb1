using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// GNSS settings of the survey engine (GNSSSettings.xml): the generic Set/Get by ID and Path of
    /// ISurveyEngineSettings plus the antenna and NMEA members its callers use.
    /// </summary>
    public interface IGNSSSettings : ISurveyEngineSettings
    {
        GNSSAntennaUsage AntennaUsage { get; set; }

        GNSSAntennaCode LastUsedAntenna { get; set; }

        INMEASettings NMEA { get; }

        void Save();
    }
}
