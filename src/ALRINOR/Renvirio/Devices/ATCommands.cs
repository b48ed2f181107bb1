/*
 * Holds eight AT command strings: dial, hangup, escape, connect, and two init strings each for GSM
 * CSD and GPRS internet. The backing fields carry XML element names, and Clone gives a shallow
 * copy.
 */
using System;
using System.Xml.Serialization;

namespace ALRINOR.Renvirio.Devices
{
    [XmlType(TypeName = "ATCommands", Namespace = "ALRINOR.Devices")]
    [Serializable()]
    internal class ATCommands : ICloneable
    {
        /// <summary>
        /// Each field has no default, so a command that is never set stays null.
        /// </summary>
        [XmlElement(ElementName = "Dial")]
        private string m_strDial;
        [XmlElement(ElementName = "Hangup")]
        private string m_strHangup;
        [XmlElement(ElementName = "Escape")]
        private string m_strEscape;
        [XmlElement(ElementName = "Connect")]
        private string m_strConnect;
        [XmlElement(ElementName = "GSMCSDInit1")]
        private string m_strGsmCsdInit1;
        [XmlElement(ElementName = "GSMCSDInit2")]
        private string m_strGsmCsdInit2;
        [XmlElement(ElementName = "GPRSInternetInit1")]
        private string m_strGprsInternetInit1;
        [XmlElement(ElementName = "GPRSInternetInit2")]
        private string m_strGprsInternetInit2;

        public string GSM_CSD_Init1{ get { return m_strGsmCsdInit1; } set{ m_strGsmCsdInit1 = value; }}
        public string GSM_CSD_Init2{ get { return m_strGsmCsdInit2; } set{ m_strGsmCsdInit2 = value; }}
        public string GPRS_Internet_Init1 { get { return m_strGprsInternetInit1; } set { m_strGprsInternetInit1 = value; } }
        public string GPRS_Internet_Init2 { get { return m_strGprsInternetInit2; } set { m_strGprsInternetInit2 = value; } }
		public string Dial { get { return m_strDial; } set { m_strDial = value; } }
		public string Hangup { get { return m_strHangup; } set { m_strHangup = value; } }
		public string Escape { get { return m_strEscape; } set { m_strEscape = value; } }
		public string Connect { get { return m_strConnect; } set { m_strConnect = value; } }

        /// <summary>
        /// MemberwiseClone copies the field references, but every field is an immutable string, so
        /// setting a property on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor like this one to create instances
        /// when reading XML.
        /// </summary>
        public ATCommands()
        {
            
        }
    }
}
