/*
 * COM-visible dual interface for a realtime engine whose only operation is Reset.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("F21DFE05-5864-4520-855C-5D0DCCB15921")]
  public interface IGNSSRealtimeEngine
  {
    void Reset();
  }
}
