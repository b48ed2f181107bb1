/*
 * Application lifetime events for initialization and shutdown, hidden from COM by
 * ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Framework
{
	[ComVisible(false)]
    public interface IApplicationEvents
    {
        event ApplicationEvents.OnShutdownEventHandler OnShutdown;
        event ApplicationEvents.OnInitializedEventHandler OnInitialized;
    }
}
