/*
 * Declares a wrapper for a native render request event interface that exposes one managed event.
 * Its parameterless handler type is nested in RenderRequestEvents.
 */
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.DataSources;

namespace ALRINOR.Renvirio.MapRenderEngine
{
  [Guid("68ED7F81-11B7-4F7A-8068-5E5735B86194")]
  public class IRenderRequestEvents : ComObject<IRenderRequestEvents>
  {
    public event RenderRequestEvents.OnRequestRenderingEventHandler OnRequestRendering;
  }

  public abstract class RenderRequestEvents
  {
    public delegate void OnRequestRenderingEventHandler();
  }
}
