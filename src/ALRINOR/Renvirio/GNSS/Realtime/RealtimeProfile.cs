/*
 * Holds one realtime correction profile as a Settings object that carries its ID, flags, name,
 * description and attached device, stored in the profile's XML file. Load deserializes the
 * ProfileDefinition element using a fixed list of device, connection and server types. It then
 * reads the file a second time to copy the caster user ID and password onto the loaded server, and
 * saves again if any were found. Save writes the same element inside a Root wrapper. Activate and
 * Deactivate run the device switching on worker threads, and most profile properties forward to
 * the Settings object.
 */
using System;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Xml;
using log4net;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.Utilities;
using System.Xml.Serialization;
using ALRINOR.Renvirio.GNSS.Devices;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Save and Load store only m_Settings in the file. The file path and the node names are kept
    /// in memory.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "RealtimeProfile", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
    internal class RealtimeProfile : IRealtimeProfile, ICloneable
    {
        [Serializable]
        [XmlType(TypeName = "Settings")]
        public class Settings
        {
            /// <summary>
            /// Each new Settings draws a fresh GUID, so a profile keeps its ID across sessions only
            /// through the value loaded from its file.
            /// </summary>
            [XmlElement(ElementName = "ID")]
            private Guid m_ID = Guid.NewGuid();

            /// <summary>
            /// A new profile auto-connects by default and starts inactive and unlocked.
            /// </summary>
            [XmlElement(ElementName = "Auto")]
            private bool m_bAutoConnect = true;

            [XmlElement(ElementName = "Active")]
            private bool m_bActive = false;

            [XmlElement(ElementName = "Locked")]
            private bool m_bLocked = false;
            
            [XmlElement(ElementName = "Name")]
            private string m_strName;

            [XmlElement(ElementName = "Description")]
            private string m_strDescription;
            
            [XmlElement(ElementName = "Device")]
            private IRealtimeDevice m_Device = null;

            /// <summary>
            /// Standard constructor
            /// </summary>
            public Settings()
            {
            }

            public Guid ID
            {
                get
                {
                    return m_ID;
                }
                set
                {
                    m_ID = value;
                }
            }

            public bool AutoConnect
            {
                get
                {
                    return m_bAutoConnect;
                }
                set
                {
                    m_bAutoConnect = value;
                }
            }

            public bool Active
            {
                get
                {
                    return m_bActive;
                }
                set
                {
                    m_bActive = value;
                }
            }

            public bool Locked
            {
                get
                {
                    return m_bLocked;
                }
                set
                {
                    m_bLocked = value;
                }
            }

            public string Name
            {
                get
                {
                    return m_strName;
                }
                set
                {
                    m_strName = value;
                }
            }

            public string Description
            {
                get
                {
                    try
                    {
                        // For a device whose source is SBAS, the stored description is replaced.
                        // If the engine's receiver supports precise point positioning with a valid
                        // subscription, it becomes that service's name; otherwise it becomes the
                        // literal SBAS. With no device, any other source or an exception, the
                        // stored text is returned.
                        if (m_Device != null && m_Device.SourceConnection.Type == RealtimeSourceConnectionType.SBAS)
                        {
                            IPrecisePointPositioning pppsys = (GNSSMeasurementEngine.Device as IPrecisePointPositioning);
                            if (pppsys != null && pppsys.IsSubscriptionValid())
                            {
                                return BaseUtilities.ConvertPPPTypeToString(pppsys.Type);
                            }
                            else
                            {
                                return "SBAS";
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        log.Error(ex);
                    }
                    return m_strDescription;
                }
                set
                {
                    m_strDescription = value;
                }
            }

            public IRealtimeDevice Device
            {
                get
                {
                    return m_Device;
                }
                set
                {
                    m_Device = value;
                }
            }
        }

        #region ILog

        [XmlIgnore]
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion ILog

        /// <summary>
        /// Starts as an empty Settings, so properties work before any Load. Load replaces it only
        /// when deserialization returns a non-null result.
        /// </summary>
        [XmlElement(ElementName = "Settings")]
        private Settings m_Settings = new Settings();

        [XmlIgnore]
        private string m_strFile;

        /// <summary>
        /// Save wraps the settings in this element.
        /// </summary>
        [XmlIgnore]
        private const string c_strXmlRootNode = "Root";

        /// <summary>
        /// Save writes the settings under this element name and Load reads them back by the same
        /// name, so both must match what is in the file.
        /// </summary>
        [XmlIgnore]
        private const string c_strXmlSettingsNode = "ProfileDefinition";

        /// <summary>
        /// RealtimeProfile
        /// </summary>
        public RealtimeProfile()
        {
        }

        private void SwitchONDeviceConnection()
        {
            try
            {
                IRealtimeDevice device = Device;
            }
            catch (Exception ex)
            {
                log.Error("SwitchDeviceConnection: Target: " + ex.StackTrace + " Message: " + ex.Message);
            }
        }

        private void SwitchOFFDeviceConnection()
        {
            try
            {
                // Nothing happens when no device is attached. If the engine's receiver itself
                // implements IRealtimeDevice, the receiver is disconnected instead of the
                // profile's own device.
                if (Device != null)
                {
                    IRealtimeDevice gnssrealtime = (GNSSMeasurementEngine.Device as IRealtimeDevice);
                    if (gnssrealtime != null)
                    {
                        gnssrealtime.Disconnect();
                    }
                    else
                    {
                        Device.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with their stack trace and message, and the thread then ends.
                log.Error("SwitchOFFDeviceConnection: Target: " + ex.StackTrace + " Message: " + ex.Message);
            }
        }

        #region IRealtimeProfile Members

        /// <summary>
        /// Get the ID of the profile, this GUID is unique per profile
        /// </summary>
        public Guid ID
        {
            get
            {
                // There is no setter here, so the ID changes only when Load brings in a different
                // Settings.
                return m_Settings.ID;
            }
        }

        /// <summary>
        /// This sets the profile activation status
        /// </summary>
        public bool Active
        {
            get
            {
                return m_Settings.Active;
            }

            set
            {
                m_Settings.Active = value;
            }
        }

        /// <summary>
        /// This sets the profile autoconnect status, valid only if the stream source is a base device
        /// </summary>
        public bool AutoConnect
        {
            get
            {
                return m_Settings.AutoConnect;
            }

            set
            {
                m_Settings.AutoConnect = value;
            }
        }

        /// <summary>
        /// This sets the profile locked status
        /// </summary>
        public bool Locked
        {
            get
            {
                return m_Settings.Locked;
            }

            set
            {
                m_Settings.Locked = value;
            }
        }

        /// <summary>
        /// Get/Set the name of the profile
        /// </summary>
        public string Name
        {
            get
            {
                return m_Settings.Name;
            }

            set
            {
                m_Settings.Name = value;
            }
        }

        /// <summary>
        /// Get/Set the XML file associated with the profile
        /// </summary>
        public string FileName
        {
            // Must be set before Load or Save, because both open this path directly.
            get
            {
                return m_strFile;
            }

            set
            {
                m_strFile = value;
            }
        }

        /// <summary>
        /// Get the description of the profile
        /// </summary>
        public string Description
        {
            get
            {
                return m_Settings.Description;
            }

            set
            {
                m_Settings.Description = value;
            }
        }

        /// <summary>
        /// Get the type of the profile
        /// </summary>
        public RealtimeProfileType Type
        {
            get
            {
                // No device, no source connection or an unlisted source type leaves the result
                // Invalid.
                RealtimeProfileType eType = RealtimeProfileType.Invalid;

                if (m_Settings.Device != null)
                {
                    IRealtimeSourceConnection sourcecon = m_Settings.Device.SourceConnection;
                    if (sourcecon != null)
                    {
                        // Source types map to profile types as follows: Internet gives
                        // TypeNetwork, Serial gives TypeBluetooth, Radio gives TypeRadio and SBAS
                        // gives TypeBeacon.
                        switch (sourcecon.Type)
                        {
                            case RealtimeSourceConnectionType.Internet:
                                {
                                    eType = RealtimeProfileType.TypeNetwork;
                                    break;
                                }
                            case RealtimeSourceConnectionType.Serial:
                                {
                                    eType = RealtimeProfileType.TypeBluetooth;
                                    break;
                                }
                            case RealtimeSourceConnectionType.Radio:
                                {
                                    eType = RealtimeProfileType.TypeRadio;
                                    break;
                                }
                            case RealtimeSourceConnectionType.SBAS:
                                {
                                    eType = RealtimeProfileType.TypeBeacon;
                                    break;
                                }
                        }
                    }
                }

                return eType;
            }
        }

        /// <summary>
        /// Get/Set the device object that has been attached to the profile
        /// </summary>
        public IRealtimeDevice Device
        {
            get
            {
                return m_Settings.Device;
            }

            set
            {
                m_Settings.Device = value;
            }
        }

        /// <summary>
        /// This loads this profile from file given by the filename property.
        /// </summary>
        public void Load()
        {
            // The file is opened read-only for the first pass. This block closes it before the
            // credential pass reopens it and before any Save recreates it.
            using (FileStream fs = File.Open(m_strFile, FileMode.Open, System.IO.FileAccess.Read))
            {
                using (XmlFormatter xmlf = new XmlFormatter(XmlFormatter.CreateReader(fs)))
                {
                    // These are the concrete types the formatter is told about when it rebuilds
                    // the settings element. They cover the device, connection, server and
                    // correction-settings classes that can appear inside it.
                    Type[] extraTypes =
                    {
                        typeof(RealtimeProfile.Settings),
                        typeof(BeaconRadio),
                        typeof(Radio),
                        typeof(SBASDevice),
                        typeof(MobilePhone),
                        typeof(ALRINOR.Renvirio.Devices.ATCommands),
                        typeof(ALRINOR.Renvirio.Ports.ComPortConnection),
                        typeof(BluetoothConnection),
                        typeof(InternalGSMConnection),
                        typeof(SBASConnection),
                        typeof(RadioConnection),
                        typeof(DialUpConnection),
                        typeof(InternetConnectionActive),
                        typeof(DialUpStation),
                        typeof(RealtimeDataServer),
                        typeof(RealtimeCorrectionSettings)
                    };

                    RealtimeProfile.Settings settings = (RealtimeProfile.Settings)xmlf.Deserialize(c_strXmlSettingsNode, extraTypes);
                    // A null result keeps the settings held before the call rather than clearing
                    // them.
                    if (settings != null)
                    {
                        m_Settings = settings;
                    }
                }
            }

            // Only a device whose source is an internet connection with a RealtimeDataServer gets
            // past the checks below. Any failure here, such as a profile with no device or a file
            // with no matching server node, is logged, and the settings from the first pass stay
            // in use.
            try
            {
                //handle changed caster provider's user ID and/or password handling
                InternetConnection netconn = (m_Settings.Device.SourceConnection as InternetConnection);
                if (netconn != null)
                {
                    RealtimeDataServer rtds = (netconn.Server as RealtimeDataServer);
                    if (rtds != null)
                    {
                        bool bChanged = false;

                        //open a second time for reading user-depending fields
                        XmlDocument m_oXMLProfileDoc = new XmlDocument();
                        // External resources are not resolved while the file is loaded.
                        m_oXMLProfileDoc.XmlResolver = null;
                        m_oXMLProfileDoc.Load(m_strFile);
                        // Finds the first server element whose Type attribute names the server
                        // class and copies the text of its UserID and Password children onto the
                        // loaded server. For example, a node with only a UserID child updates the
                        // user ID, leaves the password as deserialized, and still marks the
                        // profile as changed.
                        foreach (XmlNode ChildNode in m_oXMLProfileDoc.SelectSingleNode("//RealtimeDataServer[@Type='ALRINOR.Devices.GNSS.Realtime.RealtimeDataServer']").ChildNodes)
                        {
                            switch (ChildNode.Name)
                            {
                                case "UserID":
                                    rtds.UserID = ChildNode.InnerText;
                                    bChanged = true;
                                    break;
                                case "Password":
                                    rtds.Password = ChildNode.InnerText;
                                    bChanged = true;
                                    break;
                            }
                        }

                        // The profile is written back whenever at least one credential node was
                        // found, even if its text equals the value already held.
                        if (bChanged)
                        {
                            Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// This saves the profile in file given by the filename property.
        /// </summary>
        public void Save()
        {
            // FileMode.Create replaces any existing content of the file with the new output.
            using (FileStream fs = File.Open(m_strFile, FileMode.Create, System.IO.FileAccess.Write))
            {
                using (XmlFormatter xmlf = new XmlFormatter(XmlFormatter.CreateWriter(fs)))
                {
                    XmlWriter w = xmlf.Writer;

                    // The output is a Root element holding one ProfileDefinition element, the
                    // shape that Load reads back.
                    w.WriteStartElement(c_strXmlRootNode);
                    xmlf.Serialize(c_strXmlSettingsNode, m_Settings);
                    w.WriteEndElement();
                    // Pushes buffered XML to the file before the formatter and the stream are
                    // disposed.
                    w.Flush();
                }
            }
        }

        /// <summary>
        /// This activates this profile
        /// </summary>
        public void Activate()
        {
            // Starts the switch-on work on a new thread and returns without waiting for it.
            Thread thr_Connect = new Thread(new ThreadStart(SwitchONDeviceConnection));
            thr_Connect.Start();
        }

        /// <summary>
        /// This deactivates this profile
        /// </summary>
        public void Deactivate()
        {
            Thread thr_Disconnect = new Thread(new ThreadStart(SwitchOFFDeviceConnection));
            thr_Disconnect.Start();
            // Waits at most 5000 ms for the disconnect thread. If the thread is still running
            // after that, Deactivate returns and the thread carries on by itself.
            thr_Disconnect.Join(5000);
        }

        #endregion IRealtimeProfile Members

        #region ICloneable Members

        /// <summary>
        /// This clones this profile
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: the clone and this profile share one Settings object.
            // Changing the name, flags or device through either one changes both, and only the
            // file name is held separately by each copy.
            return base.MemberwiseClone();
        }

        #endregion ICloneable Members
    }
}
