/*
 * Holds an IP address and a MAC address string for one client; both can be reassigned after
 * construction.
 */
using System.Net;

namespace ALRINOR.Renvirio
{
    public class Client : IClient
    {
        public Client(IPAddress ipAddress, string macAdress)
        {
            IpAddress = ipAddress;
            MacAdress = macAdress;
        }

        public IPAddress IpAddress { get; set; }
        public string MacAdress { get; set; }
    }
}
