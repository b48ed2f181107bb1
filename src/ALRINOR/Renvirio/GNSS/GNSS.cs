/*
 * COM-visible dual GNSS survey engine contract with antenna height, rover and reference antennas
 * and an antenna search, plus an extension without COM attributes that adds realtime profile and
 * data server managers.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("D00B654A-C0DD-4731-8AA1-7B301F5235FE")]
  public interface IGNSSSurveyEngine
  {
    double AntennaHeight { get; set; }
    IGNSSAntenna RoverAntenna { get; set; }
    IGNSSAntenna ReferenceAntenna { get; set; }

    bool SearchAntenna();
  }

  public interface IGNSSSurveyEngine2 : IGNSSSurveyEngine
  {
    ALRINOR.Renvirio.GNSS.Realtime.IRealtimeProfileManager ProfileManager { get; }
    ALRINOR.Renvirio.GNSS.Realtime.IRealtimeDataServerManager DataServerManager { get; }
  }
}
