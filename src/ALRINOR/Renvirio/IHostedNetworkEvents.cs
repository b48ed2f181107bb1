/*
 * Events of a hosted network; all five share the single HostedNetworkEvents.EventHandler delegate,
 * so handlers differ only by which event they are attached to.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [GuidAttribute("689103DB-5DEC-4940-91C6-C7D8636F99D6")]
  public interface IHostedNetworkEvents
  {
    event HostedNetworkEvents.EventHandler OnClientConnected;
    event HostedNetworkEvents.EventHandler OnClientDisconnected;
    event HostedNetworkEvents.EventHandler OnConnectionStarted;
    event HostedNetworkEvents.EventHandler OnConnectionError;
    event HostedNetworkEvents.EventHandler OnConnectionStopped;
  }
}
