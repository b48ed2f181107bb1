using System.Net;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Ports
{
    /// <summary>
    /// A COM-compatible port interface with additional attributes for IP connections.
    /// </summary>
    [ComVisible(true)]
    [Guid("E0882FD2-1AAE-4e67-A53D-DEA9E2C88F8A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITcpIpPort : IVirtualPort2
    {
        /// <summary>
        /// Gets or sets the target IP address for communication
        /// </summary>
        IPAddress IPAddress { get; set; }
        /// <summary>
        /// Gets or sets the port number for TCP/IP
        /// </summary>
        short PortNumber { get; set; }
    }
}
