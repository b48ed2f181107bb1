/*
 * Drives a cable locator over a Bluetooth serial port, collecting its byte stream into 21-byte
 * frames and decoding each frame into eight readings. The constructor builds a device model whose
 * capability list defines those readings, and the decoder later looks each definition up by name
 * in that list, so the names in both places must match. Port must be assigned before Connect,
 * which opens a new BluetoothPort at the same address and wires its data, connect and disconnect
 * callbacks. Every received byte passes through ProcessReading, and each complete frame replaces
 * the current-values set and raises OnValuesChanged. GetValue and GetValues then read that set
 * until the next frame or ClearValues.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Ports;
using log4net;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    /// <summary>
    /// Merytronic MRT-700 Cable Locator with Bluetooth interface
    /// </summary>
    [Serializable]
    public class MerytronicMRT700CableLocatorDevice : System.Runtime.Serialization.ISerializable, IMeasuringDevice, IMeasuringDeviceEvents
    {
        #region CLASS_FIELDS

        /// <summary>
        /// Logger named after the declaring type, found through reflection so the line needs no
        /// edit if copied; errors from port callbacks and event handlers end up here instead of
        /// propagating.
        /// </summary>
        static private log4net.ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Used as the default device name and always as the analytics device key, even when a
        /// custom name is given.
        /// </summary>
        private const string DEFAULT_NAME = "Merytronic MRT-700 Cable Locator";

        #endregion

        #region CLASS_PROPERTIES

        public string Accuracy { get; private set; }

        #endregion

        #region CLASS_FIELDS

        /// <summary>
        /// Set only by the port's connect and disconnect callbacks and by Disconnect; IsConnected
        /// reports it without querying the port.
        /// </summary>
        private bool m_bConnected = false;
        /// <summary>
        /// Must hold a port before Connect is called, because Connect reads its Address to build
        /// the new port; it is filled through the Port property.
        /// </summary>
        private BluetoothPort m_btPort;
        private string m_strName = DEFAULT_NAME;

        /// <summary>
        /// Collects raw bytes, one char per byte, until a full 21-byte frame is present;
        /// ProcessReading resets it after every frame, whether decoding succeeded or failed.
        /// </summary>
        private List<char> m_InputBuffer = new List<char>();
        /// <summary>
        /// Null until the first frame is decoded and again after ClearValues; otherwise holds one
        /// reading per definition name from the latest frame.
        /// </summary>
        private Dictionary<string, IReading> m_CurrentValues = null;
        private IMeasuringDeviceModel m_Model;

        #endregion

        #region EVENTS

        public event MeasuringDeviceEvents.OnConnectedHandler OnConnected = null;
        public event MeasuringDeviceEvents.OnDisconnectedHandler OnDisconnected = null;
        public event MeasuringDeviceEvents.OnValueChangedHandler OnValueChanged = null;
        public event MeasuringDeviceEvents.OnValuesChangedHandler OnValuesChanged = null;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Builds the capability list and device model up front, so Model and the name lookups in
        /// ProcessReading work before any connection.
        /// </summary>
        public MerytronicMRT700CableLocatorDevice(string name = DEFAULT_NAME)
        {
            // Both branches of the condition store the given name, so m_strName always equals the
            // argument.
            m_strName = name == DEFAULT_NAME ? DEFAULT_NAME : name;

            // OneShot triggering with a NaN streaming interval describes a device with no fixed
            // streaming rate; readings arrive whenever the locator sends a frame.
            var deviceCapabilities = new MeasuringDeviceCapabilities()
            {
                StreamingInterval = double.NaN,
                TriggeringCapability = MeasurementTriggeringCapability.OneShot,
                SupportedValues = new List<IReadingDefinition>()
                {                          
                    new MeasurementReadingDefinition()
                    {
                        // Depth is the only definition with a real type and unit (length in
                        // meters) and the only one marked for use as attribute and measurement;
                        // the other seven use None for both, so their values pass through
                        // ConvertValue unchanged in unit.
                        Name = "Depth",
                        AliasName = "Depth",
                        MeasurementType = MeasurementType.Length,
                        MeasurementUnit = MeasurementUnit.Meters,
                        UsedAsAttribute = true,
                        UsedAsMeasurement = true
                    },
                    new MeasurementReadingDefinition()
                    {
                        Name = "Signal",
                        AliasName = "Signal",
                        MeasurementType = MeasurementType.None,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition()
                    {
                        Name = "Gain",
                        AliasName = "Gain",
                        MeasurementType = MeasurementType.None,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition()
                    {
                        Name = "Frequency",
                        AliasName = "Frequency",
                        MeasurementType = MeasurementType.None,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition()
                    {
                        Name = "Current",
                        AliasName = "Current",
                        MeasurementType = MeasurementType.None,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition()
                    {
                        Name = "Mode",
                        AliasName = "Mode",
                        MeasurementType = MeasurementType.None,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition()
                    {
                        Name = "Type",
                        AliasName = "Type",
                        MeasurementType = MeasurementType.None,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition()
                    {
                        Name = "Polarity",
                        AliasName = "Polarity",
                        MeasurementType = MeasurementType.None,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    }
                }
            };

            // The model carries the capability list that ProcessReading searches with Single, so
            // each name must occur exactly once there or decoding throws and the frame is dropped.
            m_Model = new CableLocatorDeviceModel()
            {
                Name = m_strName,
                Description = "Merytronic MRT-700",
                Manufacturer = "Merytronic",
                Capabilities = deviceCapabilities
            };
        }

        #endregion

        #region SERIALIZATION

        /// <summary>
        /// Stores only the name, port and model; current readings and connection state are not
        /// serialized, so a restored device starts disconnected with no values.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", m_strName);
            info.AddValue("Port", m_btPort);
            info.AddValue("Model", m_Model);
        }

        #endregion

        #region CONNECTIVITY

        /// <summary>
        /// Any failure while creating or opening the port is logged and rethrown, so callers see
        /// the exception; a failure to open leaves m_bConnected unchanged.
        /// </summary>
        public void Connect()
        {
            try
            {
                // Replaces the assigned port with a new secure BluetoothPort at the same address;
                // the old object is used only for its Address, so Port must be set before this
                // call.
                m_btPort = new BluetoothPort(m_btPort.Address, "-1", BluetoothConnectionType.Secure);

                // Each DataReceived event reads exactly one byte and hands it to ProcessReading,
                // so frame assembly depends on one call per received byte.
                m_btPort.DataReceived += (sender, e) => 
                {
                    try
                    {
                        // An exception here or in ProcessReading is logged and swallowed, so one
                        // bad byte does not stop later events.
                        int i = m_btPort.ReadByte();
                        ProcessReading(i);
                    }
                    catch (System.Exception ee)
                    {
                        log.Error(ee);
                    }                    
                };

                // The connected flag is set only when the port reports the connection, not when
                // Open returns.
                m_btPort.OnConnected += (name, address) => 
                {
                    m_bConnected = true;
                    InvokeOnConnected();
                };

                m_btPort.OnDisconnected += (name, address) => 
                {
                    // The port reports the address as a string, converted here to the numeric form
                    // of Address; only a disconnect of this device's own address clears the flag
                    // and raises OnDisconnected.
                    if ((m_btPort.Address == SysUtil.ConvertBluetoothAddressToLong(address)))
                    {
                        m_bConnected = false;
                        InvokeOnDisconnected();
                    }
                };

                // Opening is the last step so that all three callbacks are attached before any
                // data or connect event can arrive.
                m_btPort.Open();                    
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
                throw;
            }
        }

        /// <summary>
        /// Raises OnConnected and records an analytics event; exceptions from either are logged so
        /// they do not escape into the port's connect callback.
        /// </summary>
        private void InvokeOnConnected()
        {
            try
            {
                if (OnConnected != null)
                {
                    OnConnected();
                }

                // analytics: cable locator added
                ALRINOR.Renvirio.Framework.AnalyticsDataModel.TrackEvent(
                    AnalyticsDataModel.CableLocatorAddedEvent,
                    new Dictionary<string, string>()
                    {
                        { AnalyticsDataModel.CableLocatorDeviceKey, MerytronicMRT700CableLocatorDevice.DEFAULT_NAME }
                    }
                );
            }
            catch (System.Exception exception)
            {
                log.Error(exception);
            }
        }

        /// <summary>
        /// Used both by the port's disconnect callback and by Disconnect; a throwing subscriber is
        /// logged rather than propagated.
        /// </summary>
        private void InvokeOnDisconnected()
        {
            try
            {
                if (OnDisconnected != null)
                {
                    OnDisconnected();
                }
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }
        }

        /// <summary>
        /// Guards OnValueChanged the same way as the other raisers, forwarding the old and new
        /// definitions to subscribers.
        /// </summary>
        private void InvokeOnValueChanged(IReadingDefinition oldValue, IReadingDefinition newValue)
        {
            try
            {
                if (OnValueChanged != null)
                {
                    OnValueChanged(oldValue, newValue);
                }
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }
        }

        /// <summary>
        /// Called once per decoded frame, after every reading has been added, so subscribers see
        /// all eight values.
        /// </summary>
        private void InvokeOnValuesChanged()
        {
            try
            {
                if (OnValuesChanged != null)
                {
                    OnValuesChanged();
                }
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }
        }

        /// <summary>
        /// Appends one byte and decodes when exactly 21 bytes are buffered; frame boundaries are
        /// counted from the first byte received, with no header check, and bytes 0, 1, 19 and 20
        /// are not decoded.
        /// </summary>
        private void ProcessReading(int chr)
        {
            m_InputBuffer.Add((char)chr);
            // The buffer is replaced after each frame, so the count goes back to zero and the next
            // 21 bytes form the next frame.
            if (m_InputBuffer.Count == 21)
            {
                try
                {
                    // Bytes 2 to 5 hold a 4-byte float; they are turned back into a byte array
                    // one char per byte and read by BitConverter in the machine's byte order.
                    string sSignal = new string(new[] { m_InputBuffer[2], m_InputBuffer[3], m_InputBuffer[4], m_InputBuffer[5] });
                    float fSignal = BitConverter.ToSingle(sSignal.Select(c => (byte)c).ToArray(), 0);

                    string sGain = new string(new[] { m_InputBuffer[6], m_InputBuffer[7], m_InputBuffer[8], m_InputBuffer[9] });
                    float fGain = BitConverter.ToSingle(sGain.Select(c => (byte)c).ToArray(), 0);

                    // Bytes 10 and 11 form a 16-bit integer; with the little-endian order of
                    // Android devices, bytes 0x10 then 0x27 give 0x2710, which is 10000.
                    string sFrequency = new string(new[] { m_InputBuffer[10], m_InputBuffer[11] });
                    short iFrequency = BitConverter.ToInt16(sFrequency.Select(c => (byte)c).ToArray(), 0);

                    // Depth arrives as a 16-bit count in bytes 12 and 13; the same byte order
                    // applies as for frequency.
                    string sDepth = new string(new[] { m_InputBuffer[12], m_InputBuffer[13] });
                    short iDepth = BitConverter.ToInt16(sDepth.Select(c => (byte)c).ToArray(), 0);

                    string sCurrent = new string(new[] { m_InputBuffer[14], m_InputBuffer[15] });
                    short iCurrent = BitConverter.ToInt16(sCurrent.Select(c => (byte)c).ToArray(), 0);

                    // Mode, type and polarity are single bytes shown as uppercase hex without
                    // padding, so 0x0A becomes "A" and 0x05 becomes "5".
                    string sMode = ((int)m_InputBuffer[16]).ToString("X");
                    string sType = ((int)m_InputBuffer[17]).ToString("X");
                    string sPolarity = ((int)m_InputBuffer[18]).ToString("X");

                    IReading value = null;
                    // Each complete frame builds a new dictionary instead of updating the old one,
                    // so readings from an earlier frame are never mixed with those of this frame.
                    var currentValues = new Dictionary<string, IReading>();

                    // 'Signal' value

                    IReadingDefinition readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Signal"); 
                    // Signal, gain, frequency and current are converted from None to None, since
                    // their definitions have no unit.
                    var convertedValue = Devices.Utilities.ConvertValue(fSignal, MeasurementUnit.None, readingDefinition.MeasurementUnit);

                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = convertedValue
                    };

                    currentValues.Add(value.Definition.Name, value);

                    // 'Gain' value

                    readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Gain");
                    convertedValue = Devices.Utilities.ConvertValue(fGain, MeasurementUnit.None, readingDefinition.MeasurementUnit);

                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = convertedValue
                    };

                    currentValues.Add(value.Definition.Name, value);

                    // 'Frequency' value

                    readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Frequency");
                    convertedValue = Devices.Utilities.ConvertValue(iFrequency, MeasurementUnit.None, readingDefinition.MeasurementUnit);

                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = convertedValue
                    };

                    currentValues.Add(value.Definition.Name, value);

                    // 'Depth' value

                    readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Depth");
                    // Depth alone is treated as centimeters at the source and converted to the
                    // Depth definition's meters, so a raw 150 is passed on as 150 cm.
                    convertedValue = Devices.Utilities.ConvertValue(iDepth, MeasurementUnit.Centimeters, readingDefinition.MeasurementUnit);

                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = convertedValue
                    };

                    currentValues.Add(value.Definition.Name, value);

                    // 'Current' value

                    readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Current");
                    convertedValue = Devices.Utilities.ConvertValue(iCurrent, MeasurementUnit.None, readingDefinition.MeasurementUnit);

                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = convertedValue
                    };

                    currentValues.Add(value.Definition.Name, value);

                    // 'Mode' value

                    readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Mode");

                    // Mode, type and polarity skip conversion and store the hex strings directly
                    // as reading values.
                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = sMode
                    };

                    currentValues.Add(value.Definition.Name, value);

                    // 'Type' value

                    readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Type");

                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = sType
                    };

                    currentValues.Add(value.Definition.Name, value);

                    // 'Polarity' value

                    readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Polarity");

                    value = new MeasurementReading()
                    {
                        Definition = readingDefinition,
                        TimeStamp = System.DateTime.UtcNow,
                        Value = sPolarity
                    };

                    currentValues.Add(value.Definition.Name, value);
                     
                    // Raised only after all eight readings are in place; if any step above throws,
                    // the event is skipped and the error is logged.
                    m_CurrentValues = currentValues;
                    InvokeOnValuesChanged();
                }
                catch (System.Exception ee)
                {
                    log.Error(ee);
                }
                finally
                {
                    // Runs even when decoding fails, so a bad frame is discarded and collection
                    // restarts for the next 21 bytes.
                    m_InputBuffer = new List<char>();
                }
            }
        }

        /// <summary>
        /// Closes the port, clears the flag and raises OnDisconnected directly; any exception is
        /// logged and rethrown.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                m_btPort.Close();
                m_bConnected = false;
                InvokeOnDisconnected();
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
                throw;
            }
        }

        /// <summary>
        /// Returns the cached flag, which follows the port's connect and disconnect callbacks and
        /// Disconnect.
        /// </summary>
        public bool IsConnected()
        {
            return m_bConnected;
        }

        #endregion

        #region MEASURING

        /// <summary>
        /// Drops the latest readings; GetValue and GetValues return null until the next complete
        /// frame arrives.
        /// </summary>
        public void ClearValues()
        {
            m_CurrentValues = null;
        }

        /// <summary>
        /// Looks up one reading by definition name in the latest frame.
        /// </summary>
        public IReading GetValue(string Name)
        {
            try
            {
                // A name not in the dictionary throws KeyNotFoundException, which is caught below,
                // so unknown names yield null just like an empty state.
                return m_CurrentValues == null ? null : m_CurrentValues[Name];
            }
            catch (System.Exception ee)
            {
                log.Error(null, ee);
                return null;
            }
        }

        /// <summary>
        /// Returns null when no frame has been decoded since construction or ClearValues; otherwise
        /// a list with each reading of the latest frame.
        /// </summary>
        public IEnumerable<IReading> GetValues()
        {
            IEnumerable<IReading> values = null;

            try
            {
                if (m_CurrentValues == null)
                {
                    return null;
                }

                // ToList copies the readings into a new list, so a later frame replacing the
                // dictionary does not change what the caller already holds.
                values = m_CurrentValues.Keys.Select(GetValue).Where(v => v != null).ToList();
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }

            return values;
        }

        #endregion

        #region PROPERTIES

        public string Name
        {
            get => m_strName;
            set => m_strName = value;
        }

        /// <summary>
        /// The setter casts to BluetoothPort, so assigning any other IVirtualPort throws
        /// InvalidCastException.
        /// </summary>
        public IVirtualPort Port
        {
            get => m_btPort;
            set => m_btPort = (BluetoothPort)value;
        }

        /// <summary>
        /// The model is built once in the constructor; its Name is copied then and does not follow
        /// later changes to the Name property.
        /// </summary>
        public IMeasuringDeviceModel Model => m_Model;

        /// <summary>
        /// Driver and measuring system both come from the shared driver instance, so every device
        /// of this type reports the same ones.
        /// </summary>
        public IMeasuringDeviceDriver Driver => MerytronicMRT700CableLocatorDeviceDriver.Instance;

        public IMeasuringSystem MeasuringSystem => MerytronicMRT700CableLocatorDeviceDriver.Instance.MeasuringSystem;

        #endregion
    }
}
