/*
 * Hosted network control covering SSID, start and stop, encryption set from an algorithm and
 * password, and checks of provider and Wi-Fi state.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [GuidAttribute("DE7FB37D-DCA9-46C2-8E3C-C0D5944E09C5")]
  public interface IHostedNetworkProvider
  {
    String HostedNetworkSSID { get; set; }

    void Start();
    void Stop();
    bool IsProviderEnabled();
    String GetCurrentNetwork();
    void SetEncryption(EncryptionAlgorithm method, String password);
    bool IsWifiEnabled();
    bool IsWifiConnected();
  }
}
