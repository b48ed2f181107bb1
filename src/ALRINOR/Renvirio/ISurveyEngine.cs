/*
 * COM-visible dual base survey engine contract with a settable device plus Startup and Shutdown.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("0D4B79E1-525B-4382-82CC-5EF06A6C504A")]
  public interface ISurveyEngine
  {
    ISurveyDevice Device { get; set; }

    void Startup();
    void Shutdown();
  }
}
