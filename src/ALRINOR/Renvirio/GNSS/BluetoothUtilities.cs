/*
 * Holds a struct pairing a device name with a 64-bit device address, each mapped to a named XML
 * element for serialization.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace ALRINOR.Renvirio.GNSS {
    internal class BluetoothUtilities {
        public BluetoothUtilities() {
        }

        internal struct BT_DEVICE {

            [XmlElement(ElementName = "DeviceName")]
            public String DeviceName;

            [XmlElement(ElementName = "DeviceAddress")]
            public Int64 DeviceAddress;
        }
    }
}
