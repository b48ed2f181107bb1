/*
 * Setting IDs for the GNSS survey engine: the public ones are offsets from the shared GNSS base,
 * and the private ones are fixed literals.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS
{
  [GuidAttribute("CE317550-C846-4DBC-BE8F-2B7C7956DB9A")]
  [ComVisible(true)]
  public enum GNSSSurveyEngineSettingIDs
  {
    /// <summary>
    /// GNSSSurveyEngineBaseID is 15000, so these resolve to 15000, 15001 and 15002.
    /// </summary>
    CutOffAngle = SurveyEngineSettingIDs.GNSSSurveyEngineBaseID + 0,
    AutoConnectRealtimeSource = SurveyEngineSettingIDs.GNSSSurveyEngineBaseID + 1,
    RTKConfiguration = SurveyEngineSettingIDs.GNSSSurveyEngineBaseID + 2,
  }

  enum PrivateGNSSSurveyEngineSettingIDs
  {
    SurveyDeviceDriverID = 115000,
    EnableRawDataLogging = 115001,
    PermitRawDataLogging = 115002,
    GeoidFile = 115003,
    GeoidFileUsedByArcPad = 115004,
    PermitCoordinateSystemModification = 115005
  }
}
