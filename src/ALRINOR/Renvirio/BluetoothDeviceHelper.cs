/*
 * Bluetooth antenna entry that holds the remote address and channel used to reach the device. Its
 * image switches with connection state. The driver, port and realtime connection are plain
 * settable values.
 */
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio
{
	public class BluetoothDeviceHelper : Antenna
	{
		/// <summary>
		/// Defaults to -1 until a channel is assigned.
		/// </summary>
		private int m_nChannel = -1;
		private long m_longAddress;
		public long Address {get{return m_longAddress;}set{m_longAddress = value;}}
		public int Channel {get{return m_nChannel;}set{m_nChannel = value;}}

		public override string Name {get{return m_strName;}set{m_strName = value;}}
		public override bool IsConnected 
		{ 
			get { return m_bIsConnected; }
			set 
			{
				m_bIsConnected = value;
				RaisePropertyChanged(() => this.ConnectionStatus);
                RaisePropertyChanged(() => this.Description);
                RaisePropertyChanged(() => this.Image);
			}
		}
		public override string Image {get{return  m_bIsConnected ? "Bluetooth_Connected" : "Bluetooth";}}
	    public override ALRINOR.Renvirio.Ports.IVirtualPort Port { get {return m_port;} set{m_port = value;} }
	    public override ISurveyDeviceDriver Driver {get{return m_driver;} set{m_driver = value;}}

	    public IRealtimeDeviceConnection DeviceConnection { get; set; }
	}
}
