using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio
{
  /// <summary>
  /// The GNSS settings of the survey engine (ISurveyEngine3.Settings), as GNSSSettings offers them.
  /// </summary>
  public interface IGNSSSettings : ISurveyEngineSettings
  {
    GNSSAntennaUsage AntennaUsage { get; set; }
    GNSSAntennaCode LastUsedAntenna { get; set; }
    string Filename { get; }
    INMEASettings NMEA { get; }

    void Load();
    void Save();
  }
}
