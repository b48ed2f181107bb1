/*
 * Shared enums holding setting ID bases, sensor accuracy levels with alias names, transformation
 * types, page open modes and a settings key.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [GuidAttribute("9D78229B-A8F1-44D6-BEA8-0C6CBD98420C")]
  [ComVisible(true)]
  public enum SurveyEngineSettingIDs
  {
    /// <summary>
    /// The bases after the first sit 5000 apart, and GNSSSurveyEngineSettingIDs adds small offsets
    /// to the 15000 base.
    /// </summary>
    RenvirioBaseID = 1000,
    RenvirioFieldBaseID = 5000,
    RenvirioConnectBaseID = 10000,
    GNSSSurveyEngineBaseID = 15000,
    DistoSurveyEngineBaseID = 20000
  }

  enum PrivateRenvirioSettingIDs
  {
    ApplicationType = 100000,
  }

  enum PrivateSurveyEngineSettingIDs
  {
    RenvirioBaseID = 100000,
    RenvirioFieldBaseID = 105000,
    RenvirioConnectBaseID = 110000,
    GNSSSurveyEngineBaseID = 115000,
  }

  /// <summary>
  /// Some names are aliases: NoContact equals NotInitialized at -1, and Minimum equals AccuracyLow
  /// at 1. Comparisons cannot tell these apart, and a switch may list only one name of each pair.
  /// </summary>
  public enum SensorAccuracy
  {
    Unknown = -2,
    NotInitialized = -1,
    Unreliable = 0,
    AccuracyLow = 1,
    AccuracyMedium = 2,
    AccuracyHigh = 3,
    NoContact = NotInitialized,
    HighAccuracy = AccuracyHigh,
    MediumAccuracy = AccuracyMedium,
    LowAccuracy = AccuracyLow,
    NoAccuracy = Unreliable,
    Minimum = AccuracyLow
  }

  enum AlrinorTransformationTypes
  {
    BursaWolf = 0,
    MolodenskyBadekas = 1,
  }

  enum PageOpenMode
  {
    Edit = 0,
    New = 1,
  }

  /// <summary>
  /// Setting IDs of ISurveyEngineSettings.Set/Get (GNSSSettings reads 15000 as the cut-off angle).
  /// </summary>
  enum RenvirioSettingsKey
  {
    SurveyEngineCutOffAngle = 15000,
  }
}
