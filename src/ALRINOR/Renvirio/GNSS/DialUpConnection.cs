/*
 * Declares activation over a Bluetooth connection or an internal GSM connection, disconnection,
 * ReferenceStation and RealtimeCorrectionSettings properties, and three events. Every method body
 * is empty, both getters return null and both setters ignore their value. Nothing in the class
 * raises the events, so subscribers receive no calls from it.
 */
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Ports;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Devices;
namespace ALRINOR.Renvirio.GNSS
{
    using RealtimeDeviceConnectionType = ALRINOR.Renvirio.GNSS.Realtime.RealtimeDeviceConnectionType;
    using RealtimeSourceConnectionType = ALRINOR.Renvirio.GNSS.Realtime.RealtimeSourceConnectionType;

    internal class DialUpConnection
    {
        public DialUpConnection() { }
	  
        public void Disconnect() { }
	  
        public void ActivateConnectionViaBluetooth(
            BluetoothConnection btConnection)
        {
        }
	
        public void ActivateConnectionViaInternalGSM(InternalGSMConnection internalGSMConnection)
        {
            
        }

        #region Public Props & Events.........................................
	  	  		
        public event Realtime.MobilePhone.OnConnectedToRTKSourceEventHandler OnConnectedToRTKSource;
		
        public DialUpStation ReferenceStation { get { return null; } set { } }

        public event Realtime.DeviceConnectionEvents.OnDeviceConnectedEventHandler OnRealtimeDeviceConnected;

        public event Realtime.RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;

        public IRealtimeCorrectionSettings RealtimeCorrectionSettings { get { return null; } set { } }
	   
         #endregion
    }
}
