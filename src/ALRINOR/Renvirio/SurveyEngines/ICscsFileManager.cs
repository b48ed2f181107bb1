using System.Collections.Generic;

namespace ALRINOR.Renvirio.SurveyEngines
{
  /// <summary>
  /// The CSCS grid files stored on this device (used by CscsViewModel).
  /// </summary>
  public interface ICscsFileManager
  {
    IEnumerable<string> ListLocalCscsFiles();
    void RemoveCscsFile(string fileName);
  }
}
