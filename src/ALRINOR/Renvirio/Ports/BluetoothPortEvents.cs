/*
 * Declares the callback signatures for a Bluetooth port's connected, connection-lost and
 * disconnected events, each passing the device's name and address as strings.
 */
namespace ALRINOR.Renvirio.Ports
{
	public abstract class BluetoothPortEvents
	{
		//--------------------------------------------------------------------
		public delegate void OnConnectedEventHandler(string strName, string strAddress);
		public delegate void OnConnectionLostEventHandler(string strName, string strAddress);
		public delegate void OnDisconnectedEventHandler(string strName, string strAddress);
		//--------------------------------------------------------------------
	}
}
