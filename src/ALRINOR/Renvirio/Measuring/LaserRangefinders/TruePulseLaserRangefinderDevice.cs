/*
 * Turns the rangefinder's Bluetooth byte stream into four measurement readings and exposes them
 * through the measuring-device interfaces. Connect builds a fresh BluetoothPort from the stored
 * address and subscribes to it. Each DataReceived event then feeds one byte to ProcessReading,
 * which buffers characters until a newline, splits the line on commas, converts fields to metres
 * and radians, stores them in a new dictionary and raises OnValuesChanged. Consumers pull results
 * with GetValue or GetValues until the next complete line replaces them or ClearValues empties
 * them. Name, port, model and accuracy survive serialization through GetObjectData and the
 * matching protected constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Ports;

using log4net;

namespace ALRINOR.Renvirio.Measuring.LaserRangefinders
{
    [Serializable]
    public class TruePulseLaserRangefinderDevice : ISerializable, IMeasuringDevice, IMeasuringDeviceEvents
    {
        /// <summary>
        /// Used as the fallback when a deserialized name is null or empty, and always sent as the
        /// analytics device property, whatever Name is set to.
        /// </summary>
        private const String DEFAULT_NAME = "Laser Technology True Pulse";
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Public Events

        public event MeasuringDeviceEvents.OnConnectedHandler OnConnected;
        public event MeasuringDeviceEvents.OnDisconnectedHandler OnDisconnected;
        public event MeasuringDeviceEvents.OnValueChangedHandler OnValueChanged;
        public event MeasuringDeviceEvents.OnValuesChangedHandler OnValuesChanged;

        #endregion Public Events

        #region Private Properties

        /// <summary>
        /// Set by Connect, by the port's OnConnected handler and after a successful Open; cleared
        /// by Disconnect and by a disconnect event whose address matches this port.
        /// </summary>
        private bool m_bConnected;
        private BluetoothPort m_btPort;
        /// <summary>
        /// Null until the first complete line is parsed and again after ClearValues; GetValue and
        /// GetValues return null in that state.
        /// </summary>
        private Dictionary<String, IReading> m_CurrentValues;
        private IMeasuringDeviceModel m_Model;
        private String m_strName = DEFAULT_NAME;
        /// <summary>
        /// Collects characters across DataReceived events until a newline arrives; it is replaced
        /// with an empty list after every line, whether parsing succeeded or not.
        /// </summary>
        private List<Char> m_InputBuffer = new List<Char>();

        #endregion Private Properties

        #region Construction

        public TruePulseLaserRangefinderDevice(String name = DEFAULT_NAME)
        {
            // Both branches of the conditional yield name, so the stored name is always the
            // argument.
            m_strName = (name != DEFAULT_NAME) ? name : DEFAULT_NAME;

            // The four definition names here must match the strings ProcessReading looks up with
            // Single, which throws unless exactly one definition has that name.
            IMeasuringDeviceCapabilities capabilities = new MeasuringDeviceCapabilities()
            {
                StreamingInterval = Double.NaN,
                TriggeringCapability = MeasurementTriggeringCapability.External,
                SupportedValues = new List<IReadingDefinition>()
                {
                    new MeasurementReadingDefinition() { Name = "Horizontal Distance", AliasName = "Horizontal Distance", MeasurementType = MeasurementType.Distance, MeasurementUnit = MeasurementUnit.Meter, UsedAsAttribute = true, UsedAsMeasurement = true},
                    new MeasurementReadingDefinition() { Name = "Azimuth", AliasName = "Azimuth", MeasurementType = MeasurementType.Direction, MeasurementUnit = MeasurementUnit.Radian, UsedAsAttribute = true, UsedAsMeasurement = true},
                    new MeasurementReadingDefinition() { Name = "Inclination", AliasName = "Inclination", MeasurementType = MeasurementType.Inclination, MeasurementUnit = MeasurementUnit.Radian, UsedAsAttribute = true, UsedAsMeasurement = true},
                    new MeasurementReadingDefinition() { Name = "Slope", AliasName = "Slope", MeasurementType = MeasurementType.Height, MeasurementUnit = MeasurementUnit.Meter, UsedAsAttribute = true, UsedAsMeasurement = true},
                }
            };

            // Stored as an opaque string and written out by GetObjectData under the "Accuracy"
            // key.
            this.Accuracy = "B:1080/D:200+0";

            m_Model = new TruePulseLaserRangefinderModel()
            {
                Name = m_strName,
                Description = "TruPulse 360B",
                Manufacturer = "LTI",
                Capabilities = capabilities
            };
        }

        /// <summary>
        /// Restores only the keys written by GetObjectData; any key that is absent leaves its field
        /// at its default, so Port and Model can be null and Accuracy unset. The field initializer
        /// still creates an empty input buffer here.
        /// </summary>
        protected TruePulseLaserRangefinderDevice(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator sEnum = info.GetEnumerator();

            while (sEnum.MoveNext())
            {
                SerializationEntry set = sEnum.Current;

                if (set.Name == "Name")
                {
                    // A null or empty stored name falls back to DEFAULT_NAME, so Name is never
                    // empty after deserialization.
                    this.m_strName = info.GetString("Name");
                    if (String.IsNullOrEmpty(m_strName))
                    {
                        m_strName = DEFAULT_NAME;
                    }
                }
                else if (set.Name == "Port")
                {
                    // The "as" casts give null rather than throwing when a stored value has
                    // another type.
                    this.m_btPort = set.Value as BluetoothPort;
                }
                else if (set.Name == "Model")
                {
                    this.m_Model = set.Value as IMeasuringDeviceModel;
                }
                else if (set.Name == "Accuracy")
                {
                    this.Accuracy = set.Value as String;
                }
            }
        }

        #endregion Construction

        #region Private Methods

        /// <summary>
        /// A subscriber that throws is logged, and the analytics event is then skipped for that
        /// connection, because both sit in the same try block.
        /// </summary>
        private void InvokeOnConnected()
        {
            try
            {
                this.OnConnected?.Invoke();

                Dictionary<String, String> properties = new Dictionary<string, string>();

                properties.Add(AnalyticsDataModel.LaserRangeFinderDeviceKey, TruePulseLaserRangefinderDevice.DEFAULT_NAME);

                AnalyticsDataModel.TrackEvent(AnalyticsDataModel.LaserRangeFinderAddedEvent, properties);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        private void InvokeOnDisconnected()
        {
            try
            {
                this.OnDisconnected?.Invoke();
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
                this.OnValueChanged?.Invoke(oldValue, newValue);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        private void InvokeOnValuesChanged()
        {
            try
            {
                this.OnValuesChanged?.Invoke();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Called once per byte. Nothing is parsed until the last character is a newline; on
        /// Android Environment.NewLine is the single character '\n', so a one-character string can
        /// match it.
        /// </summary>
        private void ProcessReading(Int32 chr)
        {
            this.m_InputBuffer.Add((Char)chr);
            if (this.m_InputBuffer.Last().ToString() == Environment.NewLine)
            {
                try
                {
                    // The readings are collected in a new dictionary that is published only once
                    // all four are stored. If a field fails, the previous readings stay visible
                    // through GetValue, while OnValuesChanged is not raised.
                    Dictionary<string, IReading> newValues = new Dictionary<string, IReading>();
                    // Everything from the first '*' to the end of the buffer is dropped, including
                    // any carriage return before the newline. A line with no '*' gives -1 here,
                    // RemoveRange throws, and the error is logged before the finally block resets
                    // the buffer.
                    Int32 nIndex = this.m_InputBuffer.IndexOf('*');
                    this.m_InputBuffer.RemoveRange(nIndex, this.m_InputBuffer.Count - nIndex);
                    String strResult = new String(this.m_InputBuffer.ToArray());
                    log.Debug(String.Format("{0} (T: {1})", strResult, Thread.CurrentThread.ManagedThreadId));
                    // StringSplitOptions.None keeps empty fields, so each value stays at a fixed
                    // index: 2 and 3 are horizontal distance and its unit, 4 is azimuth, 6 is
                    // inclination, and 8 and 9 are slope distance and its unit. A line with fewer
                    // than ten fields throws IndexOutOfRangeException, which is caught below.
                    String[] arrResults = strResult.Split(new String[] { "," }, StringSplitOptions.None);

                    Double dbValue = Double.NaN;
                    if (arrResults[2] != "")
                    {
                        // A fresh NumberFormatInfo is culture-independent, so '.' is parsed as the
                        // decimal point whatever the phone's locale. An empty field leaves the
                        // value NaN, and NaN passes through the unit conversion.
                        dbValue = Double.Parse(arrResults[2], new System.Globalization.NumberFormatInfo());
                    }
                    // "M" or an empty unit means the value is already in metres. Any unit letter
                    // other than F or Y is left unconverted.
                    if (arrResults[3] != "" && arrResults[3] != "M")
                    {
                        if (arrResults[3] == "F")
                        {
                            dbValue = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(dbValue, MeasurementUnit.Feet, MeasurementUnit.Meter);
                        }
                        else if (arrResults[3] == "Y")
                        {
                            // Yards are first turned into feet and then reuse the feet-to-metre
                            // conversion; for example, 10 Y becomes 30 feet before ConvertValue.
                            dbValue = dbValue * 3;
                            dbValue = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(dbValue, MeasurementUnit.Feet, MeasurementUnit.Meter);
                        }
                    }
                    IReadingDefinition readingDef = Model.Capabilities.SupportedValues.Single(v => v.Name == "Horizontal Distance");
                    IReading reading = new MeasurementReading()
                    {
                        Definition = readingDef,
                        TimeStamp = DateTime.UtcNow,
                        Value = dbValue,
                    };
                    newValues.Add("Horizontal Distance", reading);

                    dbValue = Double.NaN;
                    if (arrResults[4] != "")
                    {
                        dbValue = Double.Parse(arrResults[4], new System.Globalization.NumberFormatInfo());
                        // Degrees to radians; for example, an azimuth of 90 becomes 90·π/180 ≈
                        // 1.5708.
                        dbValue = (dbValue * Math.PI) / 180;
                    }

                    readingDef = Model.Capabilities.SupportedValues.Single(v => v.Name == "Azimuth");
                    reading = new MeasurementReading()
                    {
                        Definition = readingDef,
                        TimeStamp = DateTime.UtcNow,
                        Value = dbValue,
                    };
                    newValues.Add("Azimuth", reading);

                    dbValue = Double.NaN;
                    if (arrResults[6] != "")
                    {
                        dbValue = Double.Parse(arrResults[6], new System.Globalization.NumberFormatInfo());
                        // Same conversion for inclination; for example, -45 becomes about -0.7854,
                        // so the sign is kept.
                        dbValue = (dbValue * Math.PI) / 180;
                    }

                    readingDef = Model.Capabilities.SupportedValues.Single(v => v.Name == "Inclination");
                    reading = new MeasurementReading()
                    {
                        Definition = readingDef,
                        TimeStamp = DateTime.UtcNow,
                        Value = dbValue,
                    };
                    newValues.Add("Inclination", reading);

                    dbValue = Double.NaN;
                    if (arrResults[8] != "")
                    {
                        dbValue = Double.Parse(arrResults[8], new System.Globalization.NumberFormatInfo());
                    }
                    // Slope distance uses the same unit rules as horizontal distance, but reads
                    // its unit from field 9.
                    if (arrResults[9] != "" && arrResults[9] != "M")
                    {
                        if (arrResults[9] == "F")
                        {
                            dbValue = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(dbValue, MeasurementUnit.Feet, MeasurementUnit.Meter);
                        }
                        else if (arrResults[9] == "Y")
                        {
                            dbValue = dbValue * 3;
                            dbValue = ALRINOR.Renvirio.Devices.Utilities.ConvertValue(dbValue, MeasurementUnit.Feet, MeasurementUnit.Meter);
                        }
                    }

                    readingDef = Model.Capabilities.SupportedValues.Single(v => v.Name == "Slope");
                    reading = new MeasurementReading()
                    {
                        Definition = readingDef,
                        TimeStamp = DateTime.UtcNow,
                        Value = dbValue,
                    };
                    newValues.Add("Slope", reading);
                    this.m_CurrentValues = newValues;

                    // Raised only after all four readings are stored, so subscribers that call
                    // GetValues here see a complete set.
                    InvokeOnValuesChanged();
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
                finally
                {
                    // Runs on success and on every caught error, so one malformed line never
                    // corrupts the next.
                    this.m_InputBuffer = new List<char>();
                }
            }
        }

        #endregion Private Methods

        #region ISerializable implementation

        /// <summary>
        /// Key names must match the strings the deserialization constructor compares against; the
        /// current readings and the input buffer are not saved.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this.m_strName);
            info.AddValue("Port", this.m_btPort);
            info.AddValue("Model", this.m_Model);
            info.AddValue("Accuracy", this.Accuracy);
        }

        #endregion

        #region IMeasuringDevice Implementation

        public String Name
        {
            get { return this.m_strName; }
            set { this.m_strName = value; }
        }

        public IVirtualPort Port
        {
            get { return this.m_btPort; }
            // The explicit cast throws InvalidCastException for any IVirtualPort that is not a
            // BluetoothPort; null passes through.
            set { this.m_btPort = (BluetoothPort)value; }
        }

        public IMeasuringDeviceModel Model
        {
            get { return this.m_Model; }
        }

        public IMeasuringDeviceDriver Driver
        {
            // Every instance shares the same driver singleton, and MeasuringSystem below comes
            // from it.
            get { return TruePulseLaserRangefinderDeviceDriver.Instance; }
        }

        public IMeasuringSystem MeasuringSystem
        {
            get { return TruePulseLaserRangefinderDeviceDriver.Instance.MeasuringSystem; }
        }

        public String Accuracy
        {
            get;
            private set;
        }

        #endregion IMeasuringDevice Implementation

        #region IMeasuringDeviceEvents

        /// <summary>
        /// Needs Port to have been set or deserialized first, because only its Address is reused.
        /// With a null port the NullReferenceException is logged and rethrown to the caller.
        /// </summary>
        public void Connect()
        {
            try
            {
                if (this.IsConnected())
                {
                    return;
                }

                // A new port object replaces the stored one each time, so the handlers below
                // attach to that new instance.
                this.m_btPort = new BluetoothPort(this.m_btPort.Address, "-1", BluetoothConnectionType.Standard);

                this.m_btPort.DataReceived += (sender, e) =>
                {
                    try
                    {
                        // Each DataReceived event consumes exactly one byte, so characters reach
                        // ProcessReading one at a time and in order.
                        int value = this.m_btPort.ReadByte();

                        this.ProcessReading(value);
                    }
                    catch (Exception exp)
                    {
                        TruePulseLaserRangefinderDevice.log.Error(exp);
                    }
                };

                this.m_btPort.OnConnected += (strName, strAddress) =>
                {
                    try
                    {
                        this.m_bConnected = true;

                        InvokeOnConnected();
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                    }
                };
                this.m_btPort.OnDisconnected += (strName, strAddress) => 
                {
                    try
                    {
                        // The event reports the address as a string. Converting it to the port's
                        // numeric form ignores disconnects from other devices.
                        if (this.m_btPort.Address == SystemUtilities.SysUtil.ConvertBluetoothAddressToLong(strAddress))
                        {
                            this.m_bConnected = false;
                            InvokeOnDisconnected();
                        }
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                    }
                };

                // If Open leaves the port closed, the flag stays false until the port's
                // OnConnected handler sets it.
                this.m_btPort.Open();
                if (this.m_btPort.IsOpen == true)
                {
                    this.m_bConnected = true;
                    InvokeOnConnected();
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Any exception, including a NullReferenceException when no port exists, is logged and
        /// rethrown; the flag and event are skipped in that case.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                this.m_btPort.Close();
                this.m_bConnected = false;
                InvokeOnDisconnected();
            }
            catch (Exception e)
            {
                log.Error(e);
                throw;
            }
        }

        public Boolean IsConnected()
        {
            return this.m_bConnected;
        }

        /// <summary>
        /// Readings reappear only when the next complete line is parsed.
        /// </summary>
        public void ClearValues()
        {
            this.m_CurrentValues = null;
        }

        /// <summary>
        /// An unknown name makes the indexer throw KeyNotFoundException, which is logged and turned
        /// into null.
        /// </summary>
        public IReading GetValue(String Name)
        {
            try
            {
                if (this.m_CurrentValues == null)
                {
                    return null;
                }

                return this.m_CurrentValues[Name];
            }
            catch (Exception e)
            {
                log.Error(null, e);
                return null;
            }
        }

        public IEnumerable<IReading> GetValues()
        {
            IEnumerable<IReading> enReadings = null;
            try
            {
                if (this.m_CurrentValues == null)
                {
                    return null;
                }

                // GetValue reads the field again for every key, so nulls are filtered out. ToList
                // materialises the result before returning, and any exception leaves null.
                enReadings = this.m_CurrentValues.Keys.Select(GetValue).Where(v => v != null).ToList();
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return enReadings;
        }

        #endregion IMeasuringDeviceEvents
    }
}
