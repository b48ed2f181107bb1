/*
 * Reads line-based records from a handheld cable locator over a Bluetooth serial port and turns
 * them into named readings. Connect opens the port and feeds each received byte to ProcessReading,
 * which buffers characters until a record from its "HL" header line to its "DL" trailer has
 * arrived. It then matches each field against the model's capabilities, converts depth values to
 * the definition's unit, and stores the results in a dictionary that GetValue and GetValues read.
 * Marker records also rewrite the matching reading category with the field names just seen and
 * persist the measuring system. The name, port and model, including these learned categories, are
 * saved and restored through ISerializable.
 */
using System.Runtime.Serialization;
using System.IO.Ports;
using System.Collections.Generic;
using ALRINOR.Renvirio.Ports;
using System.Linq;
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Threading;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    /// <summary>
    /// GetObjectData and the protected serialization constructor must use the same keys, "Name",
    /// "Port" and "Model", or restored devices lose those values.
    /// </summary>
    [Serializable]
    public class Dynatel3MCableLocatorDevice : ISerializable, IMeasuringDevice, IMeasuringDeviceEvents
    {
        /// <summary>
        /// Used as the fallback name and always as the device value in the analytics event,
        /// whatever name the instance has.
        /// </summary>
        private const string DEFAULT_NAME = "Dynatel 3M Cable Locator";

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set by Connect, Disconnect and the port's connect and disconnect events; IsConnected
        /// returns it without checking the port.
        /// </summary>
        bool m_bConnected;

        private string m_strName = DEFAULT_NAME;

        private BluetoothPort m_btPort;

        /// <summary>
        /// The port that Connect has already attached its handlers to.
        /// </summary>
        private BluetoothPort m_HandlersPort;

        /// <summary>
        /// Collects characters from every line of a record until the trailer arrives; it is
        /// replaced after each complete record and when it passes 250 characters.
        /// </summary>
        List<char> m_InputBuffer = new List<char>();

        /// <summary>
        /// Null until the first record is parsed and after ClearValues; each record replaces
        /// the whole dictionary rather than updating it.
        /// </summary>
        private Dictionary<string, IReading> m_CurrentValues;

        private IMeasuringDeviceModel m_Model;

        public Dynatel3MCableLocatorDevice(string name = DEFAULT_NAME)
        {
            m_strName = name != DEFAULT_NAME ? name : DEFAULT_NAME;
            // Top-level values are matched against every record, while a category's values are
            // matched only when the header names that category. Depth is the only Length
            // definition, so it is the only field that gets unit conversion, with Meter as the
            // target.
            IMeasuringDeviceCapabilities capabilities = new MeasuringDeviceCapabilities()
                {
                    StreamingInterval = double.NaN,
                    TriggeringCapability = MeasurementTriggeringCapability.SingleMeasurement,
                    SupportedValues = new List<IReadingDefinition>()
                        {
                            new MeasurementReadingDefinition(){Name = "ID", AliasName = "ID", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                            new MeasurementReadingDefinition(){Name = "Company", AliasName = "Company", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                            new MeasurementReadingDefinition(){Name = "Depth", AliasName = "Depth", MeasurementType = MeasurementType.Length, MeasurementUnit = MeasurementUnit.Meter, UsedAsAttribute = true, UsedAsMeasurement = true },
                            new MeasurementReadingDefinition(){Name = "Current", AliasName = "Current", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                            new MeasurementReadingDefinition(){Name = "Freq", AliasName = "Frequency", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                            new MeasurementReadingDefinition(){Name = "Seq#", AliasName = "Sequence", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                            new MeasurementReadingDefinition(){Name = "KMSCT", AliasName = "Sequence", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                            new MeasurementReadingDefinition(){Name = "KMOPT", AliasName = "Sequence", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                        },
                    SupportedCategories = new List<IReadingCategory>()
                        {
                            new MeasurementReadingCategory (){ Name = "Marker",
                                SupportedValues = new List<IReadingDefinition>()
                                {
                                    new MeasurementReadingDefinition(){Name = "Model", AliasName = "Model", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                                    new MeasurementReadingDefinition(){Name = "Empalme", AliasName = "Empalme", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false }
                                },
                            },
                            new MeasurementReadingCategory (){ Name = "Splice",
                                SupportedValues = new List<IReadingDefinition>()
                                {
                                    new MeasurementReadingDefinition(){Name = "Splice", AliasName = "Splice", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                                    new MeasurementReadingDefinition(){Name = "Date", AliasName = "Date", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                                    new MeasurementReadingDefinition(){Name = "Descrptn", AliasName = "Descrptn", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false },
                                    new MeasurementReadingDefinition(){Name = "Location", AliasName = "Location", MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false }
                                }
                            }
                        }
                };

            // The model owns the capabilities object, and ProcessReading later replaces its
            // SupportedCategories with learned marker fields.
            m_Model = new CableLocatorDeviceModel()
            {
                Name = m_strName,
                Description = "2250M/E - 2273M/E",
                Manufacturer = "3M Dynatel",
                Capabilities = capabilities
            };
        }

        /// <summary>
        /// Keys missing from the stream leave fields at their defaults: the name initializer gives
        /// DEFAULT_NAME, while the port and model stay null. Field initializers still run, so the
        /// input buffer exists.
        /// </summary>
        protected Dynatel3MCableLocatorDevice(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "Name":
                        m_strName = info.GetString("Name");
                        if (string.IsNullOrEmpty(m_strName))
                            m_strName = DEFAULT_NAME;
                        break;
                    case "Port":
                        m_btPort = entry.Value as BluetoothPort;
                        break;
                    case "Model":
                        m_Model = entry.Value as IMeasuringDeviceModel;
                        break;
                }
            }
        }

        #region IMeasuringDevice Members

        /// <summary>
        /// Calls the OnConnected event if it is not null whenever connected to the device
        /// </summary>
        private void InvokeOnConnected()
        {
#pragma warning disable 168
            // A throwing handler is logged and also skips the analytics call that follows it.
            try
            {
                if (OnConnected != null)
                {
                    OnConnected();
                }
                string eventName = AnalyticsDataModel.CableLocatorAddedEvent;
                Dictionary<string, string> analyticsData = new Dictionary<string, string>
                {
                    { AnalyticsDataModel.CableLocatorDeviceKey , DEFAULT_NAME }
                };
                AnalyticsDataModel.TrackEvent(eventName, analyticsData);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
#pragma warning restore 168
        }

        /// <summary>
        /// Calls the OnDisconnected event if it is not null whenever disconnected from the device
        /// </summary>
        private void InvokeOnDisconnected()
        {
#pragma warning disable 168
            try
            {
                if (OnDisconnected != null)
                {
                    OnDisconnected();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
#pragma warning restore 168
        }

        /// <summary>
        /// Calls the OnValueChanged event if it is not null whenever a value has changed on the device
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void InvokeOnValueChanged(IReadingDefinition oldValue, IReadingDefinition newValue)
        {
#pragma warning disable 168
            try
            {
                if (OnValueChanged != null)
                {
                    OnValueChanged(oldValue, newValue);
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
#pragma warning restore 168
        }

        /// <summary>
        /// Calls the OnValuesChanged event if it is not null whenever the device has reported new measurements.
        /// </summary>
        private void InvokeOnValuesChanged()
        {
#pragma warning disable 168
            try
            {
                if (OnValuesChanged != null)
                {
                    OnValuesChanged();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
#pragma warning restore 168
        }

        /// <summary>
        /// Called with one byte at a time from the DataReceived handler. A record is a header
        /// "HL,type,?,rowCount,category", rowCount data lines whose third comma field is "Key:
        /// Value", and a trailer starting "DL," that repeats the row count.
        /// </summary>
        private void ProcessReading(int chr)
        {
            //add the read character to the character buffer
            m_InputBuffer.Add((char)chr);
            //if the passed character equals a new line character
            if (m_InputBuffer.Last().ToString() == Environment.NewLine)
            {
                //create a string from the character buffer
                var input = new string(m_InputBuffer.ToArray());
                log.Debug(string.Format("{0} (T: {1})", input, Thread.CurrentThread.ManagedThreadId));

                // A buffer that does not start with "HL" is kept and keeps growing; it is only
                // discarded once it exceeds 250 characters and the latest character is not a line
                // feed.
                if (!input.StartsWith("HL"))
                    return;

                // The buffer ends with a line feed, so the split leaves an empty last element and
                // lines[lines.Length - 2] is the last complete line.
                string[] lines = input.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

                // Values are collected in a new dictionary that replaces the current one only
                // once the whole record has parsed.
                var currentValues = new Dictionary<string, IReading>();

                string[] headerLine = lines[0].Split(',');
                // This runs outside the try block, so a header with too few fields or a
                // non-numeric count throws to the DataReceived handler's catch and the buffer is
                // kept.
                int totalRows = int.Parse(headerLine[3]);
                string checknLen = lines[lines.Length - 2];
                // Example: "HL,MR,x,2,Marker", two data lines, then "DL,...,2,..." split into five
                // elements; element 3 is the trailer, it contains "2,", and parsing proceeds.
                // While only some lines have arrived, the check fails and the buffer waits.
                if (checknLen.StartsWith("DL,") && checknLen.Contains(totalRows.ToString() + ","))
                {
                    try
                    {
                        var caps = (MeasuringDeviceCapabilities)Model.Capabilities;
                        List<IReadingCategory> lstReadingCategory = caps.SupportedCategories.ToList();
                        List<IReadingDefinition> reading = caps.SupportedValues.ToList();
                        // Adds the values of the category named by the header's fifth field, such
                        // as "Marker" or "Splice", to the names that can be matched.
                        reading.AddRange(lstReadingCategory.Where(x => x.Name.Equals(headerLine[4])).SelectMany(x => x.SupportedValues));
                        if (headerLine[1].Equals("MR"))
                        {
                            var markEntries = new List<IReadingDefinition>();
                            for (int i = 1; i <= totalRows; ++i)
                            {
                                string[] line = lines[i].Split(',');
                                var attrVal = line[2].Split(':');
                                // Rows whose key is empty or a single space are skipped, so blank
                                // marker slots add nothing.
                                if (!attrVal[0].Equals("") && !attrVal[0].Equals(" "))
                                {
                                    attrVal[0] = attrVal[0].TrimEnd(' ');
                                    attrVal[1] = attrVal[1].TrimStart(' ');
                                    MeasurementReadingDefinition readingDef;
                                    var matchedReadings = reading.Where(x => x.Name.Equals(attrVal[0]));
                                    // An unknown key in a marker record becomes a new general
                                    // definition, which the category merge below may add to the
                                    // capabilities.
                                    if (matchedReadings == null || matchedReadings.Count() == 0)
                                    {
                                        readingDef = new MeasurementReadingDefinition() { Name = attrVal[0], AliasName = attrVal[0], MeasurementType = MeasurementType.GeneralMeasurement, MeasurementUnit = MeasurementUnit.None, UsedAsAttribute = false, UsedAsMeasurement = false };
                                    }
                                    else
                                    {
                                        readingDef = (MeasurementReadingDefinition)matchedReadings.FirstOrDefault();
                                        if (readingDef.MeasurementType == MeasurementType.Length)
                                        {
                                            var depthType = MeasurementUnit.Meter;
                                            var units = attrVal[1].Split(' ');
                                            // "ft-in" is tested before "in" because it also
                                            // contains "in". Any other unit text, such as "m",
                                            // keeps the Meter default.
                                            if (units[1].Contains("cm"))
                                            {
                                                depthType = MeasurementUnit.centimeter;
                                            }
                                            else if (units[1].Contains("ft-in"))
                                            {
                                                depthType = MeasurementUnit.FootInches;
                                            }
                                            else if (units[1].Contains("in"))
                                            {
                                                depthType = MeasurementUnit.inch;
                                            }
                                            // A new NumberFormatInfo uses invariant settings, so
                                            // "1.5" parses as 1.5 on any device locale. For "45
                                            // cm", units is ["45", "cm"], so 45 is converted from
                                            // centimeter to the definition's unit.
                                            double result = double.Parse(units[0], new NumberFormatInfo());
                                            attrVal[1] = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(result, depthType, readingDef.MeasurementUnit).ToString();
                                        }
                                    }
                                    // A key repeated within one record makes Add throw; the catch
                                    // logs it, the rest of the record is dropped and
                                    // OnValuesChanged is not raised.
                                    currentValues.Add(attrVal[0], new MeasurementReading() { Value = attrVal[1], TimeStamp = DateTime.UtcNow, Definition = readingDef });
                                    markEntries.Add(readingDef);
                                }
                            }
                            // The category takes its name from the header, so a new name creates a
                            // new category.
                            MeasurementReadingCategory markCategory = new MeasurementReadingCategory() { Name = headerLine[4], SupportedValues = markEntries };

                            IReadingCategory chckGrp = lstReadingCategory.Where(x => x.Name.Equals(headerLine[4])).FirstOrDefault();
                            if (chckGrp != null)
                            {
                                // The rebuilt category keeps only names seen in this record.
                                // Example: existing Marker [Model, Empalme] and a record with
                                // Model, Depth and Color give existing [Model] and new [Depth,
                                // Color]; Depth is top-level, so Marker becomes [Model, Color].
                                var existngMarkers = markCategory.SupportedValues.Where(x => chckGrp.SupportedValues.Select(n => n.Name).ToList().Contains(x.Name));
                                var newMarkers = markCategory.SupportedValues.Where(x => !chckGrp.SupportedValues.Select(n => n.Name).ToList().Contains(x.Name));
                                newMarkers = newMarkers.Where(x => !caps.SupportedValues.Select(n => n.Name).ToList().Contains(x.Name));
                                // Both queries already captured markEntries as their source, so
                                // replacing SupportedValues here does not change what AddRange
                                // reads.
                                markCategory.SupportedValues = new List<IReadingDefinition>(existngMarkers);
                                (markCategory.SupportedValues as List<IReadingDefinition>).AddRange(newMarkers);
                                lstReadingCategory[lstReadingCategory.IndexOf(chckGrp)] = markCategory;
                            }
                            else
                                lstReadingCategory.Add(markCategory);
                            caps.SupportedCategories = lstReadingCategory;
                            // Persists the learned categories on the port's receive thread, once
                            // for each marker record.
                            MeasuringSystem.Save();
                        }
                        else
                        {
                            // Non-marker records only take keys that are already defined, and they
                            // skip no blank keys, so every row needs a colon or the record fails.
                            for (int i = 1; i <= totalRows; ++i)
                            {
                                string[] line = lines[i].Split(',');
                                var attrVal = line[2].Split(':');
                                attrVal[0] = attrVal[0].TrimEnd(' ');
                                attrVal[1] = attrVal[1].TrimStart(' ');
                                var matchedReadings = reading.Where(x => x.Name.Equals(attrVal[0]));
                                if (matchedReadings != null && matchedReadings.Count() > 0)
                                {
                                    IReadingDefinition readingDef = reading.Where(x => x.Name.Equals(attrVal[0])).First();
                                    if (readingDef.MeasurementType == MeasurementType.Length)
                                    {
                                        var depthType = MeasurementUnit.Meter;
                                        var units = attrVal[1].Split(' ');
                                        if (units[1].Contains("cm"))
                                        {
                                            depthType = MeasurementUnit.centimeter;
                                        }
                                        else if (units[1].Contains("ft-in"))
                                        {
                                            depthType = MeasurementUnit.FootInches;
                                        }
                                        else if (units[1].Contains("in"))
                                        {
                                            depthType = MeasurementUnit.inch;
                                        }
                                        double result = double.Parse(units[0], new NumberFormatInfo());
                                        attrVal[1] = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(result, depthType, readingDef.MeasurementUnit).ToString();
                                    }
                                    // The dictionary key is the trimmed field name, as in the
                                    // marker branch, so lookups use the name.
                                    currentValues.Add(attrVal[0], new MeasurementReading() { Value = attrVal[1], TimeStamp = DateTime.UtcNow, Definition = readingDef });
                                }
                            }
                        }
                        m_CurrentValues = currentValues;
                        // Raised directly rather than through InvokeOnValuesChanged, so a throwing
                        // handler is caught by the catch below instead.
                        OnValuesChanged?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    finally
                    {
                        // Runs after every complete record, whether it parsed or failed, so the
                        // next "HL" starts a fresh buffer.
                        m_InputBuffer = new List<char>();
                    }
                }
            }
            else if (m_InputBuffer.Count > 250)
                m_InputBuffer = new List<char>();
        }

        private string Xor(string input)
        {
            // XORs the character codes and formats the result as at least two uppercase hex
            // digits, for example "AB" gives 0x41 ^ 0x42 = 0x03, which is "03". Empty input
            // throws, because First has no element.
            return input.Skip(1).Aggregate((int)input.First(), (l, r) => l ^ r).ToString("X2");
        }
        #endregion IMeasuringDevice Members

        #region IMeasuringDevice Members

        /// <summary>
        /// Connection state, the buffer and current values are not written, so a restored device
        /// starts disconnected with no readings.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", m_strName);
            info.AddValue("Port", m_btPort);
            info.AddValue("Model", m_Model);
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

        public IVirtualPort Port
        {
            get
            {
                return m_btPort;
            }
            set
            {
                // Any IVirtualPort that is not a BluetoothPort throws InvalidCastException here.
                m_btPort = (BluetoothPort)value;
            }
        }

        public IMeasuringDeviceModel Model
        {
            get
            {
                return m_Model;
            }
        }

        public IMeasuringDeviceDriver Driver
        {
            // All instances share the driver singleton, and MeasuringSystem below is the system
            // that ProcessReading saves.
            get { return Dynatel3MCableLocatorDeviceDriver.Instance; }
        }

        public IMeasuringSystem MeasuringSystem
        {
            get { return Dynatel3MCableLocatorDeviceDriver.Instance.MeasuringSystem; }
        }

        public string Accuracy
        {
            get;
            private set;
        }

        public void Connect()
        {
            try
            {
                // When the address is not bonded, a temporary SPP port is opened on a background
                // task; if the address is bonded afterwards, that task raises OnConnected on its
                // own. Open errors there are ignored, and the temporary port is always closed.
                if (!m_btPort.IsBonded())
                {
                    Task task = new Task(() =>
                    {
                        BluetoothPort bluetoothPort = new BluetoothPort(m_btPort.Address, "-1", BluetoothConnectionType.SerialPortProfile);
                        try
                        {
                            bluetoothPort.Open();
                        }
                        catch (Exception) { }
                        finally
                        {
                            if (bluetoothPort.IsBonded())
                            {
                                m_bConnected = true;
                                InvokeOnConnected();
                            }
                            bluetoothPort.Close();
                        }
                    });
                    task.Start();
                }
                // Runs without waiting for the background task, so the main port is opened while
                // bonding may still be in progress.
                m_btPort.Open();

                if (m_HandlersPort != m_btPort)
                {
                    m_HandlersPort = m_btPort;

                    m_btPort.DataReceived += new SerialDataReceivedEventHandler((sender, e) =>
                    {
                        try
                        {

                            // Each event reads a single byte, so ProcessReading receives the stream
                            // one character per event.
                            int chr = m_btPort.ReadByte();
                            ProcessReading(chr);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    });

                    m_btPort.OnConnected += (strName, strAddress) =>
                    {
                        m_bConnected = true;
                        InvokeOnConnected();
                    };

                    m_btPort.OnDisconnected += (strName, strAddress) =>
                    {
                        // The port reports a string address, which is converted to the port's long
                        // form so disconnects of other devices are ignored.
                        if (m_btPort.Address == SystemUtilities.SysUtil.ConvertBluetoothAddressToLong(strAddress))
                        {
                            m_bConnected = false;
                            InvokeOnDisconnected();
                        }
                    };
                }
                // OnConnected can therefore fire several times for one Connect: here, from the
                // port's own event and from the bonding task.
                m_bConnected = true;
                InvokeOnConnected();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Failures are logged and rethrown, so callers see them; a null port fails here as
                // well.
                throw;
            }
        }

        public void Disconnect()
        {
            try
            {
                m_btPort.Close();
                m_bConnected = false;
                // If Close throws, the flag and event are skipped and the exception reaches the
                // caller.
                InvokeOnDisconnected();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw;
            }
        }

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public void ClearValues()
        {
            // After this, GetValue and GetValues return null until the next record is parsed into
            // a new dictionary.
            m_CurrentValues = null;
        }

        public IReading GetValue(string Name)
        {
            try
            {
                if (m_CurrentValues == null)
                    return null;
                // A missing key throws KeyNotFoundException, which is logged and turned into null.
                return m_CurrentValues[Name];
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
                return null;
            }
        }

        public IEnumerable<IReading> GetValues()
        {
            IEnumerable<IReading> values = null;
            try
            {
                if (m_CurrentValues == null)
                    return null;
                // Copies the values into a list, so callers get a snapshot that later records do
                // not change. Returns null when there is no dictionary or on error, and an empty
                // list when the dictionary is empty.
                values = m_CurrentValues.Keys.Select(GetValue).Where(v => v != null).ToList();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return values;
        }



        public event MeasuringDeviceEvents.OnConnectedHandler OnConnected;

        public event MeasuringDeviceEvents.OnDisconnectedHandler OnDisconnected;

        public event MeasuringDeviceEvents.OnValueChangedHandler OnValueChanged;

        /// <summary>
        /// Raised on the thread that runs the port's DataReceived handler, once for each record
        /// that parses fully.
        /// </summary>
        public event MeasuringDeviceEvents.OnValuesChangedHandler OnValuesChanged;

        #endregion IMeasuringDevice Members
    }
}
