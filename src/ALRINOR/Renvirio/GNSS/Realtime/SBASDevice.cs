/*
 * Provides a realtime correction device with no data link of its own. Connect configures the
 * receiver, records its positioning system, starts a one-second timer and then reports the device
 * as connected. On each tick the device checks whether the receiver has a valid fix and tracks at
 * least one satellite-based augmentation satellite; if both hold, it raises the
 * correction-received event with no data. Disconnect stops the timer, drops the positioning system
 * and resets the receiver's data format. The connected flag, the timer and the positioning system
 * are shared by these calls and the timer callback, and every event goes through a wrapper that
 * logs handler exceptions.
 */
using System;
using System.Reflection;
using System.Threading;
using log4net;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using System.Xml.Serialization;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Of this object's state, only the source connection is written to XML. The other fields are
    /// marked ignored, so they either keep their defaults or are rebuilt by Connect.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "SBASDevice", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
    internal class SBASDevice: IRealtimeDevice, IRealtimeDeviceEvents
    {
        [XmlIgnore]
        private string m_strName = "SBAS Device";
        [XmlIgnore]
        private string m_strDescription;
        /// <summary>
        /// Connect creates a new timer each time and Disconnect drops it. The timer's Elapsed
        /// handler, OnTimer, runs on a thread-pool thread, so correction events reach their
        /// handlers on that thread.
        /// </summary>
        [XmlIgnore]
        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Set true only when Connect finishes without an exception. While it is false, Disconnect
        /// returns at once and raises no events.
        /// </summary>
        [XmlIgnore]
        private bool m_bConnected;
        /// <summary>
        /// Null when the engine's receiver does not implement positioning. In that case every tick
        /// does nothing, so no correction signal is ever raised.
        /// </summary>
        [XmlIgnore]
        private IGNSSPositioningSystem m_PosSystem;
        [XmlIgnore]
        private GNSSSolutionType m_ePosType;

        /// <summary>
        /// The constructor fills this with a new SBASConnection, so it is not null unless the
        /// setter replaces it.
        /// </summary>
        [XmlElement(ElementName = "SourceConnection")]
        private IRealtimeSourceConnection m_rtSourceConnection;

        #region ILog

        [XmlIgnore]
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion ILog

        /// <summary>
        /// Standard constructor
        /// </summary>
        public SBASDevice()
        {
            m_rtSourceConnection = new SBASConnection();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~SBASDevice()
        {
        }

        /// <summary>
        /// Runs once per timer tick, every 1000 ms while connected.
        /// </summary>
        private void OnTimer(object sender, EventArgs e)
        {
            try
            {
                // Both conditions must hold. For example, a valid fix with 2 SBAS satellites
                // tracked raises the event, while a valid fix with 0 tracked, or an Invalid
                // position type, raises nothing.
                if (m_PosSystem != null && m_PosSystem.PositionType != GNSSSolutionType.Invalid)
                {
                    IGNSSSatelliteInfoSystem infosys = (m_PosSystem as IGNSSSatelliteInfoSystem);

                    if (infosys != null && infosys.QueryNumTrackedSatellites(GNSSSystem.SBAS) > 0)
                    {
                        // The buffer is null and the length is 0, so handlers receive only a
                        // signal that corrections are available and no bytes.
                        InvokeOnCorrectionDataReceived(null, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so later ticks keep running.
                log.Error(ex);
            }
        }

        #region IRealtimeDevice Members

        /// <summary>
        /// Get/Set the name of the device
        /// </summary>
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

        /// <summary>
        /// Get/Set the description of the device
        /// </summary>
        public string Description
        {
            get
            {
                return m_strDescription;
            }

            set
            {
                m_strDescription = value;
            }
        }

        /// <summary>
        /// Get/Set the device connection (RX/network for NTRIP streaming or AP for local base)
        /// </summary>
        public IRealtimeDeviceConnection DeviceConnection
        {
            get
            {
                // The getter always returns null and the setter discards its value, so this device
                // keeps no device connection.
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Get/Set the source connection for correction data streaming. The source connection defines the network type where the corrections come from,
        /// the communication port or device where the corrections have to be sent to
        /// </summary>
        public IRealtimeSourceConnection SourceConnection
        {
            get
            {
                return m_rtSourceConnection;
            }

            set
            {
                m_rtSourceConnection = value;
            }
        }

        /// <summary>
        /// Connect the realtime device
        /// </summary>
        public virtual void Connect()
        {
            try
            {
                // Listeners are told about the connection attempt before any receiver setting
                // changes.
                InvokeOnConnecting();

                // The engine's current receiver is read fresh on every Connect. If the receiver is
                // not a positioning system, the cast leaves m_PosSystem null.
                m_ePosType = GNSSSolutionType.Invalid;
                IGNSSDevice device = GNSSMeasurementEngine.Device;
                m_PosSystem = (GNSSMeasurementEngine.Device as IGNSSPositioningSystem);

                // The receiver is configured only when it implements both interfaces. It is set to
                // the raw-data network type, the CMR L1/L2 format and base operation mode, the
                // settings are applied, and then this object is registered as its realtime device.
                // If either interface is missing, the timer still starts.
                if (device is IGNSSRealtimeConfiguration && device is IGNSSDeviceConfiguration)
                {
                    IGNSSRealtimeConfiguration gnssrtconfig = (device as IGNSSRealtimeConfiguration);
                    gnssrtconfig.NetworkType = RTKNetworkType.RawData;
                    gnssrtconfig.RealtimeDataFormat = RTKDataFormat.CMR_L1_L2;
                    gnssrtconfig.OperationMode = GNSSDeviceOperationMode.Base;
                    gnssrtconfig.ApplyConfiguration();
                    (device as IGNSSDeviceConfiguration).RealtimeDevice = this;
                }

                //Start the invalid receiver fix timer
                if (m_Timer != null)
                {
                    m_Timer.Stop();
                }
                m_Timer = new System.Timers.Timer();
                m_Timer.Enabled = true;
                // The device checks for tracked SBAS satellites once every 1000 ms.
                m_Timer.Interval = 1000;
                m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimer);
                m_Timer.Start();

                // Reached only if no step above threw. After an exception the flag stays false and
                // OnConnected is not raised.
                m_bConnected = true;
                InvokeOnConnected();
            }
            catch (Exception ex)
            {
                m_bConnected = false;
                log.Error(ex);
            }
        }

        /// <summary>
        /// Disconnect the realtime device
        /// </summary>
        public virtual void Disconnect()
        {
            // Calling Disconnect on a device that is not connected does nothing.
            if (!m_bConnected)
            {
                return;
            }

            try
            {
                InvokeOnDisconnecting();

                //Stop the invalid receiver fix timer
                if (m_Timer != null)
                {
                    // Stops the once-per-second check. The timer is then dropped, so the next
                    // Connect builds a new one.
                    m_Timer.Enabled = false;
                    m_Timer.Stop();
                }
                m_Timer = null;

                m_PosSystem = null;
                m_ePosType = GNSSSolutionType.Invalid;

                // Sets the realtime data format to Invalid and keeps the raw-data network type.
                // This is skipped when the receiver does not implement the configuration
                // interface.
                IGNSSRealtimeConfiguration gnssrtconfig = (GNSSMeasurementEngine.Device as IGNSSRealtimeConfiguration);
                if (gnssrtconfig != null)
                {
                    gnssrtconfig.NetworkType = RTKNetworkType.RawData;
                    gnssrtconfig.RealtimeDataFormat = RTKDataFormat.Invalid;
                    gnssrtconfig.ApplyConfiguration();
                }
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // Runs even if a step above threw. Once Disconnect gets past the early return, the
                // flag always ends false and OnDisconnected is always raised.
                m_bConnected = false;
                InvokeOnDisconnected();
            }
        }
        public bool IsConnected()
        {
            return m_bConnected;
        }
        #endregion IRealtimeDevice Members

        #region IRealtimeDeviceEvents Members

        public event RealtimeDeviceEvents.OnConnectingEventHandler OnConnecting;
        public event RealtimeDeviceEvents.OnConnectedEventHandler OnConnected;
        public event RealtimeDeviceEvents.OnConnectionErrorEventHandler OnConnectionError;
        public event RealtimeDeviceEvents.OnDisconnectingEventHandler OnDisconnecting;
        public event RealtimeDeviceEvents.OnDisconnectedEventHandler OnDisconnected;
        public event RealtimeDeviceEvents.OnCorrectionDataLostEventHandler OnCorrectionDataLost;
        public event RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;

        /// <summary>
        /// Each wrapper here raises its event only when it has subscribers. It logs any handler
        /// exception instead of letting it reach Connect, Disconnect or the timer.
        /// </summary>
        private void InvokeOnConnecting()
        {
            try
            {
                if (OnConnecting != null)
                {
                    OnConnecting();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InvokeOnConnected()
        {
            try
            {
                if (OnConnected != null)
                {
                    OnConnected();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InvokeOnDisconnecting()
        {
            try
            {
                if (OnDisconnecting != null)
                {
                    OnDisconnecting();
                }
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
                if (OnDisconnected != null)
                {
                    OnDisconnected();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Passes Data and DataLength through unchanged. The timer always calls it with null and 0.
        /// </summary>
        private void InvokeOnCorrectionDataReceived(byte[] Data, int DataLength)
        {
            try
            {
                if (OnCorrectionDataReceived != null)
                {
                    OnCorrectionDataReceived(Data, DataLength);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InvokeOnCorrectionDataLost()
        {
            try
            {
                if (OnCorrectionDataLost != null)
                {
                    OnCorrectionDataLost();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion IRealtimeDeviceEvents Members

    }
}
