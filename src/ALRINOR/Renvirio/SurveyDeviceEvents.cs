using System.Runtime.InteropServices;
namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Defines events for a survey device.
    /// </summary>
    [
      Guid("44301439-4791-46C4-AA2D-3047C726695A"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      ComVisible(true)
    ]
    public interface ISurveyDeviceEvents
    {
        /// <summary>
        /// This event is raised when the device is connecting..
        /// </summary>
        event SurveyDeviceEvents.OnConnectEventHandler OnConnect;
        /// <summary>
        /// This event is raised when the device connection has been established.
        /// </summary>
        event SurveyDeviceEvents.OnConnectedEventHandler OnConnected;
        /// <summary>
        /// This event is raised when the device is disconnecting the connection.
        /// </summary>
        event SurveyDeviceEvents.OnDisconnectEventHandler OnDisconnect;
        /// <summary>
        /// This event is raised when the device connection has been lost.
        /// </summary>
        event SurveyDeviceEvents.OnDisconnectedEventHandler OnDisconnected;
    }

    /// <summary>
    /// Defines events for a survey device.
    /// </summary>
    public interface ISurveyDeviceEvents2 : ISurveyDeviceEvents
    {
        /// <summary>
        /// This event is raised when the device connection has been lost.
        /// </summary>
        event SurveyDeviceEvents.OnConnectionLostEventHandler OnConnectionLost;
    }
    /// <summary>
    /// Defines events for a survey device.
    /// </summary>
    public abstract class SurveyDeviceEvents
    {
        protected SurveyDeviceEvents()
        {
        }
        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// survey device has been connected.
        /// </summary>
        public delegate void OnConnectedEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// survey device is going to be connected.
        /// </summary>
        public delegate void OnConnectEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// survey device is going to be disconnected.
        /// </summary>
        public delegate void OnDisconnectEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// survey device has been disconnected.
        /// </summary>
        public delegate void OnDisconnectedEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// survey device has been unexpectedly disconnected.
        /// </summary>
        public delegate void OnConnectionLostEventHandler();
    };
}
