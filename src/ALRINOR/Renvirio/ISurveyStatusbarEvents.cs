/*
 * Status bar closed notification in two forms: a .NET event, and a COM-visible dual interface that
 * declares it as a plain method.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  public interface ISurveyStatusbarEvents
  {
    event SurveyStatusbarEvents.OnStatusbarClosedEventHandler OnStatusbarClosed;
  }

  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("65167E78-658E-49BC-96F1-F7218D5498A4")]
  public interface _ISurveyStatusbarEvents
  {
    void OnStatusbarClosed();
  }
}
