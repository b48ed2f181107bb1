/*
 * Marks the connection as the Active type, checks reachability through a DNS lookup and supports
 * shallow copying.
 */
using System;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Net;

[assembly: Xamarin.Forms.Dependency(typeof(ALRINOR.Renvirio.GNSS.Realtime.InternetConnectionActive))] // the wizard and server pages take new instances from DependencyService
namespace ALRINOR.Renvirio.GNSS.Realtime {
  [Serializable]
  [XmlTypeAttribute(TypeName = "InternetConnectionActive", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
  internal class InternetConnectionActive : InternetConnection,  ICloneable, IInternetConnection {
    public InternetConnectionActive()  {
      m_eConnectionType = Renvirio.Devices.InternetConnectionType.Active;

    }

    /// <summary>
    /// Any exception from resolving the host yields false. The call blocks until DNS answers or
    /// fails.
    /// </summary>
    public  bool IsConnected() {
      bool isConnected = true;
      // to check check if there is network connection
      try {
        // The host is not reachable because there is no network is available
        System.Net.Dns.GetHostEntry("www.google.com");
      }
      catch (Exception) {
        isConnected = false;
      }
      return isConnected;
    }

    /// <summary>
    /// The copy is shallow: it shares the server, correction settings, thread, timer and event
    /// subscribers with the original.
    /// </summary>
    public  Object Clone() {
      return this.MemberwiseClone();
    }

  }
}
