/*
 * Internal Wi-Fi configuration holding a settable SSID string.
 */
using System;

namespace ALRINOR.Renvirio
{
  interface IWifiConfiguration
  {
    String SSID { get; set; }
  }
}
