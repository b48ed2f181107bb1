/*
 * Stores a Bluetooth realtime connection as a 64-bit device address, the field tagged for XML
 * output, while the Android BluetoothDevice field is tagged to be ignored and is rebuilt on
 * demand. Reading Device resolves the stored address through the default Bluetooth adapter and
 * caches the result. Assigning Device records both the object and its converted address. Name
 * reads the resolved device's name, and Type always reports Bluetooth.
 */
using System;
using ALRINOR.Renvirio.Devices;
using ALRINOR.SystemUtilities;
namespace ALRINOR.Renvirio.GNSS.Realtime {
    [Serializable]
    [System.Xml.Serialization.XmlType("BluetoothConnection", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
    internal class BluetoothConnection: IRealtimeDeviceConnection, IBluetoothConnection {

        #region Private Members....................................................

        /// <summary>
        /// A live handle that is not serialized; after the object is restored it starts null and is
        /// rebuilt from m_lBluetoothAddress on first read of Device.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Android.Bluetooth.BluetoothDevice m_btDevice;

        [System.Xml.Serialization.XmlElement(ElementName = "BluetoothAddress")]
        private Int64 m_lBluetoothAddress;

        #endregion.................................................................

        public BluetoothConnection() {
        }

        public Android.Bluetooth.BluetoothDevice Device {
            get {
                // Any exception during address conversion or lookup is swallowed, for instance
                // when no default adapter exists. The device then stays null and the next read
                // tries again.
                try
                {
                    // Resolution runs only once per instance and only for a positive address; an
                    // address of zero or less makes Device return null.
                    if (m_btDevice == null && m_lBluetoothAddress > 0)
                    {
                        string strBTAddress = SysUtil.ConvertBluetoothAddressToString(m_lBluetoothAddress);
                        m_btDevice = Android.Bluetooth.BluetoothAdapter.DefaultAdapter.GetRemoteDevice(strBTAddress);
                    }
                }
                catch { }
                return m_btDevice;    
            }
            set {
                m_btDevice = value;
                // The value must be non-null, since its Address is converted into the stored
                // 64-bit form that gets serialized.
                m_lBluetoothAddress = SysUtil.ConvertBluetoothAddressToLong(m_btDevice.Address);
            }
        }

        //
        // IRealtimeDeviceConnection 
        //
        public RealtimeDeviceConnectionType Type {
            get { return RealtimeDeviceConnectionType.Bluetooth; }
            
        }

        public string Name {
            get {
                // Null when no device resolves, so callers must allow a missing name.
                return Device?.Name;
            }
        }
    }
}
