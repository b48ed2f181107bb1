/*
 * Extends the status bar contract with a Refresh operation, also exposed as COM-visible dual.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("FA613ED5-8CA1-433a-9769-D2A189ABDD06")]
  public interface ISurveyStatusbar2 : ISurveyStatusbar
  {
    void Refresh();
  }
}
