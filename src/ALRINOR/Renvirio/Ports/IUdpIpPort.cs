using System.Net;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Ports
{
    /// <summary>
    /// A COM-compatible port interface with additional attributes for IP connections.
    /// </summary>
    [ComVisible(true)]
    [Guid("DEF5AEFE-9137-4225-A654-0A8B56F2B9D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUdpIpPort : IVirtualPort2
    {
        /// <summary>
        /// Gets a value indicating the target IP address for communication
        /// </summary>
        IPAddress IPAddress { get; set; }
        /// <summary>
        /// Gets or sets the port number for UDP/IP
        /// </summary>
        int PortNumber { get; set; }
    }
}
