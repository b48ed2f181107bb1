using System;

namespace ALRINOR.Renvirio.Ports
{
    /// <summary>
    /// Bluethooth connection type.
    /// </summary>
    public enum BluetoothConnectionType
    {
        /// <summary>
        /// Incomming connection on server side.
        /// </summary>
        Incoming,

        /// <summary>
        /// Outgoing connection on client side.
        /// </summary>
        Outgoing,

        // Names used by callers (aliases share the value they stand for).
        SECURE = Incoming,
        INSECURE = Outgoing,
        Insecure = INSECURE,
        Secure = 2,
        SPP = 3,
        SerialPortProfile = SPP,
        Standard = 4,
        RfcommListening = 5,
        Uninitiated = 6,
        Alrinor = 7,
        Manual = 8,
        AppInitiated = 9,
        SensorInitiated = 10
    }

    public interface IBluetoothPort
    {
        /// <summary>
        /// Gets the name of the bluetooth port.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Gets or sets the address of the bluetooth port.
        /// </summary>
        Int64 Address { get; set; }

        /// <summary>
        /// Gets or sets the channel of the bluetooth port.
        /// </summary>
        String Channel { get; set; }

        /// <summary>
        /// Gets or sets the handle of bluetooth port.
        /// </summary>
        IntPtr Handle { get; set; }

        /// <summary>
        /// Gets the connection type of the bluetooth port.
        /// </summary>
        BluetoothConnectionType ConnectionType { get; }

        /// <summary>
        /// Converts address to a string.
        /// </summary>
        String ConvertAddressToString();
    }
}
