/*
 * COM-visible dual interface to connect, disconnect and query the connection state of realtime
 * corrections.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("B3874BBA-DE9F-4517-86F6-2A7A3F40BF41")]
  public interface IGNSSRealtimeCorrections
  {
    void Connect();
    void Disconnect();
    bool IsConnected();
  }
}
