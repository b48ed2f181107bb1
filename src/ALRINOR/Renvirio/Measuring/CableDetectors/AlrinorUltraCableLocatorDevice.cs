/*
 * Turns a byte stream from a Bluetooth serial port into named cable locator readings. Connect
 * opens the port and subscribes handlers, and each DataReceived event passes one byte to
 * ProcessReading. ProcessReading buffers characters until a newline, checks any line containing
 * UGLDP against its XOR checksum, and rebuilds the shared value dictionary from the comma fields.
 * Callers read that dictionary through GetValue and GetValues once OnValuesChanged fires, and
 * ClearValues empties it. Name, port and model round-trip through GetObjectData and the
 * serialization constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    /// <summary>
    /// Uses a custom ISerializable pair: GetObjectData writes the Name, Port and Model keys that
    /// the protected constructor reads back, so adding a persisted field means changing both.
    /// </summary>
    [Serializable]
    public class AlrinorUltraCableLocatorDevice : ISerializable, IMeasuringDevice, IMeasuringDeviceEvents
    {
        /// <summary>
        /// Serves as the fallback name and as the analytics device value in InvokeOnConnected,
        /// whatever the instance's Name is.
        /// </summary>
        const string DEFAULT_NAME = "Alrinor Ultra Cable Locator";

        #region Constructor/Destructor
        
        /// <summary>
        /// Builds the fixed capability list that the parser looks up by Name. Every name matched
        /// with Single in ProcessReading must appear here exactly once, or that lookup throws.
        /// </summary>
        public AlrinorUltraCableLocatorDevice(string name = DEFAULT_NAME)
        {
            // Keeps whatever name is passed, null included; only the deserializing constructor
            // replaces an empty name with the default.
            m_strName = name != DEFAULT_NAME ? name : DEFAULT_NAME;

            // The NaN streaming interval and MeasureOnly triggering mean readings arrive whenever
            // the device sends a sentence, not on a schedule.
            var capabilities = new MeasuringDeviceCapabilities
            {
                StreamingInterval = double.NaN,
                TriggeringCapability = MeasurementTriggeringCapability.MeasureOnly,
                SupportedValues = new List<IReadingDefinition>
                {
                    new MeasurementReadingDefinition
                    {
                        // Depth is the only definition used as both attribute and measurement, and
                        // its metre unit is the target of the millimetre conversion in
                        // ProcessReading.
                        Name = "Depth",
                        AliasName = "Depth",
                        MeasurementType = MeasurementType.Depth,
                        MeasurementUnit = MeasurementUnit.Meter,
                        UsedAsAttribute = true,
                        UsedAsMeasurement = true
                    },
                    new MeasurementReadingDefinition
                    {
                        Name = "Current",
                        AliasName = "Current",
                        MeasurementType = MeasurementType.Generic,
                        MeasurementUnit = MeasurementUnit.Unknown,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition
                    {
                        Name = "Frequency",
                        AliasName = "Frequency",
                        MeasurementType = MeasurementType.Generic,
                        MeasurementUnit = MeasurementUnit.Unknown,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition
                    {
                        Name = "Gain",
                        AliasName = "Gain",
                        MeasurementType = MeasurementType.Generic,
                        MeasurementUnit = MeasurementUnit.Unknown,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition
                    {
                        Name = "SignalStrength",
                        AliasName = "Signal",
                        MeasurementType = MeasurementType.Generic,
                        MeasurementUnit = MeasurementUnit.Unknown,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition
                    {
                        Name = "Mode",
                        AliasName = "Mode",
                        MeasurementType = MeasurementType.Generic,
                        MeasurementUnit = MeasurementUnit.Unknown,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition
                    {
                        Name = "AntennaMode",
                        AliasName = "AntMode",
                        MeasurementType = MeasurementType.Generic,
                        MeasurementUnit = MeasurementUnit.Unknown,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    },
                    new MeasurementReadingDefinition
                    {
                        Name = "CurrentDirection",
                        AliasName = "Direction",
                        MeasurementType = MeasurementType.Generic,
                        MeasurementUnit = MeasurementUnit.Unknown,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    }
                }
            };

            // The model owns the capabilities, and ProcessReading reaches them through the Model
            // property, so a null model stops every sentence at its first lookup.
            m_Model = new CableLocatorDeviceModel
            {
                Name = m_strName,
                Description = "Alrinor Ultra",
                Manufacturer = "Alrinor Geosystems",
                Capabilities = capabilities
            };
        }

        /// <summary>
        /// Walks the stored entries rather than asking for fixed keys, so any key absent from the
        /// stream leaves its field at the initializer value: default name, null port, null model.
        /// </summary>
        protected AlrinorUltraCableLocatorDevice(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry currentEntry = enumerator.Current;

                switch (currentEntry.Name)
                {
                    case "Name":
                    {
                        m_strName = info.GetString("Name");

                        // A stored name that is null or empty falls back to the default.
                        if (string.IsNullOrEmpty(m_strName))
                        {
                            m_strName = DEFAULT_NAME;
                        }
                    }
                    break;

                    case "Port":
                    {
                        // The as cast yields null when the stored value is not a BluetoothPort,
                        // instead of throwing.
                        m_btPort = currentEntry.Value as BluetoothPort;
                    }
                    break;

                    case "Model":
                    {
                        // A stored value that does not implement IMeasuringDeviceModel likewise
                        // becomes null.
                        m_Model = currentEntry.Value as IMeasuringDeviceModel;
                    }
                    break;
                }
            }
        }

        #endregion Constructor/Destructor

        #region Member Functions

        /// <summary>
        /// Subscriber exceptions are logged and swallowed so a failing handler cannot break the
        /// port callback. Because the analytics call sits in the same try, a throwing subscriber
        /// also skips the tracking event.
        /// </summary>
        private void InvokeOnConnected()
        {
            try
            {
                if (OnConnected != null)
                {
                    OnConnected();
                }

                var str = AnalyticsDataModel.CableLocatorAddedEvent;
                var data = new Dictionary<string, string>
                {
                    { AnalyticsDataModel.CableLocatorDeviceKey, DEFAULT_NAME }
                };
                AnalyticsDataModel.TrackEvent(str, data);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Uses the same log-and-swallow pattern as InvokeOnConnected, without analytics.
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
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        private void InvokeOnValueChanged(IReadingDefinition oldValue, IReadingDefinition newValue)
        {
            try
            {
                if (OnValueChanged != null)
                {
                    OnValueChanged(oldValue, newValue);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Called once per accepted sentence, after the dictionary has been fully rebuilt.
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
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Receives one byte at a time from the DataReceived handler. The cast to char treats each
        /// byte as one character, so sentences are read as single-byte text.
        /// </summary>
        private void ProcessReading(int chr)
        {
            m_InputBuffer.Add((char)chr);

            // Only a newline ends a sentence; a carriage return alone keeps buffering.
            if (m_InputBuffer.Last() == '\n')
            {
                try
                {
                    // Removes every CR and LF, including any inside the buffer, before parsing.
                    var result = new string(m_InputBuffer.ToArray()).Replace("\r", "").Replace("\n", "");

                    log.Debug(string.Format("{0} (T: {1})", result, Thread.CurrentThread.ManagedThreadId));

                    // Lines without UGLDP are logged and dropped, and the finally block still
                    // clears the buffer.
                    if (result.Contains("UGLDP"))
                    {
                        // Splits at '*' into body and checksum. For example, "$AB*03" gives
                        // ["$AB", "03"]. Because of RemoveEmptyEntries, a line ending in '*'
                        // yields one part, so str[1] throws and the catch logs it.
                        string[] str = result.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
                        log.Debug(string.Format("Parts: {0}, {1}, {2}", str.Length, str.FirstOrDefault(), str.LastOrDefault()));

                        // Drops the first character, the '$', so the checksum covers only the text
                        // between '$' and '*'.
                        var data = str[0].Substring(1);
                        // Calculate a hexadecimal XOR value of all characters
                        // in the data field between $ and *
                        var hash = Xor(data);
                        // Compares case-sensitively against the two uppercase hex digits from Xor,
                        // so a checksum sent as "0a" fails against "0A". The throw comes before
                        // m_CurrentValues is replaced, so the previous readings stay available.
                        if (hash != str[1])
                        {
                            throw new FormatException("Checksum error: [" + hash + "] != [" + str[1] + "]");
                        }

                        // Field 0 is the sentence tag and is skipped by the default branch, as are
                        // fields past index 8. A short sentence simply yields fewer readings.
                        var strData = data.Split(',');

                        // Each sentence gets a fresh dictionary, so a value missing from this
                        // sentence is not carried over from the last one.
                        var currentValues = new Dictionary<string, IReading>();

                        for (var i = 0; i < strData.Length; i++)
                        {
                            IReading r;

                            switch (i)
                            {
                                case 1:
                                {
                                    var value = 0.0D;

                                    // A new NumberFormatInfo is culture-invariant and uses '.' as
                                    // the decimal point whatever the device culture, so "0.75"
                                    // parses as 0.75. Empty or non-numeric text becomes NaN
                                    // instead of an error.
                                    if (!double.TryParse(strData[i], NumberStyles.Number, new NumberFormatInfo(), out value))
                                    {
                                        value = double.NaN;
                                    }

                                    // Single throws unless the model holds exactly one Depth
                                    // definition, and that throw aborts the rest of this sentence
                                    // through the catch.
                                    var definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Depth");

                                    // The raw field is taken as millimetres and converted to the
                                    // unit of the Depth definition.
                                    value = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(value, MeasurementUnit.Millimeter, definition.MeasurementUnit);

                                    r = new MeasurementReading
                                    {
                                        Definition = definition,
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                }
                                break;

                                case 2:
                                {
                                    var value = 0.0D;
                                    // Current, frequency, gain and signal strength follow the same
                                    // parse-or-NaN rule, with no unit conversion.
                                    if (!double.TryParse(strData[i], NumberStyles.Number, new NumberFormatInfo(), out value))
                                    {
                                        value = double.NaN;
                                    }

                                    r = new MeasurementReading
                                    {
                                        Definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Current"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                }
                                break;

                                case 3:
                                {
                                    var value = 0.0D;
                                    if (!double.TryParse(strData[i], NumberStyles.Number, new NumberFormatInfo(), out value))
                                    {
                                        value = double.NaN;
                                    }

                                    r = new MeasurementReading
                                    {
                                        Definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Frequency"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                }
                                break;

                                case 4:
                                {
                                    var value = 0.0D;
                                    if (!double.TryParse(strData[i], NumberStyles.Number, new NumberFormatInfo(), out value))
                                    {
                                        value = double.NaN;
                                    }

                                    r = new MeasurementReading
                                    {
                                        Definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Gain"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                }
                                break;

                                case 5:
                                {
                                    var value = 0.0D;
                                    if (!double.TryParse(strData[i], NumberStyles.Number, new NumberFormatInfo(), out value))
                                    {
                                        value = double.NaN;
                                    }

                                    r = new MeasurementReading
                                    {
                                        Definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "SignalStrength"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                }
                                break;

                                case 6:
                                {
                                    // Mode, antenna mode and direction keep the raw field text, so
                                    // an empty field gives an empty string, not NaN.
                                    r = new MeasurementReading
                                    {
                                        Definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Mode"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = strData[i]
                                    };
                                }
                                break;

                                case 7:
                                {
                                    r = new MeasurementReading
                                    {
                                        Definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "AntennaMode"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = strData[i]
                                    };
                                }
                                break;

                                case 8:
                                {
                                    r = new MeasurementReading
                                    {
                                        Definition = Model.Capabilities.SupportedValues.Single(v => v.Name == "CurrentDirection"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = strData[i]
                                    };
                                }
                                break;

                                default:
                                {
                                    // continue skips the Add below, because r is never assigned
                                    // for these indexes.
                                    continue;
                                }
                            }

                            // Keyed by definition Name, not AliasName. Each index maps to a
                            // different name, so Add never meets a duplicate key within one
                            // sentence.
                            currentValues.Add(r.Definition.Name, r);
                        }

                        // Published and raised only after every field is stored. A throw partway
                        // through keeps the previous readings and raises no event.
                        m_CurrentValues = currentValues;
                        InvokeOnValuesChanged();
                    }
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
                finally
                {
                    // Runs on success, rejection and error alike, so one bad line never spills
                    // into the next.
                    m_InputBuffer = new List<Char>();
                }
            }
        }

        /// <summary>
        /// Folds all characters with XOR, starting from the first, and formats the result as two
        /// uppercase hex digits. For "AB", 0x41 ^ 0x42 = 0x03, which gives "03". Empty input makes
        /// First throw, and ProcessReading logs that.
        /// </summary>
        private string Xor(string input)
        {
            // Calculate a hexadecimal XOR value of all characters in the data field
            return input.Skip(1).Aggregate((int)input.First(), (l, r) => l ^ r).ToString("X2");
        }

        #endregion Member Functions

        #region ISerializable

        /// <summary>
        /// Must stay in step with the keys read by the deserializing constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", m_strName);
            info.AddValue("Port", m_btPort);
            info.AddValue("Model", m_Model);
        }

        #endregion ISerializable

        #region IMeasuringDevice

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// The setter casts, so a port that is not a BluetoothPort throws InvalidCastException,
        /// while null is accepted.
        /// </summary>
        public IVirtualPort Port
        {
            get
            {
                return m_btPort;
            }
            set
            {
                m_btPort = (BluetoothPort)value;
            }
        }

        public IMeasuringDeviceModel Model
        {
            get { return m_Model; }
        }

        /// <summary>
        /// Both this property and MeasuringSystem return the shared driver singleton, so every
        /// instance reports the same driver and measuring system.
        /// </summary>
        public IMeasuringDeviceDriver Driver
        {
            get { return AlrinorUltraCableLocatorDeviceDriver.Instance; }
        }

        public IMeasuringSystem MeasuringSystem
        {
            get { return AlrinorUltraCableLocatorDeviceDriver.Instance.MeasuringSystem; }
        }

        public string Accuracy { get; private set; }

        /// <summary>
        /// Replaces the port with an SPP port at the same address when it uses another connection
        /// type, opens it, then subscribes handlers. The connected flag is not set here; it waits
        /// for the port's OnConnected event. Failures are logged and rethrown to the caller.
        /// </summary>
        public void Connect()
        {
            try
            {
                if (m_btPort == null || m_btPort.ConnectionType != BluetoothConnectionType.SPP)
                {
                    m_btPort = new BluetoothPort(m_btPort.Address, "-1", BluetoothConnectionType.SPP);
                }

                m_btPort.Open();

                // Handlers are attached once per port instance, so reconnecting does not add more.
                if (m_subscribedPort == m_btPort)
                {
                    return;
                }

                m_subscribedPort = m_btPort;

                // Reads one byte per event and passes it to the parser. Read and parse errors are
                // logged so the event source keeps running.
                m_btPort.DataReceived += (sender, e) =>
                {
                    try
                    {
                        var b = m_btPort.ReadByte();

                        ProcessReading(b);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };

                m_btPort.OnConnected += (strName, strAddress) =>
                {
                    m_bConnected = true;

                    InvokeOnConnected();
                };

                // Compares the event's address, converted to a long, with this port's address, so
                // disconnects reported for other devices are ignored.
                m_btPort.OnDisconnected += (strName, strAddress) =>
                {
                    if (m_btPort.Address == SysUtil.ConvertBluetoothAddressToLong(strAddress))
                    {
                        m_bConnected = false;

                        InvokeOnDisconnected();
                    }
                };
            }
            catch (Exception e)
            {
                log.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Clears the flag and raises OnDisconnected directly instead of waiting for the port
        /// event. Any error is logged and rethrown.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                m_btPort.Close();

                m_bConnected = false;

                InvokeOnDisconnected();
            }
            catch (Exception e)
            {
                log.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Reflects only the flag kept by the port events and by Disconnect, not a live check of
        /// the link.
        /// </summary>
        public bool IsConnected()
        {
            return m_bConnected;
        }

        /// <summary>
        /// Afterwards GetValue and GetValues return null until the next valid sentence arrives.
        /// </summary>
        public void ClearValues()
        {
            m_CurrentValues = null;
        }

        /// <summary>
        /// Lookups use definition Names such as "SignalStrength", not aliases. A name missing from
        /// the current sentence raises KeyNotFoundException, which is logged and turned into null.
        /// </summary>
        public IReading GetValue(string Name)
        {
            try
            {
                if (m_CurrentValues == null)
                {
                    return null;
                }

                return m_CurrentValues[Name];
            }
            catch (Exception e)
            {
                log.Error(null, e);

                return null;
            }
        }

        /// <summary>
        /// Returns a list copy built through GetValue, so later sentences do not change it. It
        /// returns null when no values exist or when listing fails.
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

                values = m_CurrentValues.Keys.Select(GetValue).Where(v => v != null).ToList();
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return values;
        }

        #endregion

        #region Events

        public event MeasuringDeviceEvents.OnConnectedHandler OnConnected;

        public event MeasuringDeviceEvents.OnDisconnectedHandler OnDisconnected;

        public event MeasuringDeviceEvents.OnValueChangedHandler OnValueChanged;

        /// <summary>
        /// Raised synchronously from the DataReceived handler, so subscribers run on the port's
        /// callback thread and hold up the next byte until they return.
        /// </summary>
        public event MeasuringDeviceEvents.OnValuesChangedHandler OnValuesChanged;

        #endregion

        #region Data Members
        
        /// <summary>
        /// Set by the port's connect event, and cleared by its matching disconnect event and by
        /// Disconnect.
        /// </summary>
        private bool m_bConnected;
        
        /// <summary>
        /// Holds the characters of the sentence being received and is replaced with a new list
        /// after every newline.
        /// </summary>
        private List<Char> m_InputBuffer = new List<Char>();

        private BluetoothPort m_btPort = null;

        /// <summary>
        /// The port that already carries this instance's handlers.
        /// </summary>
        private BluetoothPort m_subscribedPort = null;

        /// <summary>
        /// Keyed by reading definition Name; null before the first accepted sentence and after
        /// ClearValues.
        /// </summary>
        private Dictionary<string, IReading> m_CurrentValues;

        private IMeasuringDeviceModel m_Model = null;

        private string m_strName = DEFAULT_NAME;

        /// <summary>
        /// One logger, named after this class, is shared by all instances.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Data Members
    }
}
