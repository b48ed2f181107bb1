/*
 * COM-visible dual interface exposing the events raised when a correction data provider connects
 * or disconnects, typed by delegates declared in GNSSCorrectionDataProviderEvents.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("B929CB5E-CE3D-4B4F-94BC-7D33FC8A64E5")]
  public interface IGNSSCorrectionDataProviderEvents
  {
    event GNSSCorrectionDataProviderEvents.OnConnectedEventHandler OnConnectedToCorrectionProvider;
    event GNSSCorrectionDataProviderEvents.OnDisconnectedEventHandler OnDisconnectedFromCorrectionProvider;
  }
}
