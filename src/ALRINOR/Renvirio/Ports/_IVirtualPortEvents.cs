/*
 * Declares a COM-visible callback interface with one DataReceived notification that carries no
 * data.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Ports
{
    [Guid("B52ED849-F1E8-4551-AF14-FD5A9ED50DB7")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IVirtualPortEvents
    {
        void DataReceived();
    }
}
