using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.MapRenderEngine
{
    public abstract class MapRenderingEvents
    {
        public delegate void OnRequestRenderingEventHandler();
    }

    /// <summary>
    /// IMapRenderingEvents provides request rendering event for mapping components.
    /// </summary>
    [Guid("EE1AE62F-EB5E-4123-BB1E-ECAD1AA26C8C")]
    public class IMapRenderingEvents : ComObject<IMapRenderingEvents>
    {
        /// <summary>
        /// Request rendering event. This event is fired by mapping components like maps (<see cref="IMapComposite"/>) and map layers when an resource has changed so that one ore more rendering requests are mandantory for a correct visualization. The responder to this event in a typical visualization application will be the map display window (a map composite is typically connected to (either embedded into) a map display window and will get connected to its display by this way).
        /// </summary>
        public event MapRenderingEvents.OnRequestRenderingEventHandler OnRequestRendering;
    }
}
