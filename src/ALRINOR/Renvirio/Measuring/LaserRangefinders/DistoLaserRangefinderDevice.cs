/*
 * Presents one DISTO laser meter, found through the SDK's shared DeviceManager, to the app as an
 * IMeasuringDevice. Connect looks for an available device whose name starts with Name; if there is
 * none, it starts discovery and connects once a match turns up. The SDK then calls
 * OnConnectionStateChanged, which subscribes OnDataReceived and raises OnConnected. Incoming
 * packets are turned on a background task into m_CurrentValues, keyed by reading name, and
 * OnValuesChanged tells listeners to read them through GetValue or GetValues. An error or a lost
 * link clears m_bConnected and raises OnDisconnected; after an unexpected drop, discovery restarts
 * so the meter reconnects.
 */
using Android.App;
using CH.Alrinor.Sdk.Commands;
using CH.Alrinor.Sdk.Devices;
using CH.Alrinor.Sdk.ErrorHandling;
using CH.Alrinor.Sdk.Listeners;
using static CH.Alrinor.Sdk.Types;
using log4net;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SurveyDevices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using static ALRINOR.Renvirio.Measuring.MeasuringDeviceEvents;

namespace ALRINOR.Renvirio.Measuring.LaserRangefinders
{
    [Serializable]
    public class DistoLaserRangefinderDevice : Java.Lang.Object, ISerializable, IMeasuringDevice, CH.Alrinor.Sdk.Devices.Device.IConnectionListener, IErrorListener
    {
        #region Events
        public event OnConnectedHandler OnConnected;

        public event OnDisconnectedHandler OnDisconnected;

        public event OnValueChangedHandler OnValueChanged;

        public event OnValuesChangedHandler OnValuesChanged;
        #endregion
        #region Constants
        private const string DEFAULT_NAME = "Alrinor DISTO";
        #endregion
        #region Member Variables

        /// <summary>
        /// Set true only by Connect when the device is already connected or by the Connected
        /// callback. Disconnect, OnError, Dispose and the Disconnected callback set it false, and
        /// IsConnected reports it.
        /// </summary>
        private bool m_bConnected = false;
        private string m_strName = DEFAULT_NAME;
        /// <summary>
        /// Replaced with a new dictionary when a measurement starts instead of being cleared. After
        /// ClearValues it is null, and GetValue and GetValues then return null until the next
        /// measurement arrives.
        /// </summary>
        private Dictionary<string, IReading> m_CurrentValues = new Dictionary<string, IReading>();

        #region SerializableMembers
        /// <summary>
        /// Name, this port and the model are the only state saved by GetObjectData; everything else
        /// is rebuilt at runtime.
        /// </summary>
        private BluetoothPort m_btPort;
        private IMeasuringDeviceModel m_Model;
        #endregion
        #region MeasuringMembers
        /// <summary>
        /// Kept between calls because BLE meters send a value and its unit in separate packets, so
        /// the value must wait here for the unit packet.
        /// </summary>
        private MeasuredValue m_distanceValue = null;
        private MeasuredValue m_inclinationValue = null;
        private List<char> m_InputBuffer = new List<char>();
        private Task m_dataTask = Task.CompletedTask;
        private readonly object m_dataLock = new object();
        #endregion
        #region SDK
        /// <summary>
        /// The SDK device picked by Connect; it stays null until a device with a matching name has
        /// been found.
        /// </summary>
        private CH.Alrinor.Sdk.Devices.Device m_currentDevice = null;
        #endregion
        #endregion

        #region Constructor & Dispose
        /// <summary>
        /// The Name strings of the three reading definitions are the keys that OnDataReceived looks
        /// up with Single. Renaming one makes Single throw, and that packet is then logged and
        /// dropped.
        /// </summary>
        public DistoLaserRangefinderDevice(string name = DEFAULT_NAME)
        {
            try
            {
                m_strName = ((name == DEFAULT_NAME) ? DEFAULT_NAME : name);

                // StreamingInterval is NaN and triggering is Unlimited, so each reading comes from
                // a measurement taken on the meter instead of a fixed stream.
                IMeasuringDeviceCapabilities capabilities = new MeasuringDeviceCapabilities()
                {
                    StreamingInterval = double.NaN,
                    TriggeringCapability = MeasurementTriggeringCapability.Unlimited,
                    SupportedValues = new List<IReadingDefinition>()
                    {
                        new MeasurementReadingDefinition()
                        {
                            Name = "Horizontal Distance",
                            AliasName = "Horizontal Distance",
                            MeasurementType = MeasurementType.Distance,
                            MeasurementUnit = MeasurementUnit.Meter,
                            UsedAsAttribute = true,
                            UsedAsMeasurement = true
                        },new MeasurementReadingDefinition()
                        {
                            Name = "Azimuth",
                            AliasName = "Azimuth",
                            MeasurementType = MeasurementType.Angle,
                            MeasurementUnit = MeasurementUnit.Degree,
                            UsedAsAttribute = true,
                            UsedAsMeasurement = true
                        },new MeasurementReadingDefinition()
                        {
                            Name = "Inclination",
                            AliasName = "Inclination",
                            MeasurementType = MeasurementType.Inclination,
                            MeasurementUnit = MeasurementUnit.Degree,
                            UsedAsAttribute = true,
                            UsedAsMeasurement = true
                        }
                    }
                };

                this.Accuracy = "D:3+0.5";
                this.m_Model = new DistoLaserRangefinderModel()
                {
                    Name = this.m_strName,
                    Description = "DISTO",
                    Manufacturer = DEFAULT_NAME,
                    Capabilities = capabilities
                };

                // The DeviceManager is shared, so the instance created last receives the
                // manager-level errors.
                DistoLaserRangefinderDeviceDriver.DeviceManager.ErrorListener = this;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Walks the stored entries instead of asking for each key, so a missing key is skipped
        /// instead of throwing. An empty or missing name falls back to DEFAULT_NAME, and the
        /// capabilities come from the restored model.
        /// </summary>
        protected DistoLaserRangefinderDevice(SerializationInfo info, StreamingContext context)
        {
            try
            {
                SerializationInfoEnumerator enumerator = info.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    SerializationEntry entry = enumerator.Current;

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
                        m_btPort = entry.Value as BluetoothPort;
                    }
                    else if (entry.Name == "Model")
                    {
                        m_Model = entry.Value as IMeasuringDeviceModel;
                    }
                }

                DistoLaserRangefinderDeviceDriver.DeviceManager.ErrorListener = this;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Clears the flag and drops the link, but unlike Disconnect it does not raise
        /// OnDisconnected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                m_bConnected = false;
                DistoLaserRangefinderDeviceDriver.DeviceManager.FoundAvailableDevice -= OnAvailableDeviceFound;
                if (this.m_currentDevice != null)
                    this.m_currentDevice.ReceiveData -= OnDataReceived;
                this.m_currentDevice?.Disconnect();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        #region Events
        /// <summary>
        /// Exceptions from subscribers are logged and swallowed here. If a handler throws, the
        /// analytics event is skipped, and that event always carries DEFAULT_NAME, not the instance
        /// Name.
        /// </summary>
        private void InvokeOnConnected()
        {
            try
            {
                OnConnected?.Invoke();
                AnalyticsDataModel.TrackEvent(AnalyticsDataModel.LaserRangeFinderAddedEvent, new Dictionary<string, string> { { AnalyticsDataModel.LaserRangeFinderDeviceKey, DEFAULT_NAME } });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InvokeOnDisconnected()
        {
            try
            {
                OnDisconnected?.Invoke();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InvokeOnValueChanged(IReadingDefinition oldValue, IReadingDefinition newValue)
        {
            try
            {
                OnValueChanged?.Invoke(oldValue, newValue);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InvokeOnValuesChanged()
        {
            try
            {
                OnValuesChanged?.Invoke();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
        #region Driver Related

        /// <summary>
        /// Collects one character at a time. When the last character equals Environment.NewLine,
        /// which is the single character "\n" on Android so a one-character string can match, the
        /// values are reset to an empty set and listeners are told. The finally block always
        /// empties the buffer, even if that step fails.
        /// </summary>
        private void ProcessReading(int chr)
        {
            m_InputBuffer.Add((char)chr);

            if (m_InputBuffer.Last().ToString() == Environment.NewLine)
            {
                try
                {
                    m_CurrentValues = new Dictionary<string, IReading>();
                    InvokeOnValuesChanged();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                finally
                {
                    m_InputBuffer = new List<char>();
                }
            }
        }

        /// <summary>
        /// The SDK callback queues the packet behind the previous one and returns at once. Any
        /// exception raised while parsing is logged inside the task and the packet is lost.
        /// </summary>
        private void OnDataReceived(object sender, ReceivedDataEventArgs e)
        {
            lock (m_dataLock) m_dataTask = m_dataTask.ContinueWith(_ =>
            {
                try
                {
                    // Yeti packets tagged IMU_BASIC_MEASUREMENTS carry distance, inclination and
                    // their units together, so a complete reading set is built and published from
                    // this one packet.
                    if (e.P0.DataPacket is ReceivedYetiDataPacket)
                    {
                        var receivedDataPacket = (ReceivedYetiDataPacket)e.P0.DataPacket;
                        if (receivedDataPacket != null && receivedDataPacket.DataId == "IMU_BASIC_MEASUREMENTS")
                        {
                            #region Yeti

                            var currentValues = new Dictionary<string, IReading>();
                            float dbDistance = receivedDataPacket.BasicMeasurements.Distance;
                            m_distanceValue = new MeasuredValue(dbDistance);
                            short sDistanceUnit = receivedDataPacket.BasicMeasurements.DistanceUnit;
                            m_distanceValue.Unit = sDistanceUnit;
                            // The reported distance is ConvertedValue, produced by ConvertDistance
                            // after the packet's unit code has been set.
                            m_distanceValue.ConvertDistance();

                            IReadingDefinition readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Horizontal Distance");
                            MeasurementReading reading = new MeasurementReading() { Definition = readingDefinition, TimeStamp = DateTime.UtcNow, Value = m_distanceValue.ConvertedValue };

                            float dbInclination = receivedDataPacket.BasicMeasurements.Inclination;
                            m_inclinationValue = new MeasuredValue(dbInclination);
                            short sInclinationUnit = receivedDataPacket.BasicMeasurements.InclinationUnit;
                            m_inclinationValue.Unit = sInclinationUnit;
                            m_inclinationValue.ConvertDistance();

                            // Math.Cos takes radians and here gets the raw inclination. For
                            // example, a distance of 10 and an inclination of 0.5 give 10 × cos
                            // 0.5 ≈ 8.78. An inclination of exactly 0 keeps the plain converted
                            // distance.
                            if (dbInclination != 0.0)
                            {
                                reading.Value = m_distanceValue.ConvertedValue * Math.Cos(dbInclination);
                            }

                            // Add throws on a duplicate key, which cannot happen here because the
                            // dictionary was created new for this packet.
                            currentValues.Add("Horizontal Distance", reading);

                            readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Inclination");
                            reading = new MeasurementReading() { Definition = readingDefinition, TimeStamp = DateTime.UtcNow, Value = m_inclinationValue.ConvertedValue };
                            currentValues.Add("Inclination", reading);

                            m_CurrentValues = currentValues;
                            InvokeOnValuesChanged();
                            #endregion
                        }
                    }
                    else if (e.P0.DataPacket is ReceivedBleDataPacket)
                    {
                        var receivedDataPacket = (ReceivedBleDataPacket)e.P0.DataPacket;
                        if (receivedDataPacket != null)
                        {
                            switch (receivedDataPacket.DataId)
                            {
                                case "DS_DISTANCE":
                                    // Only the distance packet starts a new dictionary, so the
                                    // inclination readings that follow are added to the same set.
                                    m_CurrentValues = new Dictionary<string, IReading>();

                                    float dbDistance = receivedDataPacket.Distance;
                                    m_distanceValue = new MeasuredValue(dbDistance);
                                    break;
                                case "DS_DISTANCE_UNIT":
                                    if (m_distanceValue != null)
                                    {
                                        short sDistanceUnit = receivedDataPacket.DistanceUnit;
                                        m_distanceValue.Unit = sDistanceUnit;
                                        m_distanceValue.ConvertDistance();

                                        IReadingDefinition readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Horizontal Distance");
                                        MeasurementReading reading = new MeasurementReading() { Definition = readingDefinition, TimeStamp = DateTime.UtcNow, Value = m_distanceValue.ConvertedValue };
                                        // A second DS_DISTANCE_UNIT without a new DS_DISTANCE
                                        // makes Add throw on the existing key; the outer catch
                                        // logs it.
                                        m_CurrentValues.Add("Horizontal Distance", reading);

                                        // BLE models whose name contains "D2" publish after the
                                        // distance alone, while other models wait until the
                                        // inclination unit arrives.
                                        if (m_currentDevice.DeviceType == DeviceType.Ble && m_currentDevice.ModelName.Contains("D2"))
                                        {
                                            InvokeOnValuesChanged();
                                        }
                                    }
                                    break;
                                case "DS_INCLINATION":
                                    // Does not reset the dictionary, so the inclination joins the
                                    // distance reading that is already stored.
                                    float dbInclination = receivedDataPacket.Inclination;
                                    m_inclinationValue = new MeasuredValue(dbInclination);
                                    break;
                                case "DS_INCLINATION_UNIT":
                                    if (m_inclinationValue != null)
                                    {
                                        short sInclinationUnit = receivedDataPacket.DistanceUnit;
                                        m_inclinationValue.Unit = sInclinationUnit;

                                        IReadingDefinition readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Inclination");
                                        // The BLE inclination is reported as OriginalValue; the
                                        // unit code is stored, but ConvertDistance is not called
                                        // on this path.
                                        MeasurementReading reading = new MeasurementReading() { Definition = readingDefinition, TimeStamp = DateTime.UtcNow, Value = m_inclinationValue.OriginalValue };
                                        m_CurrentValues.Add("Inclination", reading);

                                        // Horizontal Distance is removed before it is added again,
                                        // because Add would throw on the existing key. It is
                                        // rebuilt from the converted distance and the inclination
                                        // in degrees, for example 5 × cos 20° ≈ 4.70. If no
                                        // distance has arrived yet, m_distanceValue is null, and
                                        // the exception is logged.
                                        if (m_inclinationValue.OriginalValue != 0)
                                        {
                                            m_CurrentValues.Remove("Horizontal Distance");

                                            readingDefinition = Model.Capabilities.SupportedValues.Single(v => v.Name == "Horizontal Distance");
                                            reading = new MeasurementReading() { Definition = readingDefinition, TimeStamp = DateTime.UtcNow, Value = m_distanceValue.ConvertedValue * Math.Cos(m_inclinationValue.OriginalValue * Math.PI / 180.0) };
                                            m_CurrentValues.Add("Horizontal Distance", reading);
                                        }

                                        // This always publishes, so D2 listeners are notified a
                                        // second time, now with inclination included.
                                        InvokeOnValuesChanged();
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }, TaskScheduler.Default);
        }

        /// <summary>
        /// A prefix match, so any advertised name that begins with Name counts. Connect runs on a
        /// new task and queries AvailableDevices again, instead of using the device that was just
        /// reported.
        /// </summary>
        private void OnAvailableDeviceFound(object sender, DeviceManager.FoundAvailableDeviceEventArgs e)
        {
            try
            {
                if (e.P0.DeviceName.StartsWith(this.Name))
                {
                    TaskFactory factory = new TaskFactory();
                    factory.StartNew(() =>
                    {
                        try
                        {
                            Connect();
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #endregion

        #region ISerializable
        /// <summary>
        /// These keys must match the ones read by the deserialization constructor: "Name", "Port"
        /// and "Model".
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", m_strName);
            info.AddValue("Port", m_btPort);
            info.AddValue("Model", m_Model);
        }
        #endregion

        #region IVirtualMeasuringDevice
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

            // The cast throws InvalidCastException for any IVirtualPort that is not a
            // BluetoothPort; the exception is not caught here.
            set
            {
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

        /// <summary>
        /// Driver and MeasuringSystem come from the shared driver instance, so every device object
        /// returns the same ones.
        /// </summary>
        public IMeasuringDeviceDriver Driver
        {
            get
            {
                return DistoLaserRangefinderDeviceDriver.Instance;
            }
        }

        public IMeasuringSystem MeasuringSystem
        {
            get
            {
                return DistoLaserRangefinderDeviceDriver.Instance.MeasuringSystem;
            }
        }

        public string Accuracy { get; private set; }

        public void Connect()
        {
            try
            {
                // LastOrDefault picks the last device in the list whose name matches, when several
                // do.
                this.m_currentDevice = DistoLaserRangefinderDeviceDriver.AvailableDevices.Where(x => x.DeviceName.StartsWith(this.Name)).LastOrDefault();

                if (this.m_currentDevice == null)
                {
                    // Removing the handler before adding it keeps exactly one subscription,
                    // however many times Connect is called.
                    DistoLaserRangefinderDeviceDriver.DeviceManager.FoundAvailableDevice -= OnAvailableDeviceFound;
                    DistoLaserRangefinderDeviceDriver.DeviceManager.FoundAvailableDevice += OnAvailableDeviceFound;
                    DistoLaserRangefinderDeviceDriver.DeviceManager.FindAvailableDevices(Application.Context);
                }
                else
                {
                    this.m_currentDevice.ErrorListener = this;
                    this.m_currentDevice.ConnectionListener = this;
                    // Discovery is stopped once a device is in hand, so a later found-device event
                    // does not start a second Connect.
                    DistoLaserRangefinderDeviceDriver.DeviceManager.StopFindingDevices();

                    // When the device is already connected, no state-change callback will come, so
                    // OnConnected is raised here. Otherwise the SDK connects, and the result
                    // arrives through OnConnectionStateChanged.
                    if (this.m_currentDevice.GetConnectionState() == CH.Alrinor.Sdk.Devices.Device.ConnectionState.Connected || m_bConnected)
                    {
                        m_bConnected = true;
                        InvokeOnConnected();
                    }
                    else
                    {
                        this.m_currentDevice.Connect();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void Disconnect()
        {
            try
            {
                // The guard raises OnDisconnected only once for repeated calls. The flag is
                // cleared before the SDK disconnects, so the Disconnected callback that follows
                // sees it false and neither raises the event again nor restarts discovery.
                if (m_bConnected)
                {
                    m_bConnected = false;
                    this.m_currentDevice?.Disconnect();
                    InvokeOnDisconnected();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public void ClearValues()
        {
            m_CurrentValues = null;
        }

        /// <summary>
        /// A name that is not present makes the indexer throw KeyNotFoundException, which is logged
        /// and turned into null. Callers therefore get null for both a cleared set and a missing
        /// reading.
        /// </summary>
        public IReading GetValue(string Name)
        {
            try
            {
                if (m_CurrentValues == null)
                    return null;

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
            IEnumerable<IReading> retVal = null;

            try
            {
                if (m_CurrentValues == null)
                    return null;

                // ToList copies the readings, so the result does not change when a later packet
                // replaces m_CurrentValues.
                retVal = m_CurrentValues.Keys.Select(GetValue).Where(v => v != null).ToList();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return retVal;
        }
        #endregion
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region IConnectionListener,IErrorListener
        /// <summary>
        /// An SDK error logs its message and goes through Disconnect. Because that clears the flag
        /// first, the error raises OnDisconnected once and does not start automatic rediscovery.
        /// </summary>
        public void OnError(ErrorObject p0, CH.Alrinor.Sdk.Devices.Device p1)
        {
            try
            {
                log.Error(p0.ErrorMessage);
                Disconnect();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void OnConnectionStateChanged(CH.Alrinor.Sdk.Devices.Device p0, CH.Alrinor.Sdk.Devices.Device.ConnectionState p1)
        {
            try
            {
                log.Debug("OnConnectionStateChanged: " + p0.DeviceName);

                // Callbacks for other devices are ignored by comparing names. The state is then
                // read from the device itself instead of from p1.
                if (m_currentDevice == null || m_currentDevice.DeviceName != p0.DeviceName)
                    return;

                if (m_currentDevice.GetConnectionState() == CH.Alrinor.Sdk.Devices.Device.ConnectionState.Connected)
                {
                    m_bConnected = true;
                    m_currentDevice.ReceiveData -= OnDataReceived;
                    m_currentDevice.ReceiveData += OnDataReceived;
                    InvokeOnConnected();
                }
                else if (m_currentDevice.GetConnectionState() == CH.Alrinor.Sdk.Devices.Device.ConnectionState.Disconnected && m_bConnected)
                {
                    m_bConnected = false;
                    m_currentDevice.ReceiveData -= OnDataReceived;
                    InvokeOnDisconnected();

                    DistoLaserRangefinderDeviceDriver.DeviceManager.FoundAvailableDevice -= OnAvailableDeviceFound;
                    DistoLaserRangefinderDeviceDriver.DeviceManager.FoundAvailableDevice += OnAvailableDeviceFound;
                    DistoLaserRangefinderDeviceDriver.DeviceManager.FindAvailableDevices(Application.Context);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
    }
}
