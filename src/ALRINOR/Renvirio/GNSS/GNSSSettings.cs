/*
 * Holds the GNSS settings as five section objects (general, devices, realtime correction, NMEA
 * output, coordinate system). Load replaces each section wholesale from the XML file under Path.
 * Save first refreshes the correction-profile order from the measurement engine, then writes all
 * five sections under one root element, using the names Load looks for. The device section ties
 * persisted driver and port records to the engine: it lazily rebuilds a cached survey device and
 * its port from them, and writes them back when a device is set. Set and Get read or change single
 * values by numeric ID; some IDs push the value to the active device and save at once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.IO.Ports;

using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS.Devices;

namespace ALRINOR.Renvirio.GNSS
{
	#region Class GNSSSettings
	/// <summary>
	/// This class encapsulates all gnss relevant settings
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute(TypeName="GNSSSettings", Namespace="ALRINOR.Devices.GNSS")]
	internal class GNSSSettings : IGNSSSettings, ISurveyEngineSettings
	{

        /// <summary>
        /// Shared logger for the whole class; within this class only the antenna setter writes to
        /// it, at debug level.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region Public structures
        #region PortSettings
		/// <summary>
		/// Base port record holding only a name; subclasses add transport details. Driver.Port is
		/// typed as this base so a stored driver can carry any subclass, which is why Load passes
		/// all four port types to the formatter for the device section.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="Port")]
		public class PortSettings
        {
            #region Variables
            [XmlElementAttribute(ElementName="Name")]
            private string m_strName;
            #endregion

            #region public properties
            public string Name
            {
                get { return m_strName; }
                set { m_strName = value; }
            }
            #endregion

			/// <summary>
			/// Update and fill port specific settings from given port
			/// </summary>
			/// <param name="vp">Port which contains parameters</param>
			/// <returns>true on success, false on error</returns>
			public virtual bool Update(IVirtualPort vp)
			{
				// Always true at this level; the subclass overrides return false when their own
				// part fails.
				bool bResult = true;
				// Cleared first, so a port of any other kind ends with an empty name rather than a
				// stale one.
				m_strName = "";
				if(vp is ISerialPort){
					m_strName = ((ISerialPort)vp).PortName;
				}
				else if(vp is IBluetoothPort){
					// A Bluetooth port's name is the text of its numeric address; for example,
					// address 123456 gives the name "123456".
					m_strName = ((IBluetoothPort)vp).Address.ToString();
				}
				else if(vp is USBPort){
					m_strName = ((USBPort)vp).Driver.PortName;
				}
				return bResult;
			}

			/// <summary>
			/// Creates port settings based on given port type
			/// </summary>
			/// <param name="vp">Port type for which settings will be created.</param>
			/// <returns>the instance of the created settings or null on error</returns>
			public static PortSettings CreatePortSettings(IVirtualPort vp)
			{
				// Null is the result for a null port and for any failure.
				PortSettings p = null;
				
				try
				{
					if(vp != null){

						// Serial is tested before Bluetooth, so a port object implementing both
						// interfaces gets COM settings.
						if(vp is ISerialPort)
						{
							p = new COMPortSettings();
						}
						else if(vp is IBluetoothPort)
						{
							p = new BluetoothPortSettings();
						}
						else if(vp is USBPort)
						{
							p = new USBPortSettings();
						}
						// For a port that is none of the three kinds, p is still null here; the
						// call throws and the empty catch turns that into a null result.
						p.Update(vp);
					}
				}
				catch(Exception){
				}
				return p;
			}
			
		}
		#endregion

		#region BluetoothPortSettings
		/// <summary>
		/// Adds address and channel. COMPortSettings derives from this class, so every serial
		/// record also carries these two fields.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="BluetoothPort")]
		public class BluetoothPortSettings : PortSettings
        {

            #region Variables
            [XmlElementAttribute(ElementName="BluetoothAddress")]
            private long m_lBluetoothAddress;

            /// <summary>
            /// The channel is kept as text; "-1" stays in place until Update copies a channel from
            /// a port.
            /// </summary>
            [XmlElementAttribute(ElementName="BluetoothChannel")]
            private string m_nBluetoothChannel = "-1";
            #endregion

            #region public properties
            public long BluetoothAddress
            {
                get { return m_lBluetoothAddress; }
                set { m_lBluetoothAddress = value; }
            }

            public string BluetoothChannel
            {
                get { return m_nBluetoothChannel; }
                set { m_nBluetoothChannel = value; }
            }
            #endregion

			/// <summary>
			/// Update and fill port specific settings from given port
			/// </summary>
			/// <param name="virtualPort">Port which contains parameters</param>
			/// <returns>true on success, false on error</returns>
            public override bool Update(IVirtualPort virtualPort)
			{
				bool bResult = true;
				
				try
				{
					// The base fills Name first; if it fails, this override returns false without
					// touching address or channel.
					if(!base.Update(virtualPort))
					{
						return false;
					}
					
					// The as-cast leaves address and channel unchanged when the port is not
					// Bluetooth, which is the path a COMPortSettings takes through this method.
					IBluetoothPort btPort = virtualPort as IBluetoothPort;
					if(btPort != null)
					{
						m_lBluetoothAddress = btPort.Address;
						m_nBluetoothChannel = btPort.Channel;
					}
				}
				catch(Exception)
				{
					// Any exception from the port's getters yields false; fields already copied
					// keep their new values.
					bResult = false;
				}
				return bResult;
			}


		}
		#endregion

		#region COMPortSettings
		/// <summary>
		/// Serial line parameters stored as System.IO.Ports enums. Update runs the Name and
		/// Bluetooth steps of both base classes before copying these.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="COMPort")]
		public class COMPortSettings : BluetoothPortSettings
        {
            #region Variables
            [XmlElementAttribute(ElementName="Parity")]
            private Parity m_Parity;

            [XmlElementAttribute(ElementName="Baudrate")]
            private int m_nBaudrate;

            [XmlElementAttribute(ElementName="Databits")]
            private int m_nDatabits;

            [XmlElementAttribute(ElementName="Stopbits")]
            private StopBits m_Stopbits;

            [XmlElementAttribute(ElementName="Handshake")]
            private Handshake m_Handshake;
            #endregion

            #region public properties
            public Parity Parity
            {
                get { return m_Parity; }
                set { m_Parity = value; }
            }

            public int Baudrate
            {
                get { return m_nBaudrate; }
                set { m_nBaudrate = value; }
            }

            public int Databits
            {
                get { return m_nDatabits; }
                set { m_nDatabits = value; }
            }

            public StopBits Stopbits
            {
                get { return m_Stopbits; }
                set { m_Stopbits = value; }
            }

            public Handshake Handshake
            {
                get { return m_Handshake; }
                set { m_Handshake = value; }
            }
            #endregion

			/// <summary>
			/// Update and fill port specific settings from given port
			/// </summary>
			/// <param name="virtualPort">Port which contains parameters</param>
			/// <returns>true on success, false on error</returns>
            public override bool Update(IVirtualPort virtualPort)
			{
				bool bResult = true;
				
				try
				{
					if(!base.Update(virtualPort))
					{
						return false;
					}
					// Unlike the as-cast in the base, this direct cast throws for a non-serial
					// port, and the catch below turns that into false. A null port casts to null,
					// so the test after it only matters for null, which then returns true with an
					// empty name.
					ISerialPort p = (ISerialPort)virtualPort;
					if(p != null){
						m_Parity = (Parity)p.Parity;
						m_nBaudrate = p.BaudRate;
						m_nDatabits = p.DataBits;
						m_Stopbits = (StopBits)p.StopBits;
						m_Handshake = (Handshake)p.Handshake;
					}
				}
				catch(Exception)
				{
					bResult = false;
				}
				return bResult;
			}
		}
		#endregion

		#region USBPortSettings
		/// <summary>
		/// Adds nothing to the base: a USB port is recorded only by its driver's port name, which
		/// GetDriverPort hands back to the USB adapter.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="USBPort")]
		public class USBPortSettings : PortSettings{
        }
		#endregion

		#region SoundDefinition
		/// <summary>
		/// Pairs a sound file with an on/off flag; instances sit in the Warnings dictionary keyed
		/// by warning type.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="SoundDefinition")]
		public class SoundDefinition{

            #region Variables
            [XmlElementAttribute(ElementName="Active")]
            private bool m_bActive;
            [XmlElementAttribute(ElementName="File")]
            private string m_strFilename;
            #endregion

			public SoundDefinition(){
			}

			public SoundDefinition(string strFile, bool bActive){
				m_bActive = bActive;
				m_strFilename = strFile;
			}

            #region public properties
            public bool Active
            {
                get { return m_bActive;}
                set { m_bActive=value;}
            }

			public string File 
			{
				get { return m_strFilename; }
				set { m_strFilename = value;}
			}
            #endregion
		}
		#endregion

		#region GNSS
		/// <summary>
		/// Device-level state: the list of known drivers with their port records, the ID of the one
		/// used last, the antenna choice, and a runtime cache of the survey device built from
		/// these. The cache is not written to XML; GetSurveyDevice rebuilds it on demand.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="GNSS")]
		public class GNSS
        {
			#region public properties
            public System.Guid LastUsedDriverID
            {
                get { return m_LastUsedDriverID; }
                set
                {
                    // Changing the ID drops the cached device and resets the engine's device, so
                    // the next GetSurveyDevice call builds a device for the new driver; the new ID
                    // is not checked against the driver list.
                    m_LastUsedDriverID = value;
                    m_surveyDevice = null;
                    GNSSMeasurementEngine.ResetDevice();
                }
            }

            public GNSSAntennaUsage AntennaUsage
            {
                get { return m_eAntennaUsage; }
                set { m_eAntennaUsage = value; }
            }

            public GNSSAntennaCode LastUsedAntenna
            {
                get { return m_eLastUsedAntenna; }
                set
                {
                    // Only a real change runs the block, so assigning the same code again neither
                    // rebuilds the antenna nor touches the device.
                    if (m_eLastUsedAntenna != value)
                    {
                        m_eLastUsedAntenna = value;

                        IGNSSAntenna antenna = null;

                        // None gives a null antenna, so choosing None clears the rover antenna on
                        // the active device.
                        if (m_eLastUsedAntenna != GNSSAntennaCode.None)
                        {
                            try
                            {
                                antenna = new GNSSAntenna(m_eLastUsedAntenna);
                            }
                            catch (Exception e)
                            {
                                // A failed construction is only logged: the new code is still
                                // stored and the device still receives a null antenna.
                                log.DebugFormat("Exception in SetLastUsedAntenna: Msg: {0}", e.Message);
                            }
                        }

                        // With no active device only the code is kept; nothing in this setter
                        // passes it to a device created later.
                        if (GNSSMeasurementEngine.Device != null)
                            GNSSMeasurementEngine.Device.RoverAntenna = antenna;
                    }
                }
            }
            #endregion

			#region public functions
			/// <summary>
			/// Works on the last-used driver only; if no entry matches that ID, the port is
			/// ignored.
			/// </summary>
			public void UpdatePort(IVirtualPort vp)
			{
				Driver drv = GetLastUsedDriver();
				if(drv != null)
				{
					if(vp is ISerialPort)
					{
						// Replacing the record gives a fresh instance of the matching kind.
						// A missing record is replaced as well.
						if(drv.Port == null || drv.Port.GetType() != typeof(COMPortSettings)){
							drv.Port = new COMPortSettings();
						}
					}
					else if(vp is IBluetoothPort)
					{
						// This is an exact type comparison, not an is test, because
						// COMPortSettings derives from BluetoothPortSettings. Example: a stored
						// COM record given a Bluetooth port fails this test and is replaced by a
						// new BluetoothPortSettings.
						if(drv.Port == null || drv.Port.GetType() != typeof(BluetoothPortSettings)){
							drv.Port = new BluetoothPortSettings();
						}
					}
					else if(vp is USBPort)
					{
						if(drv.Port == null || drv.Port.GetType() != typeof(USBPortSettings)){
							drv.Port = new USBPortSettings();
						}
					}
				
					// A port of any other kind keeps the old record, and its Update then clears
					// the name to empty.
					drv.Port.Update(vp);
				}
			}

			/// <summary>
			/// Lazily builds and caches the device. It needs a non-empty last-used ID, a factory
			/// driver for that ID and a stored Driver entry for it, then creates the device and
			/// attaches a port rebuilt from the stored record. If any piece is missing, null is
			/// returned and nothing is cached, so a later call tries again; an exception also
			/// clears the cache.
			/// </summary>
			public ISurveyDevice GetSurveyDevice(){
				try{
					if(m_surveyDevice == null){
						if(m_LastUsedDriverID != System.Guid.Empty){
							
							ISurveyDeviceDriver driver = GNSSMeasurementEngine.SurveyDeviceDriverFactory.GetDriverByID(m_LastUsedDriverID);
							if(driver != null){
								Driver lastUsedDriver = GetLastUsedDriver();
								if(lastUsedDriver != null){
									m_surveyDevice = driver.CreateDevice();
									if(m_surveyDevice != null){
										PortSettings settings = lastUsedDriver.Port;
										// GetDriverPort decides which port object each record kind
										// becomes; a record matching no kind yields a null port.
										m_surveyDevice.Port = GetDriverPort(settings);
									}
								}
							}					
						}
					}
				}
				catch(Exception){
					m_surveyDevice = null;
				}
				return m_surveyDevice;
			}

            /// <summary>
            /// Makes the given device current and records it. The device must implement
            /// ISurveyDevice2, because DriverID is read through a direct cast that throws
            /// otherwise. A null device clears the ID and leaves the driver list alone.
            /// </summary>
            public void SetSurveyDevice(ISurveyDevice surveyDevice, bool bSetPort)
            {
                m_surveyDevice = surveyDevice;
                m_LastUsedDriverID = m_surveyDevice == null ? System.Guid.Empty : ((ISurveyDevice2)surveyDevice).DriverID;

                if (m_LastUsedDriverID != System.Guid.Empty)
                {
                    Driver drv = GetLastUsedDriver();
                    if (drv != null)
                    {
                        // With bSetPort, the device gets a port rebuilt from the stored record
                        // before drv.Update reads the port back, so the record then reflects what
                        // was actually attached.
                        if (bSetPort == true)
                        {
                            PortSettings settings = drv.Port;
                            surveyDevice.Port = GetDriverPort(settings);
                        }
                    }
                    else
                    {
                        // A driver not yet in the list gets a new entry, filled by the Update
                        // below. The port step is skipped because there is no stored record to
                        // build one from.
                        drv = new Driver();
                        m_lstDrivers.Add(drv);
                    }

                    // update driver settings
                    drv.Update(surveyDevice);
                }
            }

			/// <summary>
			/// Maps a stored record to a port object. A USB record gives a USB port on the stored
			/// name. A Bluetooth or COM record gives a Bluetooth port from address and channel,
			/// with connection type Uninitiated. Anything else, including null, gives null.
			/// </summary>
			private IVirtualPort GetDriverPort(PortSettings settings){
				
				IVirtualPort vp = null;
				
				if(settings is USBPortSettings){
					vp = new USBPort(new NovatelUSBAdapter( settings.Name));
				}

				// This is not an else-if, but a USBPortSettings is never a BluetoothPortSettings,
				// so the two branches cannot both run.
				if (settings is BluetoothPortSettings)
				{	// with the new settings file the COMPort is derivated from BTSettings
					BluetoothPortSettings btopts = (BluetoothPortSettings)settings;
					vp = new BluetoothPort(btopts.BluetoothAddress, btopts.BluetoothChannel, BluetoothConnectionType.Uninitiated);
				}
				
				return vp;
			}
			/// <summary>
			/// Linear search for the entry whose ID equals the last-used ID. The drv == null
			/// condition stops the loop at the first match, so with duplicate IDs the earliest
			/// entry wins. Example: IDs [A, B, B] with last-used B returns the entry at index 1.
			/// </summary>
			private Driver GetLastUsedDriver(){
				Driver drv = null;
				for(int i=0; i<m_lstDrivers.Count && drv == null; i++){
					drv = m_lstDrivers[i];
					if(m_LastUsedDriverID != drv.ID){
						drv = null;
					}
				}
				return drv;
			}
			#endregion
			
            #region Variables
			/// <summary>
			/// An empty ID makes GetSurveyDevice return null without creating a device.
			/// </summary>
			[XmlElementAttribute(ElementName="LastUsedDriver")]
			private System.Guid  m_LastUsedDriverID = System.Guid.Empty;

            /// <summary>
            /// One record per driver that has been set; SetSurveyDevice appends new ones, and both
            /// lookups match by ID.
            /// </summary>
            [XmlElementAttribute(ElementName = "Drivers")]
            private List<Driver> m_lstDrivers = new List<Driver>(); // default

            /// <summary>
            /// Runtime cache only. It is cleared by the LastUsedDriverID setter and on any
            /// exception in GetSurveyDevice.
            /// </summary>
            [XmlIgnoreAttribute]
			private ISurveyDevice m_surveyDevice;

            [XmlElementAttribute(ElementName = "AntennaUsage")]
            private GNSSAntennaUsage m_eAntennaUsage;

            [XmlElementAttribute(ElementName = "LastUsedAntenna")]
            private GNSSAntennaCode m_eLastUsedAntenna;
            #endregion;
		}
		#endregion

		#region Driver
		/// <summary>
		/// Persisted record for one device driver: its ID and name taken from the engine's driver,
		/// plus the port record last used with it.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="Driver")]
		public class Driver
        {
			#region public properties
            #region Variables
            [XmlElementAttribute(ElementName="ID")]
            private System.Guid m_ID;

            [XmlElementAttribute(ElementName="Name")]
            private string m_strName;

            [XmlElementAttribute(ElementName="Port")]
            private PortSettings m_PortSettings;
            #endregion
            public System.Guid ID
			{
                get { return m_ID; }
                set { m_ID = value; }
            }

            public string Name
            {
                get { return m_strName; }
                set { m_strName = value; }
            }

			public PortSettings Port
			{
				get { return m_PortSettings; }
				set { m_PortSettings = value;}
			}

			#endregion

			#region public functions
			/// <summary>
			/// Copies ID and Name from the engine's driver for the device, then replaces the port
			/// record with one built from the device's current port. A device without a port leaves
			/// Port null. A null device changes nothing, and an exception leaves whichever fields
			/// were already set.
			/// </summary>
			public bool Update(ISurveyDevice surveyDevice)
			{
				bool bResult = true;
				
				try
				{
					// update driver
					if(surveyDevice != null){
						ISurveyDeviceDriver driver = GNSSMeasurementEngine.GetSurveyDeviceDriver(surveyDevice);
						m_ID	 = driver.ID;
						m_strName = driver.Name;
						m_PortSettings = PortSettings.CreatePortSettings(surveyDevice.Port);
					}
				}
				catch(Exception){
					bResult = false;
				}
				return bResult;
			}
			#endregion
		}
		#endregion

		#region DeviceSettings
		/// <summary>
		/// Wrapper so the device section is written as its own element holding the GNSS record; a
		/// fresh GNSS is the default until Load replaces it.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="Devices")]
		public class DeviceSettings{
			#region public properties
			public GNSS GNSSSettings{
				get { return m_GNSSDeviceSettings;}
				set { m_GNSSDeviceSettings = value;}
			}
			#endregion
			
		    #region Variables
            [XmlElementAttribute(ElementName="GNSS")]
            private GNSS m_GNSSDeviceSettings = new GNSS(); // default

		    #endregion 
		}
		#endregion

		#region GeneralSettings
		/// <summary>
		/// Survey-wide options: raw-data logging, sky obstruction, logging rates, cut-off angle,
		/// quality gates and warning sounds, plus events for logging on/off and for a general
		/// change.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="General")]
		public class GeneralSettings
        {
            public GeneralSettings()
            { 
            }

            #region Variables
            [XmlElementAttribute(ElementName="LogRawData")]
            private bool m_bLogRawData = true;

            [XmlElementAttribute(ElementName="SkyViewObstruction")]
            private SkyViewObstruction m_SkyViewObstruction = SkyViewObstruction.Moderate;

            [XmlElementAttribute(ElementName="LoggingRateStatic")]
            private double m_dLoggingRateStatic = 1.0;

            [XmlElementAttribute(ElementName="LoggingRateKinematic")]
            private double m_dLoggingRateKinematic = 1.0;

            [XmlElementAttribute(ElementName="CutOffAngle")]
            private double m_dCutOffAngle = 10.0;
            
            [XmlElementAttribute(ElementName="QualityGates")]
            private Quality m_QualityGates = new Quality();

            [XmlElementAttribute(ElementName="Warnings")]
            private Warnings m_SoundDefinitions = new Warnings();

            /// <summary>
            /// Not written to the file, so each new instance starts with true, independent of
            /// LogRawData.
            /// </summary>
            [XmlIgnoreAttribute]
            private bool m_bPermitRawDataLogging = true;

            #endregion

            #region delegates
            public delegate void OnActivateRawDataLoggingEventHandler();
            public delegate void OnDeactivateRawDataLoggingEventHandler();
            public delegate void OnSettingsChangedEventHandler();
            #endregion

            #region public properties
            /// <summary>
            /// Raised only through Fire_OnSettingsChanged; no setter in this class raises it.
            /// </summary>
            public event OnSettingsChangedEventHandler OnSettingsChanged;
            public event OnActivateRawDataLoggingEventHandler OnActivateRawDataLogging;
            public event OnDeactivateRawDataLoggingEventHandler OnDeactivateRawDataLogging;

            public bool LogRawData
            {
                get
                {
                    return m_bLogRawData;
                }

                set
                {
                    // The check comes first: with no device, or one that is not a logging system,
                    // the setter throws and the stored flag keeps its old value.
                    ISurveyDevice device = GNSSMeasurementEngine.Device;
                    if (!(device is IGNSSDataLoggingSystem)) 
                    {
                        throw new Exception("The selected device does not support raw data logging");
                    }

                    // Stored before the handlers run, so a failing handler still leaves the new
                    // value in place; handler exceptions are swallowed below.
                    m_bLogRawData = value;
                    try 
                    {
                        if (m_bLogRawData)
                        {
                            // Every assignment raises one of the two events, even when the value
                            // does not change.
                            if (OnActivateRawDataLogging != null)
                                OnActivateRawDataLogging();
                        }
                        else
                        {
                            if (OnDeactivateRawDataLogging != null)
                                OnDeactivateRawDataLogging();
                        }
                    }
                    catch
                    { 
                    }
                }
            }

            public bool PermitRawDataLogging
            {
                get { return m_bPermitRawDataLogging; }
                set { m_bPermitRawDataLogging = value; }
            }

            public SkyViewObstruction Obstruction
            {
                get { return m_SkyViewObstruction; }
                set { m_SkyViewObstruction = value;  }
            }

            public double LoggingRateStatic
            {
                get { return m_dLoggingRateStatic; }
                set { m_dLoggingRateStatic = value; }
            }

            public double LoggingRateKinematic
            {
                get { return m_dLoggingRateKinematic; }
                set { m_dLoggingRateKinematic = value; }
            }

            public double CutOffAngle
            {
                get 
                { 
                    return m_dCutOffAngle; 
                }
                set 
                { 
                    m_dCutOffAngle = value; 
                }
            }

            public Quality QualityGates
            {
                get { return m_QualityGates; }
                set { m_QualityGates = value; }
            }

            public Warnings SoundDefinitions
            {
                get
                {
                    return m_SoundDefinitions;
                }
                set
                {
                    m_SoundDefinitions = value;
                }
            }
            #endregion


            #region Quality
            /// <summary>
            /// Holds quality gates per positioning system; GNSS is the only one here.
            /// </summary>
            [Serializable()]
            [XmlTypeAttribute(TypeName = "Quality")]
            public class Quality
            {
                public Quality()
                {
                }

                [XmlElementAttribute(ElementName = "GNSS")]
                private GNSSQuality m_GNSSQualityGates = new GNSSQuality();

                public GNSSQuality GNSS
                {
                    get { return m_GNSSQualityGates; }
                    set { m_GNSSQualityGates = value; }
                }

                #region GNSS
                /// <summary>
                /// Thresholds for accepting a position. The numeric gates start as NaN, and any
                /// &lt;, &gt; or == comparison with NaN is false, so comparing a value against an
                /// unset gate always gives false.
                /// </summary>
                [Serializable()]
                [XmlTypeAttribute(TypeName = "GNSS")]
                public class GNSSQuality
                {

                    #region public properties


                    public double PDOP
                    {
                        get { return m_dPDOP; }
                        set { m_dPDOP = value; }
                    }

                    public double HDOP
                    {
                        get { return m_dHDOP; }
                        set { m_dHDOP = value; }
                    }

                    public double PosAccuracy
                    {
                        get { return m_dPosAccuracy; }
                        set { m_dPosAccuracy = value; }
                    }

                    public double HeightAccuracy
                    {
                        get { return m_dHeightAccuracy; }
                        set { m_dHeightAccuracy = value; }
                    }

                    public GNSSSolutionType SolutionType
                    {
                        get { return m_eSolutionType; }
                        set { m_eSolutionType = value; }
                    }
                    #endregion

                    #region Variables
                    /// <summary>
                    /// No explicit default, so the solution type starts at the enum's zero value.
                    /// </summary>
                    [XmlElementAttribute(ElementName = "SolutionType")]
                    private GNSSSolutionType m_eSolutionType;

                    [XmlElementAttribute(ElementName = "PDOP")]
                    private double m_dPDOP = double.NaN;

                    [XmlElementAttribute(ElementName = "HDOP")]
                    private double m_dHDOP = double.NaN;

                    [XmlElementAttribute(ElementName = "PosAccuracy")]
                    private double m_dPosAccuracy = double.NaN;

                    [XmlElementAttribute(ElementName = "HeightAccuracy")]
                    private double m_dHeightAccuracy = double.NaN;
                    #endregion 
                }
                #endregion
            }
            #endregion

            #region Warnings
            /// <summary>
            /// Maps each warning type to its sound and starts empty. A type without an entry has no
            /// sound, and an indexer lookup for it throws KeyNotFoundException.
            /// </summary>
            [Serializable()]
            [XmlTypeAttribute(TypeName = "Warnings")]
            public class Warnings
            {
                public Warnings()
                {
                }

                [XmlElementAttribute(ElementName = "GNSS")]
                private Dictionary<Types, SoundDefinition> m_dicGNSSSoundDefinitions = new Dictionary<Types, SoundDefinition>();

                public Dictionary<Types, SoundDefinition> GNSSSoundDefinitions
                {
                    get { return m_dicGNSSSoundDefinitions; }
                    set { m_dicGNSSSoundDefinitions = value; }
                }

                /// <summary>
                /// Load lists the dictionary and KeyValuePair types built on this enum so the
                /// formatter can read the warning entries.
                /// </summary>
                internal enum Types
                {
                    NoPosition = 0,
                    SolutionChanged = 1,
                    DGPSSolutionLost = 2,
                    LastWarning = 3,
                }
            }
            #endregion

			#region public functions
			/// <summary>
			/// Calls the OnSettingsChanged event
			/// </summary>
            public void Fire_OnSettingsChanged()
            {
				// The null check comes before the call because raising an event with no
				// subscribers would throw NullReferenceException.
				if(OnSettingsChanged != null)
					OnSettingsChanged();
			}
			#endregion

		}
		#endregion

		#region RealtimeSettings
		/// <summary>
		/// Correction-service options: the ordered profile IDs, the last APN and the auto-connect
		/// flag. Save refreshes the ID list from the engine's profile manager just before writing.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="Realtime")]
		public class RealtimeSettings{

            #region public properties
            public System.Guid[] ProfileIDs
			{
                // Returns a new array on each call, so changing it does not alter the stored
                // order.
                get { return m_lstIDs.ToArray(); }
			}

            public string LastUsedAPN
            {
                get { return m_strApn; }
                set { m_strApn = value;}
            }

			public bool AutoConnect{
				get { return m_bAutoConnect;}
				set { m_bAutoConnect = value;}
			}
            #endregion

			#region public functions
			public void RefreshProfileList(IRealtimeProfileManager ProfileManager)
			{
				// Clearing first means a null manager leaves the stored order empty rather than
				// stale. Example: a manager holding profiles X, Y, Z in that order yields [X, Y,
				// Z].
				m_lstIDs.Clear();

				if(ProfileManager != null)
				{
					for(int ix = 0; ix < ProfileManager.Count; ix++)
					{
						m_lstIDs.Add(ProfileManager[ix].ID);
					}
				}
			}
			#endregion
            #region Variables
            [XmlElementAttribute(ElementName = "ProfileOrder")]
            private List<System.Guid> m_lstIDs = new List<System.Guid>();

            [XmlElementAttribute(ElementName="APN")]
            private string m_strApn;

            [XmlElementAttribute(ElementName="AutoConnect")]
            private bool m_bAutoConnect;
            #endregion

		}
		#endregion

		#region NMEASettings
		/// <summary>
		/// Output intervals per NMEA sentence type, one double each. GGA, RMC and GST default to
		/// 1.0, GSA to 2.0 and GSV to 5.0; the other five start as NaN. The setters do no
		/// validation.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="NMEA")]
		public class NMEASettings:INMEASettings{
			#region public properties
            #region Variables
			[XmlElementAttribute(ElementName="GGAInterval")]
			private double m_dGGAInterval = 1.0;

			[XmlElementAttribute(ElementName="GLLInterval")]
			private double m_dGLLInterval = double.NaN;

			[XmlElementAttribute(ElementName="GSAInterval")]
			private double m_dGSAInterval = 2.0;

			[XmlElementAttribute(ElementName="GSVInterval")]
			private double m_dGSVInterval = 5.0;

			[XmlElementAttribute(ElementName="RMCInterval")]
			private double m_dRMCInterval = 1.0;

			[XmlElementAttribute(ElementName="GGQInterval")]
			private double m_dGGQInterval = double.NaN;
			
			[XmlElementAttribute(ElementName="GSTInterval")]
			private double m_dGSTInterval = 1.0;

			[XmlElementAttribute(ElementName="VTGInterval")]
			private double m_dVTGInterval = double.NaN;

			[XmlElementAttribute(ElementName="LLQInterval")]
			private double m_dLLQInterval = double.NaN;

			[XmlElementAttribute(ElementName="LLKInterval")]
			private double m_dLLKInterval = double.NaN;
            #endregion

			// NMEA interval properties
			public double GGAInterval
			{
				get{return m_dGGAInterval;}
				set{m_dGGAInterval = value;}
			}

			public double GLLInterval
			{
				get{return m_dGLLInterval;}
				set{m_dGLLInterval = value;}
			}

			public double GSAInterval
			{
				get{return m_dGSAInterval;}
				set{m_dGSAInterval = value;}
			}

			public double GSVInterval
			{
				get{return m_dGSVInterval;}
				set{m_dGSVInterval = value;}
			}

			public double RMCInterval
			{
				get{return m_dRMCInterval;}
				set{m_dRMCInterval = value;}
			}

			public double GGQInterval
			{
				get{return m_dGGQInterval;}
				set{m_dGGQInterval = value;}
			}

			public double GSTInterval
			{
				get{return m_dGSTInterval;}
				set{m_dGSTInterval = value;}
			}

			public double VTGInterval
			{
				get{return m_dVTGInterval;}
				set{m_dVTGInterval = value;}
			}

			public double LLKInterval
			{
				get{return m_dLLKInterval;}
				set{m_dLLKInterval = value;}
			}

			public double LLQInterval
			{
				get{return m_dLLQInterval;}
				set{m_dLLQInterval = value;}
			}

			#endregion
		}
		#endregion

		#region CoordinateSystemSettings
		/// <summary>
		/// Coordinate system choice. The spatial reference and the datum transformation are stored
		/// as text and turned into objects on first read, with the objects cached in fields
		/// excluded from the XML. The geoid model, default-transformation flag and sensor-geoid
		/// flag are saved; the permit flag and the geoid-usage flag exist only at runtime.
		/// </summary>
		[Serializable()]
		[XmlTypeAttribute(TypeName="CoordinateSystem")]
		public class CoordinateSystemSettings{
            #region Variables
            /// <summary>
            /// Guards parsing and caching of the spatial reference; the datum transformation does
            /// not take this lock.
            /// </summary>
            [XmlIgnoreAttribute]
			private object m_objSpatialRefLock = new object();

			[XmlElementAttribute(ElementName="GeoidModel")]
			private string m_strGeoidModel;

			[XmlElementAttribute(ElementName="UseDefaultTrf")]
			private bool m_bUseDefaultTransformation = true;

			[XmlElementAttribute(ElementName="SpatialReference")]
			private string m_strSpatialRef;

			[XmlElementAttribute(ElementName="DatumTransformation")]
			private string m_strDatumTrf;

			[XmlElementAttribute(ElementName="SpatialReferencePath")]
			private string m_strSpatialRefPath;

			[XmlIgnoreAttribute]
			private bool m_bPermitChanging = true;

			[XmlElementAttribute(ElementName="UseSensorGeoidModel")]
			private bool m_bUseSensorGeoidModel = false;

			[XmlIgnoreAttribute]
			private bool m_bGeoidModelUsedByArcPad = false;

			[XmlIgnoreAttribute]
			private ISpatialReference m_spatialRef;

			[XmlIgnoreAttribute]
			private IDatumTransformation m_datumTrf;

            #endregion

			#region public properties
			public string GeoidModel
			{
				get { 
					// Stored text of two double quotes reads back as an empty string, and null
					// reads back as null. Example: setting "" stores the two-quote text, and the
					// getter then returns "".
					if(m_strGeoidModel != null && m_strGeoidModel == "\"\""){
						return "";
					}
					return m_strGeoidModel;
				}
				set 
				{
					string strModel = value;
					// Only an empty string is rewritten; null and all other values are stored as
					// given.
					if(strModel != null && strModel.Length == 0){
						strModel = "\"\"";
					}
					m_strGeoidModel = strModel;
				}
			}

			public bool PermitChanging
			{
				get { return m_bPermitChanging; }
				set { m_bPermitChanging = value;}
			}

			public string SpatialReferencePath
			{
				get { return m_strSpatialRefPath; }
				set { m_strSpatialRefPath = value; }
			}

			/// <summary>
			/// Use currently geoidmodel instead of the one associated with the coordinate system?
			/// </summary>
			public bool GeoidModelUsedByArcPad{
				get{ return m_bGeoidModelUsedByArcPad;}
				set{ m_bGeoidModelUsedByArcPad = value;}
			}

			public bool UseDefaultTransformation{
				get{ return m_bUseDefaultTransformation;}
				set{m_bUseDefaultTransformation = value;}
			}

			public bool UseSensorGeoidModel{
				get{ return m_bUseSensorGeoidModel;}
				set{m_bUseSensorGeoidModel = value;}
			}

			public ISpatialReference SpatialReference
			{
				get
				{
					try
					{
						lock(m_objSpatialRefLock)
						{
							// Parses only while nothing is cached and text exists. A parse failure
							// is swallowed, leaves the cache null and is retried on the next read.
							if((m_spatialRef == null)
								&& (m_strSpatialRef != null)
								&& (m_strSpatialRef.Length != 0))
							{
								ISpatialReferenceFactory srf = new SpatialReferenceFactoryClass();
								m_spatialRef = srf.LoadSpatialReferenceFromString(m_strSpatialRef);
							}
						}
					}
					catch
					{
					}			
					return m_spatialRef;
				}
				set
				{
					lock(m_objSpatialRefLock)
					{	
						m_spatialRef = value;
						// Cleared first, so a null value saves as empty text. The object is
						// assigned before it is turned into text, so if that step throws, the
						// cache holds the new object with empty text and the exception leaves the
						// setter.
						m_strSpatialRef = "";
						if(m_spatialRef != null)
						{
							ISpatialReferenceFactory srf = new SpatialReferenceFactoryClass();
							m_strSpatialRef = srf.SaveSpatialReferenceToString(m_spatialRef);
						}
					}
				}
			}

			public IDatumTransformation DatumTransformation
			{
				get
				{
					try
					{
						// Cached after the first successful build. Stored text is used when
						// present; otherwise the default transformation from the spatial
						// reference's datum to WGS84 is looked up.
						if(m_datumTrf == null)
						{
							ISpatialReferenceFactory srf = new SpatialReferenceFactoryClass();
							
							if((m_strDatumTrf != null)
								&& (m_strDatumTrf.Length != 0))
							{
								m_datumTrf = srf.LoadDatumTransformationFromString(m_strDatumTrf);
							}
							else
							{
								// Goes through the lazy SpatialReference getter. With no spatial
								// reference, the Datum access throws, the catch swallows it, null
								// is returned and the build is retried on a later read.
								ISpatialReference spatialReference = SpatialReference;
								IDatumTransformationSet datumTrfSet = srf.GetDatumTransformationSet(spatialReference.Datum);
								m_datumTrf = datumTrfSet.GetDefaultDatumTransformation(srf.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));
							}
						}
					}
					catch
					{
					}
					return m_datumTrf;
				}
				set
				{
					try
					{
						m_datumTrf = value;
						// Same order as the SpatialReference setter, but errors are swallowed; if
						// turning it into text fails, the object stays cached with empty text.
						m_strDatumTrf = "";
						if(m_datumTrf != null)
						{
							ISpatialReferenceFactory srf = new SpatialReferenceFactoryClass();
							m_strDatumTrf = srf.SaveDatumTransformationToString(m_datumTrf);
						}
					}
					catch
					{
					}
				}
			}
			#endregion
		}
		#endregion

        #endregion

        #region private variables
		/// <summary>
		/// Each section starts with defaults and is replaced as a whole by Load when the file holds
		/// that section.
		/// </summary>
		private GNSSSettings.NMEASettings m_NMEASettings			 = new GNSSSettings.NMEASettings();
		private GNSSSettings.DeviceSettings m_DeviceSettings		 = new GNSSSettings.DeviceSettings();
		private GNSSSettings.GeneralSettings m_GeneralSettings		 = new GNSSSettings.GeneralSettings();
		private GNSSSettings.RealtimeSettings m_RealtimeSettings	 = new GNSSSettings.RealtimeSettings();
		private GNSSSettings.CoordinateSystemSettings m_CoordinateSystemSettings = new GNSSSettings.CoordinateSystemSettings();
        private const string c_strFile = "GNSSSettings.xml";
        private string m_strDirSep = System.IO.Path.DirectorySeparatorChar.ToString();
        private string m_strPath;
        #endregion

        #region constructors
        /// <summary>
        /// Creates a new instance of GNSSSettings
        /// </summary>
        public GNSSSettings()
        {
        }

        /// <summary>
        /// Creates a new instance of GNSSSettings
        /// </summary>
		/// <param name="strPath">the path were the settings will be prefixed during load and save</param>
		public GNSSSettings(string strPath)
        {
			// Set through the property; the path is read only when Load or Save builds FilePath.
			Path = strPath;
        }

        #endregion
        #region public functions
        /// <summary>
        /// Reads the five sections by the same names Save writes; with no file, every section keeps
        /// its current value.
        /// </summary>
        public void Load()
        {
            string file = FilePath;
            if (File.Exists(file))
            {
                using (FileStream s = File.Open(file, FileMode.Open, FileAccess.Read))
                {
                    using (XmlFormatter formatter = new XmlFormatter(XmlFormatter.CreateReader(s)))
                    {
                        // Type list for the general, realtime, NMEA and coordinate-system
                        // sections, including the dictionary and key-value types the warning
                        // sounds need.
                        System.Type[] types = new System.Type[] {
														typeof(GNSSSettings.SoundDefinition),
														typeof(GNSSSettings.GeneralSettings), 
														typeof(GNSSSettings.GeneralSettings.Warnings), 
														typeof(GNSSSettings.GeneralSettings.Quality),
														typeof(GNSSSettings.GeneralSettings.Quality.GNSSQuality),
														typeof(GNSSSettings.RealtimeSettings),
														typeof(GNSSSettings.NMEASettings), 
															typeof(GNSSSettings.CoordinateSystemSettings),
														typeof(List<System.Guid>),
														typeof(Dictionary<GNSSSettings.GeneralSettings.Warnings.Types, GNSSSettings.SoundDefinition>),
														typeof(KeyValuePair<GNSSSettings.GeneralSettings.Warnings.Types, GNSSSettings.SoundDefinition>)
			};
			// Separate list for the device section, so the formatter can resolve the different
			// port record kinds held by each Driver.
			System.Type[] deviceTypes = new System.Type[]{
														typeof(GNSSSettings.PortSettings),
														typeof(GNSSSettings.BluetoothPortSettings),
														typeof(GNSSSettings.COMPortSettings),
														typeof(GNSSSettings.USBPortSettings),
														typeof(GNSSSettings.GeneralSettings), 
														typeof(GNSSSettings.DeviceSettings),
														typeof(GNSSSettings.GNSS),
														typeof(GNSSSettings.Driver),
														typeof(List<Driver>)
			};

			object section = formatter.Deserialize("GeneralSettings", types);
			// A null result keeps the current section, so a file lacking one section still loads
			// the others.
			if(section != null)
				m_GeneralSettings = (GNSSSettings.GeneralSettings)section;
			section = formatter.Deserialize("DeviceSettings", deviceTypes);
			if(section != null)
				m_DeviceSettings = (GNSSSettings.DeviceSettings)section;
			section = formatter.Deserialize("RealtimeSettings", types);
			if(section != null)
				m_RealtimeSettings = (GNSSSettings.RealtimeSettings)section;
			section = formatter.Deserialize("NMEASettings", types);
			if(section != null)
				m_NMEASettings = (GNSSSettings.NMEASettings)section;
			section = formatter.Deserialize("CoordinateSystemSettings", types);
			if(section != null)
				m_CoordinateSystemSettings = (GNSSSettings.CoordinateSystemSettings)section;
				}
            }
            }
        }

		public void Save()
		{
			// FileMode.Create truncates an existing file, so each save writes the whole document
			// from scratch.
			using(FileStream s = File.Open(FilePath, FileMode.Create, FileAccess.Write))
			{
				// Refreshed before writing, so the saved profile order matches the profile manager
				// at this moment.
				m_RealtimeSettings.RefreshProfileList(GNSSMeasurementEngine.ProfileManager);
			using(XmlFormatter formatter = new XmlFormatter(XmlFormatter.CreateWriter(s)))
			{
				XmlWriter writer = formatter.Writer;
				// All five sections go under a single Root element. Their names are the keys Load
				// looks for, so renaming one here stops Load from finding it.
				writer.WriteStartElement("Root");

				formatter.Serialize("GeneralSettings", m_GeneralSettings);
				formatter.Serialize("DeviceSettings", m_DeviceSettings);
				formatter.Serialize("RealtimeSettings", m_RealtimeSettings);
				formatter.Serialize("NMEASettings", m_NMEASettings);
				formatter.Serialize("CoordinateSystemSettings", m_CoordinateSystemSettings);

				writer.WriteEndElement();
				// Flushed inside the using block, so buffered XML reaches the stream before the
				// formatter and the file are disposed.
				writer.Flush();
			}
		}
		}
		#endregion

		#region private functions
		private string FilePath{
			// Joins Path with the fixed file name GNSSSettings.xml.
			get{return SysUtil.PathCombine(new string[]{m_strPath, c_strFile});}
		}

		#endregion

		#region IGNSSSettings Members
    #region public properties
        /// <summary>
        /// Both antenna properties pass through to the GNSS record, so the LastUsedAntenna setter's
        /// effect on the active device applies here too.
        /// </summary>
        public GNSSAntennaUsage AntennaUsage
        {
            get
            { return m_DeviceSettings.GNSSSettings.AntennaUsage; }
            set
            { m_DeviceSettings.GNSSSettings.AntennaUsage = value; }
        }

        public GNSSAntennaCode LastUsedAntenna
        {
            get
            { return m_DeviceSettings.GNSSSettings.LastUsedAntenna; }
            set
            { m_DeviceSettings.GNSSSettings.LastUsedAntenna = value; }
        }

        /// <summary>
        /// Changing it after construction redirects the next Load or Save.
        /// </summary>
        public string Path
        {
            get { return m_strPath; }
            set { m_strPath = value; }
        }

        public string Filename
        {
            get { return c_strFile; }
        }

        public GNSSSettings.GeneralSettings General
        {
            get { return m_GeneralSettings; }
        }

        public GNSSSettings.DeviceSettings Devices
        {
            get { return m_DeviceSettings; }
        }

        public GNSSSettings.RealtimeSettings Realtime
        {
            get { return m_RealtimeSettings; }
        }

        /// <summary>
        /// Exposed only through its interface, unlike the other sections.
        /// </summary>
        public INMEASettings NMEA
        {
            get { return m_NMEASettings; }
        }

        public GNSSSettings.CoordinateSystemSettings CoordinateSystem
        {
            get { return m_CoordinateSystemSettings; }
        }
        #endregion

		#region Settings
        /// <summary>
        /// Writes one setting chosen by numeric ID. Some IDs push the value to the active device
        /// and save the file, others only change memory, and an unknown ID throws. Values go
        /// through Convert or direct casts, so a wrongly typed value throws before that case
        /// changes anything.
        /// </summary>
        public void Set(int nID, object objData)
        {
            switch (nID)
            {
                case 100000:
                    // Direct unboxing cast: objData must be a boxed ProductType.
                    GNSSMeasurementEngine.ApplicationType = (ProductType)objData;
                    break;
                case (int)PrivateGNSSSurveyEngineSettingIDs.EnableRawDataLogging:
                    {
                        // Convert.ToBoolean accepts bools, numbers and strings such as "True";
                        // null converts to false.
                        bool bValue = System.Convert.ToBoolean(objData);
                        // Throws when the device cannot log raw data, before logging is stopped or
                        // the file saved.
                        this.General.LogRawData = bValue;
                        // Turning logging off also stops a running logger; turning it on does not
                        // start one here.
                        if(bValue == false && GNSSMeasurementEngine.DataLogger.IsLogging())
                        {
                            GNSSMeasurementEngine.DataLogger.StopLogging();
                        }
                        this.Save();
                        break;
                    }
                case (int)PrivateGNSSSurveyEngineSettingIDs.PermitRawDataLogging:
                    {
                        General.PermitRawDataLogging = System.Convert.ToBoolean(objData);
                        break;
                    }
                case (int)PrivateGNSSSurveyEngineSettingIDs.GeoidFile:
                    {
                        // Null becomes an empty string; a value that is not a string throws on the
                        // cast.
                        string strGeoidModel = objData == null ? "" : (string)objData;
                        ICoordinateSystemSupport cs = GNSSMeasurementEngine.Device as ICoordinateSystemSupport;
                        if(cs == null)
						{
							// Thrown before the device or the stored settings change.
							throw new System.NotSupportedException();
						}
                        // The device is changed first, then the stored model, then the file is
                        // saved; if the device call throws, the stored model keeps its old value.
                        AppUtilities.SetGeoidModelOnDevice(cs, strGeoidModel);
                        this.CoordinateSystem.GeoidModel = strGeoidModel;
                        this.Save();
                        break;
                    }
                case (int)PrivateGNSSSurveyEngineSettingIDs.GeoidFileUsedByArcPad:
                    {
                        ICoordinateSystemSupport cs = GNSSMeasurementEngine.Device as ICoordinateSystemSupport;
                        // Clears the geoid model on the device's datum and assigns the spatial
                        // reference back to itself, so the device takes up the changed datum;
                        // skipped when the device lacks coordinate support or a spatial reference.
                        if (cs != null && cs.SpatialReference != null)
                        {
                            IDatum d = cs.SpatialReference.Datum;
                            if (d != null && d.Geoid != null)
                            {
                                d.Geoid.GeoidModel = null;
                                cs.SpatialReference = cs.SpatialReference; // set new instance
                            }
                        }

                        string strGeoidModel = objData == null ? "" : (string)objData;
						this.CoordinateSystem.GeoidModel = strGeoidModel ;
						// True exactly when a non-empty model was given; unlike GeoidFile, this case
						// does not save.
						this.CoordinateSystem.GeoidModelUsedByArcPad = strGeoidModel != null && strGeoidModel.Length != 0;

                        break;
                    }
                case (int)PrivateGNSSSurveyEngineSettingIDs.PermitCoordinateSystemModification:
                    {
                        bool bPermitChanging = System.Convert.ToBoolean(objData);
						this.CoordinateSystem.PermitChanging = bPermitChanging;
						// The usage flag is the inverse of the permit, so permitting changes
						// clears it.
						this.CoordinateSystem.GeoidModelUsedByArcPad = !bPermitChanging;
						break;
                    }
                case (int)RenvirioSettingsKey.SurveyEngineCutOffAngle:
                    {
                        double cutOffAngle;

                        try
                        {
                            cutOffAngle = Convert.ToDouble(objData);
                        }
                        catch
                        {
                            throw new Exception("invalid cut-off angle");
                        }

                        IGNSSDeviceConfiguration device = GNSSMeasurementEngine.Device as IGNSSDeviceConfiguration;
                        if (device == null)
                        {
                            throw new NotSupportedException();
                        }

                        // The device is set before the stored value, so a device error leaves both
                        // the stored angle and the file unchanged.
                        device.CutOffAngle = cutOffAngle;
                        // Written through the engine's Settings object rather than this one; then
                        // this instance is saved.
                        GNSSMeasurementEngine.Settings.General.CutOffAngle = cutOffAngle;
                        this.Save();
                        break;
                    }
                case (int)GNSSSurveyEngineSettingIDs.AutoConnectRealtimeSource:
                    {
                        bool autoConnect;
                        try
                        {
                            autoConnect = Convert.ToBoolean(objData);
                        }
                        catch
                        {
                            throw new Exception("invalid auto connect property");
                        }

                        GNSSMeasurementEngine.Settings.Realtime.AutoConnect = autoConnect;
                        this.Save();
                        break;
                    }
			case (int)PrivateGNSSSurveyEngineSettingIDs.SurveyDeviceDriverID:
				// Direct unboxing cast: objData must be a boxed Guid, not its text. The property
				// setter also resets the active device.
				this.Devices.GNSSSettings.LastUsedDriverID = (System.Guid)objData;
				break;
			default:
                    throw new Exception("Setting not supported");
            }
        }

        /// <summary>
        /// Reads one setting using the same IDs as Set. objData is null before the switch, and an
        /// unknown ID throws.
        /// </summary>
        public void Get(int nID, out object objData)
        {
            objData = null;

            switch (nID)
            {
                case 100000:
                    objData = GNSSMeasurementEngine.ApplicationType;
                    break;
				case (int)PrivateGNSSSurveyEngineSettingIDs.SurveyDeviceDriverID:
					// Returns text, not a Guid: the braced form in upper case, such as
					// {XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}. Set for this ID needs a boxed Guid,
					// so this value cannot be passed straight back.
					objData = this.Devices.GNSSSettings.LastUsedDriverID.ToString("B").ToUpper();
					break;
				case (int)PrivateGNSSSurveyEngineSettingIDs.EnableRawDataLogging:
                    objData = General.LogRawData;
                    break;
                case (int)PrivateGNSSSurveyEngineSettingIDs.PermitRawDataLogging:
                    objData = General.PermitRawDataLogging;
                    break;
                case (int)PrivateGNSSSurveyEngineSettingIDs.GeoidFile:
                // Both geoid IDs read the same stored model, through the engine's Settings object.
                case (int)PrivateGNSSSurveyEngineSettingIDs.GeoidFileUsedByArcPad:
                    objData = GNSSMeasurementEngine.Settings.CoordinateSystem.GeoidModel;
                    break;
                case (int)PrivateGNSSSurveyEngineSettingIDs.PermitCoordinateSystemModification:
                    objData = CoordinateSystem.PermitChanging;
                    break;
                case (int)RenvirioSettingsKey.SurveyEngineCutOffAngle:
                    objData = GNSSMeasurementEngine.Settings.General.CutOffAngle;
                    break;
                case (int)GNSSSurveyEngineSettingIDs.AutoConnectRealtimeSource:
                    objData = GNSSMeasurementEngine.Settings.Realtime.AutoConnect;
                    break;
                default:
                    throw new Exception("Setting not supported");
            }
        }
		#endregion		
		#endregion
	}
	#endregion

}
