/*
 * Holds one serial port's settings (name, baud rate, data bits, parity, stop bits, handshake) as a
 * plain value object behind ISerialPort. Each private field carries an XmlElement name and the
 * class an XmlType. Callers read and change the settings through matching properties, and can
 * duplicate the object with Clone.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.Ports
{
    [Serializable()]
    [XmlType(Namespace = "ALRINOR.Devices.GNSS.Realtime", TypeName = "ComPortConnection")]
	class ComPortConnection: ISerialPort
    {
		[XmlElement("PortName")]
        private string m_strPortName;
		[XmlElement("BaudRate")]
        private int m_nBaud = 115200;
		[XmlElement("DataBits")]
        private int m_nDataBits = 8;
		[XmlElement("Parity")]
        private SerialPortParity m_eParity;
		[XmlElement("StopBits")]
        private SerialPortStopBits m_eStopBits = SerialPortStopBits.One;
		[XmlElement("Handshake")]
		private SerialPortHandshake m_eHandshake;

        public ComPortConnection()
        {
        }

        /// <summary>
        /// Only the port name is set here; every other setting keeps its field default.
        /// </summary>
        public ComPortConnection(string PortName)
        {
            m_strPortName = PortName;
        }

        public string PortName
        {
            get{ return m_strPortName; }
            set{ m_strPortName = value; }
        }

        public int BaudRate
        {
            get{ return m_nBaud; }
            set{ m_nBaud = value; }
        }

        public int DataBits
        {
            get{ return m_nDataBits; }
            set{ m_nDataBits = value; }
        }

        public SerialPortParity Parity
        {
            get{ return m_eParity; }
            set{ m_eParity = value; }
        }

        public SerialPortStopBits StopBits
        {
            get{ return m_eStopBits; }
            set{ m_eStopBits = value; }
        }
		
		public SerialPortHandshake Handshake
        {
            get{ return m_eHandshake; }
            set{ m_eHandshake = value; }
        }

		/// <summary>
		/// Always reports Serial, whatever the port settings are.
		/// </summary>
		public RealtimeDeviceConnectionType Type
		{
			get { return RealtimeDeviceConnectionType.Serial; }
		}

        /// <summary>
        /// MemberwiseClone copies each field, and all of them are a string or value types, so
        /// changing a setting on the copy leaves the original unchanged.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
    }
}
