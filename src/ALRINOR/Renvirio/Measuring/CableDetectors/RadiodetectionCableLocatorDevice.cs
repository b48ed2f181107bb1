/*
 * Turns a byte stream from a Bluetooth serial port into named cable locator readings. The
 * constructor uses reflection over three message classes to build one reading category per message
 * format. ProcessReading collects characters until a newline and has RadioDetectionCommandBase
 * pick the matching message class. It then copies each attributed property into m_CurrentValues,
 * using the definition from that format's category, and converts length readings from the unit the
 * message reports into the unit of their definition. Connect opens the port and wires up the data
 * and connection handlers, and for an unbonded device it tries an insecure connection on a
 * background task so the device gets bonded. GetValue and GetValues read the dictionary built from
 * the latest complete line.
 */
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.SurveyDevices;
using ALRINOR.Renvirio.Utilities;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;
using System.ComponentModel;

namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    /// <summary>
    /// Serialization goes through GetObjectData and the protected constructor, which store and
    /// restore only the name, the port and the model.
    /// </summary>
    [Serializable]
    public class RadiodetectionCableLocatorDevice : IMeasuringDevice, IMeasuringDeviceEvents, ISerializable
    {
        /// <summary>
        /// Serves as the default Name, as the model description, as the fallback when a
        /// deserialized name is empty, and as the device value in the analytics event.
        /// </summary>
        private const string DEFAULT_NAME = "RD Cable Locator";

        /// <summary>
        /// Set to true by the first port OnConnected event or by the bonding task, and cleared only
        /// by Disconnect.
        /// </summary>
        private bool m_bConnected;
        private BluetoothPort m_btPort;
        private BluetoothPort m_HandlersPort;
        private string m_strName = DEFAULT_NAME;

        /// <summary>
        /// Replaced by a new dictionary on every complete line. It is null before the first line
        /// and after ClearValues, and GetValue and GetValues then return null.
        /// </summary>
        private Dictionary<string, IReading> m_CurrentValues;

        /// <summary>
        /// ProcessReading picks definitions by the index of these capability categories, so their
        /// order (format 1, 2, 3) matters.
        /// </summary>
        private IMeasuringDeviceModel m_Model;

        /// <summary>
        /// Holds the characters received since the last newline. It is reset after every line,
        /// whether or not the line parsed.
        /// </summary>
        private List<char> m_InputBuffer = new List<char>();

        /// <summary>
        /// The name argument becomes the model's Name only, while the Name property keeps
        /// DEFAULT_NAME until it is set.
        /// </summary>
        public RadiodetectionCableLocatorDevice(string name = DEFAULT_NAME)
        {
            try
            {
                // Each property carrying ReadingDefinitionAttribute becomes one definition, with
                // Name and AliasName both taken from FriendlyName. Readings of
                // MeasurementType.Name are flagged as not used as attributes, and every other type
                // is flagged as used.
                List<MeasurementReadingDefinition> format1 = typeof(RadioDetectionCommandFormat1Version1)
                    .GetProperties()
                    .Where(prop => Attribute.IsDefined(prop, typeof(ReadingDefinitionAttribute)))
                    .Select(x => x.GetCustomAttribute<ReadingDefinitionAttribute>())
                    .Select(x => new MeasurementReadingDefinition()
                    {
                        Name = x.FriendlyName,
                        AliasName = x.FriendlyName,
                        MeasurementType = x.PropertyMeasurementType,
                        MeasurementUnit = x.PropertyMeasurementUnit,
                        UsedAsAttribute = (x.PropertyMeasurementType == MeasurementType.Name) ? false : true,
                        UsedAsMeasurement = x.PropertyUsedAsMeasurement
                }).ToList();

                List<MeasurementReadingDefinition> format2 = typeof(RadioDetectionCommandFormat2Version3)
                    .GetProperties()
                    .Where(prop => Attribute.IsDefined(prop, typeof(ReadingDefinitionAttribute)))
                    .Select(x => x.GetCustomAttribute<ReadingDefinitionAttribute>())
                    .Select(x => new MeasurementReadingDefinition()
                    {
                        Name = x.FriendlyName,
                        AliasName = x.FriendlyName,
                        MeasurementType = x.PropertyMeasurementType,
                        MeasurementUnit = x.PropertyMeasurementUnit,
                        UsedAsAttribute = (x.PropertyMeasurementType == MeasurementType.Name) ? false : true,
                        UsedAsMeasurement = x.PropertyUsedAsMeasurement
                    }).ToList();

                List<MeasurementReadingDefinition> format3 = typeof(RadioDetectionCommandFormat3Version2)
                    .GetProperties()
                    .Where(prop => Attribute.IsDefined(prop, typeof(ReadingDefinitionAttribute)))
                    .Select(x => x.GetCustomAttribute<ReadingDefinitionAttribute>())
                    .Select(x => new MeasurementReadingDefinition()
                    {
                        Name = x.FriendlyName,
                        AliasName = x.FriendlyName,
                        MeasurementType = x.PropertyMeasurementType,
                        MeasurementUnit = x.PropertyMeasurementUnit,
                        UsedAsAttribute = (x.PropertyMeasurementType == MeasurementType.Name) ? false : true,
                        UsedAsMeasurement = x.PropertyUsedAsMeasurement
                    }).ToList();

                // SupportedValues starts empty, so ProcessReading finds definitions only in the
                // category that matches the received format.
                MeasuringDeviceCapabilities cap = new MeasuringDeviceCapabilities()
                {
                    StreamingInterval = Double.NaN,
                    TriggeringCapability = MeasurementTriggeringCapability.Manual,
                    SupportedValues = new List<IReadingDefinition>(),
                    SupportedCategories = new List<IReadingCategory>
                    {
                        new MeasurementReadingCategory()
                        {
                            // ProcessReading reads these categories by position: index 0 for
                            // format 1, 1 for format 2 and 2 for format 3. Reordering them would
                            // attach readings to the wrong definitions.
                            Name = Strings.MessageFormatRD8000 + " (ASCII 1)",
                            SupportedValues = new List<IReadingDefinition>(format1)
                        },
                        new MeasurementReadingCategory()
                        {
                            Name = Strings.MessageFormatRD8000 + " (ASCII 2)",
                            SupportedValues = new List<IReadingDefinition>(format2)
                        },
                        new MeasurementReadingCategory()
                        {
                            Name = Strings.MessageFormatRD8000 + " (ASCII 3)",
                            SupportedValues = new List<IReadingDefinition>(format3)
                        },
                    }
                };

                m_Model = new CableLocatorDeviceModel()
                {
                    Name = name,
                    Description = DEFAULT_NAME,
                    Manufacturer = "Radiodetection Ltd",
                    Capabilities = cap
                };
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Walks the stored entries instead of asking for each name, so a missing Port or Model
        /// entry leaves that field null instead of throwing.
        /// </summary>
        protected RadiodetectionCableLocatorDevice(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == "Name")
                {
                    m_strName = info.GetString("Name");
                    if (string.IsNullOrEmpty(m_strName))
                    {
                        m_strName = DEFAULT_NAME;
                    }
                }
                else if (entry.Name == "Port")
                {
                    // The as cast yields null when the stored value is not a BluetoothPort.
                    m_btPort = entry.Value as BluetoothPort;
                }
                else if (entry.Name == "Model")
                {
                    m_Model = entry.Value as IMeasuringDeviceModel;
                }
            }
        }

        /// <summary>
        /// Raises OnConnected and then records the analytics event. Both share one try block, so a
        /// listener that throws is logged and the event is then not recorded.
        /// </summary>
        private void InvokeOnConnected()
        {
            try
            {
                if (OnConnected != null)
                    OnConnected();

                var strEvent = ALRINOR.Renvirio.Framework.AnalyticsDataModel.CableLocatorAddedEvent;
                var dct = new Dictionary<string, string>() {
                { ALRINOR.Renvirio.Framework.AnalyticsDataModel.CableLocatorDeviceKey, DEFAULT_NAME }
                };
                ALRINOR.Renvirio.Framework.AnalyticsDataModel.TrackEvent(strEvent, dct);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }
        /// <summary>
        /// Listener exceptions are logged and not passed on to the caller.
        /// </summary>
        private void InvokeOnDisconnected()
        {
            try
            {
                if (OnDisconnected != null)
                    OnDisconnected();
            }
            catch (Exception exc) { log.Error(exc); }
        }
        /// <summary>
        /// Follows the same pattern as the other event helpers: any subscriber exception is logged
        /// and swallowed.
        /// </summary>
        private void InvokeOnValueChanged(IReadingDefinition oldValue, IReadingDefinition newValue)
        {
            try
            {
                if (OnValueChanged != null)
                    OnValueChanged(oldValue, newValue);
            }
            catch (Exception exc) { log.Error(exc); }
        }
        private void InvokeOnValuesChanged()
        {
            try
            {
                if (OnValuesChanged != null)
                    OnValuesChanged();
            }
            catch (Exception exc) { log.Error(exc); }
        }

        /// <summary>
        /// Called once for each byte from the port's DataReceived handler. The buffer is turned
        /// into a string on every call, but it is only parsed once the last character is '\n', and
        /// the parsed text includes that terminator.
        /// </summary>
        private void ProcessReading(int chr)
        {
            m_InputBuffer.Add((char)chr);
            string sLastLine = new string(m_InputBuffer.ToArray());

            if (m_InputBuffer.Last() == '\n')
            {
                try
                {
                    // The new dictionary is published only after parsing. If parsing fails, GetValues
                    // therefore returns the readings from the previous line.
                    var currentValues = new Dictionary<string, IReading>();

                    // If this returns null, the type checks below fail, values.GetType() throws,
                    // and the catch logs the error.
                    RadioDetectionCommandBase values = DeserializeReceivedData(sLastLine);

                    List<IReadingDefinition> allDefinitions = new List<IReadingDefinition>();
                    // Starts from the device-wide definitions and then adds only the category that
                    // belongs to the detected format.
                    allDefinitions = Model.Capabilities.SupportedValues.ToList();

                    // The is checks also match subclasses, whereas the unit selection below
                    // compares exact types.
                    if(values is RadioDetectionCommandFormat1Version1)
                    {
                        allDefinitions.AddRange(Model.Capabilities.SupportedCategories.ElementAt(0).SupportedValues);
                    }
                    else if (values is RadioDetectionCommandFormat2Version3)
                    {
                        allDefinitions.AddRange(Model.Capabilities.SupportedCategories.ElementAt(1).SupportedValues);
                    }
                    else if (values is RadioDetectionCommandFormat3Version2)
                    {
                        allDefinitions.AddRange(Model.Capabilities.SupportedCategories.ElementAt(2).SupportedValues);
                    }
                            

                    foreach(var prop in values.GetType().GetProperties())
                    {
                        if (prop.CanRead)
                        {
                            try
                            {
                                ReadingDefinitionAttribute propertyAttributes = prop.GetCustomAttribute<ReadingDefinitionAttribute>();

                                if (propertyAttributes != null)
                                {
                                    // First throws when no definition carries this FriendlyName. A
                                    // null property value or a duplicate key also throws, and the
                                    // inner catch then skips just that one property.
                                    IReadingDefinition defn = allDefinitions.First(v => v.Name == propertyAttributes.FriendlyName);

                                    string sValue = ((IConvertible)prop.GetValue(values)).ToString(CultureInfo.InvariantCulture);

                                    currentValues.Add(propertyAttributes.FriendlyName,
                                        new MeasurementReading()
                                        {
                                            Definition = defn,
                                            TimeStamp = DateTime.UtcNow,
                                            Value = sValue
                                        });
                                }

                            }catch(Exception)
                            {
                                // no valid definition for this property
                            }
                        }
                    }

                    // aply units to measurement values
                    string du = "m"; // default for some of the 'Format1' messages as there is no Du value we have to hard code it to meters
                    // Format 1 lines are always treated as meters, while formats 2 and 3 take
                    // their unit from the Du string in the message.
                    if(values.GetType() == typeof(RadioDetectionCommandFormat2Version3))
                    {
                        du = ((RadioDetectionCommandFormat2Version3)values).Du;
                    }
                    if (values.GetType() == typeof(RadioDetectionCommandFormat3Version2))
                    {
                        du = ((RadioDetectionCommandFormat3Version2)values).Du;
                    }

                    MeasurementUnit deviceUnit = MeasurementUnit.Meter;
                    // Only exactly "cm" or "inches" changes the unit, so any other Du value,
                    // including null, stays meters. For example, Du "cm" with a reading "123"
                    // whose definition is in meters calls ConvertValue(123, Centimeter, Meter).
                    switch (du)
                    {
                        case "cm":
                            deviceUnit = MeasurementUnit.Centimeter;
                            break;
                        case "inches":
                            deviceUnit = MeasurementUnit.Inch;
                            break;
                    }

                    // Changing the Value of a reading during enumeration is allowed, because the
                    // dictionary itself is not modified.
                    foreach (KeyValuePair<string, IReading> pair in currentValues)
                    {
                        if (pair.Value.Definition.MeasurementType == MeasurementType.Length)
                        {
                            double inDeviceUnit;
                            // A fresh NumberFormatInfo uses '.' as the decimal separator no matter
                            // what the phone's culture is. NumberStyles.Number also allows
                            // surrounding whitespace, a leading sign and group separators, so
                            // "1.25" parses as 1.25.
                            bool parsed = Double.TryParse((string)pair.Value.Value, NumberStyles.Number, new NumberFormatInfo(), out inDeviceUnit);

                            if (!parsed)
                            {
                                // A value that cannot be parsed is not dropped: NaN still goes
                                // through the conversion, and the string Value is replaced by the
                                // converted number. Readings that are not lengths keep their
                                // string value.
                                inDeviceUnit = Double.NaN;
                            }

                            ((MeasurementReading)pair.Value).Value = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(inDeviceUnit, deviceUnit, pair.Value.Definition.MeasurementUnit);
                        }
                    }

                    // Raised directly rather than through InvokeOnValuesChanged, so a listener
                    // exception ends up in the outer catch and is logged.
                    m_CurrentValues = currentValues;
                    OnValuesChanged?.Invoke();
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }
                finally
                {
                    // Clearing the buffer in finally means a bad line never corrupts the next one.
                    m_InputBuffer = new List<char>();
                }
            }
        }

        /// <summary>
        /// Which message class is used, and so which category's definitions apply, is decided
        /// entirely by GenerateAppropriateObject.
        /// </summary>
        private RadioDetectionCommandBase DeserializeReceivedData(string data)
        {
            RadioDetectionCommandBase outObject;

            outObject = RadioDetectionCommandBase.GenerateAppropriateObject(data);

            return outObject;
        }

        /// <summary>
        /// Writes the three entries that the protected constructor reads back. The buffer, the
        /// current values and the connection flag are not stored, so a restored device starts
        /// disconnected with no readings.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", m_strName);
            info.AddValue("Port", m_btPort);
            info.AddValue("Model", m_Model);
        }
        #region IMeasuringDevice
        public string Name { get { return m_strName; } set { m_strName = value; } }

        /// <summary>
        /// The setter casts, so assigning a port of another type throws InvalidCastException.
        /// </summary>
        public Ports.IVirtualPort Port { get { return m_btPort; } set { m_btPort = (BluetoothPort)value; } }

        public IMeasuringDeviceModel Model { get { return m_Model; } }

        /// <summary>
        /// Driver and MeasuringSystem both come from the driver singleton rather than from this
        /// instance.
        /// </summary>
        public IMeasuringDeviceDriver Driver { get { return RadiodetectionCableLocatorDeviceDriver.Instance; } }

        public IMeasuringSystem MeasuringSystem { get { return RadiodetectionCableLocatorDeviceDriver.Instance.MeasuringSystem; } }

        /// <summary>
        /// Nothing in this class assigns it, so it stays null.
        /// </summary>
        public string Accuracy { get; private set; }

        /// <summary>
        /// Ensures a secure port, starts pairing in the background if the device is not yet bonded,
        /// and opens the secure port on the calling thread. Errors are logged and rethrown.
        /// </summary>
        public void Connect()
        {
            try
            {
                // A port of any other connection type is replaced by a secure port on the same
                // address.
                if(m_btPort == null || m_btPort.ConnectionType != BluetoothConnectionType.Secure)
                {
                    m_btPort = new BluetoothPort(m_btPort.Address, "-1", BluetoothConnectionType.Secure);
                }
                
                // The bonding task runs at the same time as the secure Open below and does not
                // wait for it.
                if (!m_btPort.IsBonded())
                {
                    // it is not bonded try to bond via insecure connection then, once bonded it will try to re-establish via secure connection
                    new Task(() =>
                    {
                        BluetoothPort insecureBtPort = new BluetoothPort(m_btPort.Address, "-1", BluetoothConnectionType.Insecure);

                        // try to connect using insecure connection
                        try
                        {
                            // A failed open is ignored, because the bonding state is checked
                            // afterwards in any case.
                            insecureBtPort.Open();
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Once bonded, the device is marked connected and OnConnected is
                            // raised from the background task's thread.
                            if (insecureBtPort.IsBonded())
                            {
                                // we are bonded at this point try to use the serie port and test the connection
                                m_bConnected = true;
                                InvokeOnConnected();
                            }

                            // The insecure port serves only for pairing and is always closed
                            // afterwards.
                            insecureBtPort.Close();
                        }
                    }).Start();

                }

                m_btPort.Open();

                // Handlers are attached only once per port instance.
                if (m_HandlersPort == m_btPort)
                    return;
                m_HandlersPort = m_btPort;

                m_btPort.DataReceived += (sender, e) =>
                {
                    try
                    {
                        // Each DataReceived event reads a single byte. If the read fails, the
                        // error is logged and that byte is not added to the buffer.
                        int chr = m_btPort.ReadByte();
                        ProcessReading(chr);
                    }
                    catch (Exception exc)
                    {
                        log.Error(exc);
                    }
                };

                m_btPort.OnConnected += (string strName, string strAddress) =>
                {
                    // The flag check keeps OnConnected and the analytics event from running a
                    // second time after the bonding task has already raised them.
                    if (!m_bConnected)
                    {
                        m_bConnected = true;
                        InvokeOnConnected();
                    }
                };

                m_btPort.OnDisconnected += (string strName, string strAddress) =>
                {
                };
            }
            catch (Exception exc)
            {
                log.Error(exc);
                throw;
            }
        }
        /// <summary>
        /// Closes the port before clearing the flag. If Close throws, the error is logged but not
        /// rethrown, the flag stays set and OnDisconnected is not raised.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                m_btPort.Close();

                m_bConnected = false;
                InvokeOnDisconnected();
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }
        public bool IsConnected()
        {
            return m_bConnected;
        }

        /// <summary>
        /// Until the next complete line arrives, GetValue and GetValues return null.
        /// </summary>
        public void ClearValues()
        {
            m_CurrentValues = null;
        }

        /// <summary>
        /// Both an unknown name (KeyNotFoundException) and a null name (ArgumentNullException) are
        /// caught and logged, and the method returns null.
        /// </summary>
        public IReading GetValue(string Name)
        {
            try
            {
                if (m_CurrentValues == null)
                    return null;

                return m_CurrentValues[Name];
            }
            catch (Exception exc)
            {
                log.Error(null, exc);
                return null;
            }
        }

        /// <summary>
        /// Returns a list copied through GetValue, so callers cannot change the internal
        /// dictionary. An empty dictionary yields an empty list and a null dictionary yields null.
        /// </summary>
        public IEnumerable<IReading> GetValues()
        {
            IEnumerable<IReading> values = null;
            try
            {
                if (m_CurrentValues == null)
                    return null;

                values = m_CurrentValues.Keys.Select(GetValue).Where(v => v != null).ToList();
            }
            catch(Exception exc)
            {
                log.Error(exc);
            }

            return values;
        }

        public event MeasuringDeviceEvents.OnConnectedHandler OnConnected;

        public event MeasuringDeviceEvents.OnDisconnectedHandler OnDisconnected;

        public event MeasuringDeviceEvents.OnValueChangedHandler OnValueChanged;

        public event MeasuringDeviceEvents.OnValuesChangedHandler OnValuesChanged;
        #endregion

        /// <summary>
        /// The logger is named after this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
