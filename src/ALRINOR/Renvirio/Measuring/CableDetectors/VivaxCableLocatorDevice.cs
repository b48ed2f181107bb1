/*
 * Turns the locator's Bluetooth byte stream into named readings and tells listeners when they
 * change. Connect opens the Bluetooth port and hooks its events, and each received byte goes to
 * ProcessReading. ProcessReading buffers characters until a newline, splits the line on commas
 * and, based on the message type in the second field, fills a fresh dictionary of readings using
 * the definitions built in the constructor. GetValue and GetValues read that dictionary;
 * ClearValues empties it and the next complete line replaces it. Connection state is a flag
 * flipped by the port callbacks and by Disconnect, and every change is reported through the public
 * events.
 */
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.Framework;
using log4net;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    /// <summary>
    /// Only the name, port and model are written by GetObjectData, so the connection flag, input
    /// buffer and current readings start empty again after deserialization.
    /// </summary>
    [Serializable()]
    public class VivaxCableLocatorDevice : ISerializable, IMeasuringDevice, IMeasuringDeviceEvents
    {
        private const string DEFAULT_NAME = "Vivax Cable Locator";

        /// <summary>
        /// The logger is named after the declaring type, so every message from this class goes
        /// under one logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set only by the port's connect and disconnect callbacks and by Disconnect, never by
        /// opening the port itself, so IsConnected stays false until the port reports a connection.
        /// </summary>
        private bool m_bConnected;

        //Main port of device
        private Ports.BluetoothPort m_btPort;

        //Port whose events are already hooked by Connect
        private Ports.BluetoothPort m_SubscribedPort;

        /// <summary>
        /// Readings from the most recent complete line, keyed by definition name. It is null before
        /// the first line arrives and after ClearValues, and a new dictionary replaces it on every
        /// line, so it never mixes values from two lines.
        /// </summary>
        private Dictionary<String, IReading> m_CurrentValues;

        /// <summary>
        /// Characters of the line still being received. It grows one character per DataReceived
        /// event and is replaced by an empty list once a newline has been processed, whether or not
        /// parsing succeeded.
        /// </summary>
        private List<Char> m_InputBuffer = new List<Char>();

        /// <summary>
        /// Holds the capabilities that ProcessReading looks up by name, so the definitions it needs
        /// must exist here.
        /// </summary>
        private IMeasuringDeviceModel m_Model;

        //Name of device
        private String m_strName = DEFAULT_NAME;

        //measuring device will be serialized through System.Runtime.Serialization
        public VivaxCableLocatorDevice(String name = DEFAULT_NAME)
        {
            //Set properties. This are the global device properties. The may be modified at future by device settings (System Config bean).
            m_strName = name != DEFAULT_NAME ? name : DEFAULT_NAME;

            //Create measurement definitions.
            var capabilities = new MeasuringDeviceCapabilities
            {
                //Set default streams interval in seconds
                StreamingInterval = double.NaN,

                //Set triggering capability
                TriggeringCapability = MeasurementTriggeringCapability.Supported,

                //Define supported general values. Measurements and target properties.
                SupportedValues = new List<IReadingDefinition>
                {
                    new MeasurementReadingDefinition
                    {
                        // Serial is a device-level value, not part of a category. ProcessReading
                        // finds it with Single on this list, so exactly one entry may carry this
                        // name.
                        Name = "Serial",
                        AliasName = "Serial",
                        MeasurementType = MeasurementType.Float,
                        MeasurementUnit = MeasurementUnit.None,
                        UsedAsAttribute = false,
                        UsedAsMeasurement = false
                    }
                },

                //Define supported categories.
                SupportedCategories = new List<IReadingCategory>
                {
                    //'L' Command
                    new MeasurementReadingCategory
                    {
                        // ProcessReading resolves LOC and LOC1 fields through
                        // SupportedCategories.First(), so this category must stay first in the
                        // list. Reordering the categories would make the lookups fail or pick the
                        // wrong Depth definition.
                        Name = "vLocPro",
                        SupportedValues = new List<IReadingDefinition>
                        {
                            new MeasurementReadingDefinition
                            {
                                // Names inside a category must be unique because ProcessReading
                                // selects them with Single. A duplicate name would throw, and the
                                // whole line would then be logged and discarded.
                                Name = "Frequency",
                                AliasName = "Frequency",
                                MeasurementType = MeasurementType.Float,
                                MeasurementUnit = MeasurementUnit.None,
                                UsedAsAttribute = false,
                                UsedAsMeasurement = false
                            },
                            new MeasurementReadingDefinition
                            {
                                Name = "Depth",
                                AliasName = "Depth",
                                MeasurementType = MeasurementType.Distance1D,
                                MeasurementUnit = MeasurementUnit.MetreFloat,
                                UsedAsAttribute = true,
                                UsedAsMeasurement = true

                            },
                            new MeasurementReadingDefinition
                            {
                                Name = "Current",
                                AliasName = "Current",
                                MeasurementType = MeasurementType.Float,
                                MeasurementUnit = MeasurementUnit.None,
                                UsedAsAttribute = false,
                                UsedAsMeasurement = false
                            },
                            new MeasurementReadingDefinition
                            {
                                Name = "Direction",
                                AliasName = "Direction",
                                MeasurementType = MeasurementType.Float,
                                MeasurementUnit = MeasurementUnit.None,
                                UsedAsAttribute = false,
                                UsedAsMeasurement = false
                            },
                            new MeasurementReadingDefinition
                            {
                                Name = "Mode",
                                AliasName = "Mode",
                                MeasurementType = MeasurementType.Float,
                                MeasurementUnit = MeasurementUnit.None,
                                UsedAsAttribute = false,
                                UsedAsMeasurement = false
                            },
                            new MeasurementReadingDefinition
                            {
                                Name = "Gain",
                                AliasName = "Gain",
                                MeasurementType = MeasurementType.Float,
                                MeasurementUnit = MeasurementUnit.None,
                                UsedAsAttribute = false,
                                UsedAsMeasurement = false
                            }
                        }
                    },
                    //'M' Command
                    new MeasurementReadingCategory()
                    {
                        Name = "vLocML",
                        SupportedValues = new List<IReadingDefinition>
                        {
                            new MeasurementReadingDefinition
                            {
                                // ML_DEPTH and ML_DEPTH1 fields are resolved through
                                // SupportedCategories.Last(), so this category must stay the last
                                // entry.
                                Name = "Type",
                                AliasName = "Type",
                                MeasurementType = MeasurementType.Float,
                                MeasurementUnit = MeasurementUnit.None,
                                UsedAsAttribute = false,
                                UsedAsMeasurement = false
                            },
                            new MeasurementReadingDefinition
                            {
                                Name = "Strength",
                                AliasName = "Strength",
                                MeasurementType = MeasurementType.Float,
                                MeasurementUnit = MeasurementUnit.None,
                                UsedAsAttribute = false,
                                UsedAsMeasurement = false
                            },
                            new MeasurementReadingDefinition
                            {
                                Name = "Depth",
                                AliasName = "Depth",
                                MeasurementType = MeasurementType.Distance1D,
                                MeasurementUnit = MeasurementUnit.MetreFloat,
                                UsedAsAttribute = true,
                                UsedAsMeasurement = true

                            }
                        }
                    }
                }
            };

            IMeasuringDeviceCapabilities modelDeviceCapabilities = capabilities;

            //Create model of device
            m_Model = new CableLocatorDeviceModel
            {
                Name = m_strName,
                Description = DEFAULT_NAME,
                Manufacturer = "Vivax",
                Capabilities = modelDeviceCapabilities
            };
        }

        /// <summary>
        /// Walks the stored entries instead of reading keys directly, so any key that is missing
        /// leaves its field unchanged. A missing or empty name falls back to DEFAULT_NAME, because
        /// the field initializer still runs. The port and model are cast with as, so a stored value
        /// of another type leaves the field null.
        /// </summary>
        protected VivaxCableLocatorDevice(SerializationInfo info, StreamingContext context)
        {
            //Deserialization process
            var enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
                if (enumerator.Current.Name == "Name")
                {
                    m_strName = info.GetString("Name");
                    if (string.IsNullOrEmpty(m_strName))
                        m_strName = DEFAULT_NAME;
                }
                else if (enumerator.Current.Name == "Port")
                    m_btPort = enumerator.Current.Value as Ports.BluetoothPort;
                else if (enumerator.Current.Name == "Model")
                    m_Model = enumerator.Current.Value as IMeasuringDeviceModel;
        }

        /// <summary>
        ///     Call On Connected delegate
        /// </summary>
        private void InvokeOnConnected()
        {
            // Runs the OnConnected handlers first and then records the analytics event. Because
            // both share one try block, an exception thrown by a handler is logged and the
            // analytics event for that connection is skipped.
            try
            {
                if (OnConnected != null)
                    OnConnected();

                string analyticsEvent = AnalyticsDataModel.CableLocatorAddedEvent;
                Dictionary<string, string> analyticsData = new Dictionary<string, string>() {
                    { AnalyticsDataModel.CableLocatorDeviceKey , DEFAULT_NAME }
                };
                AnalyticsDataModel.TrackEvent(analyticsEvent, analyticsData);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        ///     Call On Disconnected delegate
        /// </summary>
        private void InvokeOnDisconnected()
        {
            // An exception from a listener is logged and swallowed, so a failing handler cannot
            // break the port callback or Disconnect that raised the event.
            try
            {
                if (OnDisconnected != null)
                    OnDisconnected();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        ///     Call On Value Changed delegate
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void InvokeOnValueChanged(IReadingDefinition oldValue, IReadingDefinition newValue)
        {
            // Exceptions from OnValueChanged listeners are logged rather than passed to the
            // caller.
            try
            {
                if (OnValueChanged != null)
                    OnValueChanged(oldValue, newValue);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        ///     Call On Values Changed delegate
        /// </summary>
        private void InvokeOnValuesChanged()
        {
            // Called after every complete line. Exceptions thrown by listeners are logged, so they
            // never reach the port's receive handler.
            try
            {
                if (OnValuesChanged != null)
                    OnValuesChanged();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        ///     Process received data from the port to read. The data receiving is async.
        ///     If the complete data has readed then process data.
        /// </summary>
        /// <param name="chr"></param>
        private void ProcessReading(int chr)
        {
            // Receives one byte at a time from the DataReceived handler, cast straight to a char,
            // so each byte becomes exactly one character of the line.
            m_InputBuffer.Add((char)chr);

            // A line is processed only once its final newline arrives. Any earlier bytes simply
            // wait in the buffer.
            if (m_InputBuffer.Last() == '\n')
                try
                {
                    var input = new String(this.m_InputBuffer.ToArray());
                    // Spaces are removed before splitting. RemoveEmptyEntries drops empty fields
                    // instead of keeping them, so any fields after an empty one shift one position
                    // left. Trailing line-end characters stay on the last token;
                    // NumberStyles.Number allows trailing white space, so numeric parsing still
                    // succeeds on that token.
                    var tokens = input.Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    // A fresh dictionary is created even when the message type is not recognised.
                    // In that case readers see an empty set of values and OnValuesChanged still
                    // fires.
                    var currentValues = new Dictionary<string, IReading>();

                    double value;
                    IReading reading;
                    // tokens[1] holds the message type. A line with fewer than two fields throws
                    // here, and the catch block logs it and discards the line.
                    if (tokens[1].Equals("LOC") || tokens[1].Equals("LOC1"))
                    {
                        if (tokens[1].Equals("LOC1"))
                        {
                            // For LOC1 the serial is in tokens[3]. A new NumberFormatInfo uses '.'
                            // as the decimal point regardless of the device culture. For example,
                            // the tokens [t0, LOC1, t2, 1234, ...] give Serial = 1234. A value
                            // that does not parse becomes NaN.
                            if (!double.TryParse(tokens[3], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                value = double.NaN;

                            reading = new MeasurementReading
                            {
                                Definition = this.Model.Capabilities.SupportedValues.Single(v => v.Name == "Serial"),
                                TimeStamp = DateTime.UtcNow,
                                Value = value
                            };
                            // Add cannot collide here because the dictionary was just created and
                            // Serial is added only once per line.
                            currentValues.Add(reading.Definition.Name, reading);
                        }

                        // LOC1 carries the extra serial field, so its measurements start one field
                        // later. LOC data begins at tokens[3] and LOC1 data at tokens[4]. After
                        // the skip, index 0 is always Frequency.
                        int iIndexToSkip = tokens[1].Equals("LOC") ? 3 : 4;
                        tokens = tokens.Skip(iIndexToSkip).ToArray();

                        // Position i after the skip decides the meaning of each field: 0
                        // Frequency, 1 Depth, 2 Current, 3 Direction, 4 Mode, 5 Gain. A shorter
                        // line simply yields fewer readings.
                        for (int i = 0; i < tokens.Length; i++)
                        {
                            switch (i)
                            {
                                case 0: //Frequency
                                    // Each numeric field is parsed on its own, so one unreadable
                                    // field becomes NaN without dropping the others.
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;

                                    reading = new MeasurementReading
                                    {
                                        Definition = this.Model.Capabilities.SupportedCategories.First().SupportedValues.Single(v => v.Name == "Frequency"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                case 1: //Depth
                                    // A positive depth is divided by ten. For example, 15 becomes
                                    // 1.5 and is then converted from metres into the definition's
                                    // unit. Zero, negative and NaN values are not divided.
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;
                                    else if (value > 0)
                                        value /= 10;

                                    var definition = this.Model.Capabilities.SupportedCategories.First().SupportedValues.Single(v => v.Name == "Depth");
                                    // Converts from Metre into the unit declared on the Depth
                                    // definition, so changing that definition's unit changes the
                                    // stored number without touching this code.
                                    value = Devices.Utilities.ConvertValue((double)value, MeasurementUnit.Metre, definition.MeasurementUnit);

                                    reading = new MeasurementReading
                                    {
                                        Definition = definition,
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                case 2: //Current
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;

                                    reading = new MeasurementReading
                                    {
                                        Definition = this.Model.Capabilities.SupportedCategories.First().SupportedValues.Single(v => v.Name == "Current"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                case 3: //Direction
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;

                                    reading = new MeasurementReading
                                    {
                                        Definition = this.Model.Capabilities.SupportedCategories.First().SupportedValues.Single(v => v.Name == "Direction"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                case 4: //Mode
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;

                                    reading = new MeasurementReading
                                    {
                                        Definition = this.Model.Capabilities.SupportedCategories.First().SupportedValues.Single(v => v.Name == "Mode"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                case 5: //Gain
                                    // Gain is stored as the raw token text and not parsed. If it
                                    // is the last field on the line, it keeps whatever line-end
                                    // characters were left on the token.
                                    reading = new MeasurementReading
                                    {
                                        Definition = this.Model.Capabilities.SupportedCategories.First().SupportedValues.Single(v => v.Name == "Gain"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = tokens[i]
                                    };
                                    break;
                                default:
                                    // Fields past Gain skip the Add below, because no reading was
                                    // built for them.
                                    continue;
                            }

                            // Every reading built in the switch is added under its definition
                            // name.
                            currentValues.Add(reading.Definition.Name, reading);
                        }
                    }
                    else if (tokens[1].Equals("ML_DEPTH") || tokens[1].Equals("ML_DEPTH1"))
                    {
                        if (tokens[1].Equals("ML_DEPTH1"))
                        {
                            // ML_DEPTH1 carries the serial in tokens[3], exactly as LOC1 does.
                            if (!double.TryParse(tokens[3], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                value = double.NaN;

                            reading = new MeasurementReading
                            {
                                Definition = this.Model.Capabilities.SupportedValues.Single(v => v.Name == "Serial"),
                                TimeStamp = DateTime.UtcNow,
                                Value = value
                            };
                            currentValues.Add(reading.Definition.Name, reading);
                        }

                        // ML_DEPTH data starts at tokens[3] and ML_DEPTH1 data at tokens[4]. After
                        // the skip, the order is 0 Type, 1 Strength, 2 Depth.
                        int iIndexToSkip = tokens[1].Equals("ML_DEPTH") ? 3 : 4;
                        tokens = tokens.Skip(iIndexToSkip).ToArray();

                        for (int i = 0; i < tokens.Length; i++)
                        {
                            switch (i)
                            {
                                case 0: //Type
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;

                                    reading = new MeasurementReading
                                    {
                                        Definition = this.Model.Capabilities.SupportedCategories.Last().SupportedValues.Single(v => v.Name == "Type"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                case 1: //Strength
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;

                                    reading = new MeasurementReading
                                    {
                                        Definition = this.Model.Capabilities.SupportedCategories.Last().SupportedValues.Single(v => v.Name == "Strength"),
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                case 2: //Depth
                                    // Unlike the LOC depth, this value is not divided by ten
                                    // before the unit conversion. For example, 15 stays 15 metres
                                    // before being converted.
                                    if (!double.TryParse(tokens[i], System.Globalization.NumberStyles.Number, new System.Globalization.NumberFormatInfo(), out value))
                                        value = double.NaN;

                                    var definition = this.Model.Capabilities.SupportedCategories.Last().SupportedValues.Single(v => v.Name == "Depth");
                                    value = Devices.Utilities.ConvertValue((double)value, MeasurementUnit.Metre, definition.MeasurementUnit);

                                    reading = new MeasurementReading
                                    {
                                        Definition = definition,
                                        TimeStamp = DateTime.UtcNow,
                                        Value = value
                                    };
                                    break;
                                default:
                                    // Fields after Depth are ignored.
                                    continue;
                            }

                            currentValues.Add(reading.Definition.Name, reading);
                        }
                    }

                    // Fires once per complete line, after the whole dictionary is filled, so
                    // listeners never see a partly built set.
                    m_CurrentValues = currentValues;
                    InvokeOnValuesChanged();
                }
                catch (Exception ex)
                {
                    // Any parse or lookup exception discards the entire line. m_CurrentValues then
                    // keeps the previous readings, and OnValuesChanged is not raised.
                    log.Error(ex);
                } finally {
                    // Runs on success and on failure alike, so a bad line never leaks characters
                    // into the next one.
                    m_InputBuffer = new List<Char>();
                }
        }

        /// <summary>
        ///     Calculate XOR byte value of string input
        /// </summary>
        /// <param name="input">String to calculate checksum</param>
        /// <returns>Calculated checksum string</returns>
        private String Xor(String input)
        {
            // Folds XOR over the characters, starting from the first one, and formats the result
            // as at least two upper-case hex digits. For example, "AB" gives 0x41 ^ 0x42 = 0x03,
            // which becomes "03". An empty input throws from First.
            return input.Skip(1).Aggregate((int) input.First(), (l, r) => l ^ r).ToString("X2");
        }

        /// <summary>
        ///     Serialization process
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the names checked in the serialization constructor. Renaming
            // either side loses that value on restore.
            info.AddValue("Name", m_strName);
            info.AddValue("Port", m_btPort);
            info.AddValue("Model", m_Model);
        }

        #region PUBLIC PROPERTIES

        public String Name
        {
            get => m_strName;
            // Only the device name changes here; the model's Name keeps the value it had when the
            // model was built.
            set => m_strName = value;
        }

        /// <summary>
        ///     Port device
        /// </summary>
        public Ports.IVirtualPort Port
        {
            get => m_btPort;
            // Accepts only a BluetoothPort. Any other IVirtualPort throws an InvalidCastException
            // from this cast.
            set => m_btPort = (Ports.BluetoothPort)value;
        }
        
        public IMeasuringDeviceModel Model => m_Model;

        /// <summary>
        ///     Main driver of devices
        /// </summary>
        public IMeasuringDeviceDriver Driver => VivaxCableLocatorDeviceDriver.Instance;

        /// <summary>
        ///     Measuring system
        /// </summary>
        public IMeasuringSystem MeasuringSystem => VivaxCableLocatorDeviceDriver.Instance.MeasuringSystem;

        /// <summary>
        ///     Measured accuracy of last measurements.
        /// </summary>
        public String Accuracy { get; private set; }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        ///     Connect cable locator device. Generaly open device port and fire OnConnected event.
        /// </summary>
        public void Connect()
        {
            try
            {
                // When the stored port does not use the Alrinor connection type, a new port with
                // the same address replaces it before opening.
                if (m_btPort == null || m_btPort.ConnectionType != Ports.BluetoothConnectionType.Alrinor)
                    m_btPort = new Ports.BluetoothPort(m_btPort.Address, "-1", Ports.BluetoothConnectionType.Alrinor);

                // Connect to device before you start reading
                m_btPort.Open();

                // Hook the port's events only once per port instance
                if (m_SubscribedPort == m_btPort)
                    return;
                m_SubscribedPort = m_btPort;

                // Register for the port's DataReceived event
                m_btPort.DataReceived += (sender, e) =>
                {

                    try
                    {
                        // Each DataReceived event reads exactly one byte and passes it to
                        // ProcessReading. Errors are logged here so the port's event source never
                        // sees them.
                        var c = m_btPort.ReadByte();
                        ProcessReading(c);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };

                //Register for the port's connected event
                m_btPort.OnConnected += (strName, strAddress) =>
                {
                    // Sets the flag before notifying listeners, so handlers that call IsConnected
                    // already see true.
                    m_bConnected = true;
                    InvokeOnConnected();
                };

                //Register for the port's disconnected event
                m_btPort.OnDisconnected += (strName, strAddress) =>
                {
                    // The port reports the address as a string. It is converted to the port's
                    // numeric form so that only a disconnect of this device clears the flag.
                    if (m_btPort.Address == SystemUtilities.SysUtil.ConvertBluetoothAddressToLong(strAddress))
                    {
                        m_bConnected = false;
                        InvokeOnDisconnected();
                    }
                };
            }
            catch (Exception ex)
            {
                log.Error(ex);

                // The error is logged and then rethrown, so callers learn that the connection
                // attempt failed.
                throw;
            }
        }

        /// <summary>
        ///     Disconnect cable locator device.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Close port
                m_btPort.Close();
                // Clears the flag and notifies listeners directly, without waiting for the port's
                // own disconnect callback.
                m_bConnected = false;

                InvokeOnDisconnected();
            }
            catch (Exception ex)
            {
                log.Error(ex);

                // Failures are logged and rethrown to the caller. In that case the flag keeps its
                // previous value.
                throw;
            }
        }

        /// <summary>
        ///     Check connection status
        /// </summary>
        /// <returns>True if device is connected, otherwise false</returns>
        public Boolean IsConnected()
        {
            return m_bConnected;
        }

        /// <summary>
        ///     Clear Measurement values.
        /// </summary>
        public void ClearValues()
        {
            // After this call, GetValue and GetValues return null until the next complete line
            // creates a new dictionary.
            m_CurrentValues = null;
        }

        /// <summary>
        ///     Get value for definition defined in capabilities parameter. If value does not exists then return null
        /// </summary>
        public IReading GetValue(String Name)
        {
            try
            {
                if (m_CurrentValues == null)
                    return null;

                // A name that is not present makes the indexer throw. The catch block turns that
                // into a logged null result, so a missing value and a cleared state both come back
                // as null.
                return m_CurrentValues[Name];
            }
            catch (Exception ex)
            {
                log.Error(null, ex);

                return null;
            }
        }

        /// <summary>
        ///     Get all possibles readings
        /// </summary>
        public IEnumerable<IReading> GetValues()
        {
            IEnumerable<IReading> readings = null;

            try
            {
                if (m_CurrentValues == null)
                    return null;

                // Maps every key through GetValue, drops nulls and copies the result into a list.
                // A later line that replaces the dictionary therefore does not change the returned
                // collection.
                readings = m_CurrentValues.Keys.Select(GetValue).Where(v => v != null).ToList();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            // Returns null if an exception occurred during the projection.
            return readings;
        }

        #endregion

        #region EVENTS

        public event MeasuringDeviceEvents.OnConnectedHandler OnConnected;
        public event MeasuringDeviceEvents.OnDisconnectedHandler OnDisconnected;
        public event MeasuringDeviceEvents.OnValueChangedHandler OnValueChanged;
        /// <summary>
        /// OnValuesChanged is raised after every complete line, including lines of an unrecognised
        /// type, which leave an empty value set.
        /// </summary>
        public event MeasuringDeviceEvents.OnValuesChangedHandler OnValuesChanged;

        #endregion
    }
}
