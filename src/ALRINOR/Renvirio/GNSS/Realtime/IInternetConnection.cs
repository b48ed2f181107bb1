using System;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    using ALRINOR.Renvirio.Devices;

    public interface IInternetConnection
    {
        InternetConnectionType ConnectionType { get; }

        RealtimeDeviceType DeviceType { get; set; }
        
        String MountpointID { get; set; }
        
        String CoordinateReferenceSystem { get; set; }
        
        String Password { get; set; }
        
        IRealtimeCorrectionSettings RealtimeCorrectionSettings { get; set; }
        
        IRealtimeDataServer Server { get; set; }
        
        String StaticIPAddress { get; set; }
        
        RealtimeSourceConnectionType Type { get; }
        
        bool UseAuthentication { get; set; }
        
        String UserID { get; set; }
        
        bool UseStaticIPAddress { get; set; }

        void ActivateConnectionViaBluetooth(IRealtimeDeviceConnection btConnection);

        /// <summary>
        /// Activates the connection to a Gsm/Cdma modem device connected to the rover or base with the help of the Internal Gprs modele.
        /// </summary>
        void ActivateConnectionViaInternalModem(IRealtimeDeviceConnection internalGSMConnection);

        void Disconnect();

        bool IsConnected();
    }
}
