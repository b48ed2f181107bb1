/*
 * Event data for a hosted network connection event, carrying the IClient involved, which can also
 * be replaced after construction.
 */

namespace ALRINOR.Renvirio
{
    public class HostedNetworkConnectionEventArgs : HostedNetworkEventArgs
    {
        public IClient Client { get; set; }

        public HostedNetworkConnectionEventArgs(IClient client)
        {
            Client = client;
        }
    }
}
