/*
 * Declares the callback signatures a distance-measuring device raises for a lost connection, a
 * levelling change and a measured point.
 */
namespace ALRINOR.Renvirio.Disto.Devices
{
	public abstract class DistoDeviceEvents
	{
		//--------------------------------------------------------------------
		public delegate void OnConnectionLostHandler(DistoPingResult result);
		public delegate void OnDeviceLeveledHandler(bool bLeveled);
		public delegate void OnPointMeasuredHandler(double dHz, double dV, double dDist, byte[] bmpImage);
	}
}
