using System.Collections.Generic;

namespace ALRINOR.Renvirio.SurveyEngines
{
  /// <summary>
  /// The geoid files stored on this device (used by GeoidsViewModel).
  /// </summary>
  public interface IGeoidFileManager
  {
    IEnumerable<string> ListLocalGeoidFiles();
    void RemoveGeoidFile(string fileName);
  }
}
