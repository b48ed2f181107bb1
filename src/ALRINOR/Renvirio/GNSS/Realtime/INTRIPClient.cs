/*
 * Internal client contracts in which Init is the only member that takes server address, port, user
 * name and password, and the matching properties have only getters. GetMountpoints yields
 * IMountpoint entries holding a name and a reference system, and ConnectToMountpoint takes one by
 * name. Events report mountpoint connection, errors, and received or lost correction data.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
  interface IMountpoint
  {
    String Name { get; }
    String CoorinateReferenceSystem { get; }
  }

  interface INTRIPClient
  {
    String Password { get; }
    int Port { get; }
    String ServerAddress { get; }
    String UserName { get; }

    event DeviceConnectionEvents.OnConnectedToMountpointEventHandler OnConnectedToMountpoint;
    event RealtimeDeviceEvents.OnConnectionErrorEventHandler OnConnectionError;
    event RealtimeDeviceEvents.OnCorrectionDataLostEventHandler OnCorrectionDataLost;
    event RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;

    void Init(String strServerAddress, int nPort, String strUserName, String strPassword);
    void CloseConnection(int TimeOutInMilliSeconds);
    void ConnectToMountpoint(String strMountptName);
    IEnumerable<IMountpoint> GetMountpoints();
  }
}
