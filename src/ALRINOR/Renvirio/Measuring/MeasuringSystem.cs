/*
 * Provides a base for a measuring system that owns one measuring device, saves that device, its
 * active flag and its position requirement to a settings file, and passes device events on to its
 * own subscribers. Setting Device moves the event subscriptions from the old device to the new
 * one. Value changes then come out as OnValuesChanged, and connect and disconnect come out as
 * notifications. Load copies state from a deserialized instance through the Device setter, so the
 * subscriptions follow. Activate connects the device once, and only Deactivate clears that guard.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// T limits which devices can be assigned: a device is accepted only if its MeasuringSystem is
    /// a T.
    /// </summary>
    public abstract class MeasuringSystem<T> : ISerializable, IMeasuringSystemEvents
    {
        private Guid m_guid;
        private string m_strName;
        private string m_strDescription;
        private IMeasuringDevice m_Device;
        private INotificationManager m_NotificationManager;
        protected List<IMeasuringDeviceDriver> m_lstDrivers;
        private bool m_bActive;
        /// <summary>
        /// m_bActive is saved and reported by IsActive, while m_bActivated is not serialized and
        /// only guards Activate. After Load, m_bActive can be true while m_bActivated is still
        /// false.
        /// </summary>
        private bool m_bActivated;
        private bool m_bRequiresPosition;

        protected static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region ISerializable Members
        /// <summary>
        /// Load and Save read and write this path, and Save also builds a sibling temporary path
        /// from it.
        /// </summary>
        protected abstract string SettingsFile { get; }

        protected MeasuringSystem()
        {

        }

        /// <summary>
        /// Reads the device straight into the field, skipping the Device setter, so this
        /// deserialized instance subscribes to no device events. Load later sends the device
        /// through the setter.
        /// </summary>
        protected MeasuringSystem(SerializationInfo info, StreamingContext context)
        {
            m_bActive = info.GetBoolean("Active");
            m_Device = info.GetValue("Device", typeof(IMeasuringDevice)) as IMeasuringDevice;
            // Streams that lack "MeasurePosition" make GetBoolean throw; the catch leaves
            // m_bRequiresPosition false.
            try
            {
                m_bRequiresPosition = info.GetBoolean("MeasurePosition");
            }
            catch
            {
                //ignore, too old version
            }
        }

        /// <summary>
        /// Uses the system name for the notification title and the device name for its text. When
        /// no manager is set, it uses the shared NotificationManager instance.
        /// </summary>
        private void OnDeviceConnected()
        {
            (m_NotificationManager ?? NotificationManager.GetInstance()).Add(new Notification(string.Format(Strings.NfRTKConnectMsg, m_strName),
                 string.Format(Strings.NfRTKConnectMsg, m_Device.Name)));
        }

        private void OnDeviceDisconnected()
        {
            (m_NotificationManager ?? NotificationManager.GetInstance()).Add(new Notification(string.Format(Strings.NfRTKDisconnectMsg, m_strName),
                 string.Format(Strings.NfRTKDisconnectMsg, m_Device.Name)));
        }

        /// <summary>
        /// Exceptions from subscribers are logged and swallowed, so a failing handler does not
        /// break Activate or Deactivate.
        /// </summary>
        private void InvokeOnActivated()
        {
            try
            {
                if (OnActivated != null)
                    OnActivated((IMeasuringSystem)this);
            }
            catch (Exception ex)
            {
                MeasuringSystem<T>.log.Error(ex);
            }
        }

        private void InvokeOnDeactivated()
        {

            try
            {
                if (OnDeactivated != null)
                    OnDeactivated((IMeasuringSystem)this);
            }
            catch (Exception ex)
            {
                MeasuringSystem<T>.log.Error(ex);
            }
        }

        private void InvokeOnValuesChanged()
        {

            try
            {
                if (OnValuesChanged != null)
                    OnValuesChanged((IMeasuringSystem)this);
            }
            catch (Exception ex)
            {
                MeasuringSystem<T>.log.Error(ex);
            }
        }

        /// <summary>
        /// The keys must match the ones the deserialization constructor reads. Id, Name and
        /// Description are not written.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Device", m_Device);
            info.AddValue("Active", m_bActive);
            info.AddValue("MeasurePosition", m_bRequiresPosition);
        }
        #endregion

        #region Properties

        public System.Guid Id
        {
            get { return m_guid; }
            protected set { m_guid = value; }
        }

        public string Name
        {
            get { return m_strName; }
            protected set { m_strName = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            protected set { m_strDescription = value; }
        }

        public IMeasuringDevice Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                // Null is allowed and detaches the current device. The check throws before
                // anything is unsubscribed, so a rejected device leaves the old one fully wired.
                if (value != null && !(value.MeasuringSystem is T))
                    throw new Exception();

                // Unsubscribing first stops the replaced device from raising events into this
                // system.
                IMeasuringDeviceEvents mmdev = m_Device as IMeasuringDeviceEvents;
                if (mmdev != null)
                {
                    mmdev.OnValuesChanged -= new MeasuringDeviceEvents.OnValuesChangedHandler(InvokeOnValuesChanged);
                    mmdev.OnConnected -= new MeasuringDeviceEvents.OnConnectedHandler(this.OnDeviceConnected);
                    mmdev.OnDisconnected -= new MeasuringDeviceEvents.OnDisconnectedHandler(this.OnDeviceDisconnected);
                }

                m_Device = value;

                mmdev = m_Device as IMeasuringDeviceEvents;
                if (mmdev != null)
                {
                    mmdev.OnValuesChanged += new MeasuringDeviceEvents.OnValuesChangedHandler(InvokeOnValuesChanged);

                    mmdev.OnConnected += new MeasuringDeviceEvents.OnConnectedHandler(this.OnDeviceConnected);
                    mmdev.OnDisconnected += new MeasuringDeviceEvents.OnDisconnectedHandler(this.OnDeviceDisconnected);
                }
            }
        }

        public bool RequiresPosition
        {
            get
            {
                return m_bRequiresPosition;
            }
            set
            {
                m_bRequiresPosition = value;
            }
        }

        #endregion Properties

        #region Public Methods

        #region IMeasuringSystem Members
        public void Load()
        {
            // When the file is missing, the current state stays unchanged.
            if (File.Exists(this.SettingsFile))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                using (FileStream stream = new FileStream(this.SettingsFile, FileMode.Open, FileAccess.Read))
                {
                    // The cast throws if the file holds an object that is not a
                    // MeasuringSystem<T>. Assigning through Device attaches the handlers, and
                    // m_bActivated is left alone, so loading never connects the device.
                    MeasuringSystem<T> savedSystem = (MeasuringSystem<T>)formatter.Deserialize(stream);
                    this.Device = savedSystem.m_Device;
                    m_bActive = savedSystem.m_bActive;
                    m_bRequiresPosition = savedSystem.m_bRequiresPosition;
                }
            }
        }

        public void Save()
        {
            BinaryFormatter fmt = new BinaryFormatter();
            // For example, "rtk.cfg" becomes "rtk.tmp". If serialization fails, the existing
            // settings file is left as it was.
            string tempFile = Path.ChangeExtension(SettingsFile, ".tmp");

            using (FileStream stream = File.Create(tempFile))
            {
                fmt.Serialize(stream, this);
            }

            // The third argument allows overwriting an existing settings file.
            File.Copy(tempFile, SettingsFile, true);
            File.Delete(tempFile);
        }

        /// <summary>
        /// A second call before Deactivate does nothing. With no device, the system is still marked
        /// active and the event is still raised.
        /// </summary>
        public void Activate()
        {
            if (!m_bActivated)
            {
                if (m_Device != null)
                    m_Device.Connect();

                m_bActive = true;
                m_bActivated = true;

                InvokeOnActivated();
            }
        }

        /// <summary>
        /// There is no guard here, so every call disconnects, clears values and raises
        /// OnDeactivated, even when the system is already inactive.
        /// </summary>
        public virtual void Deactivate()
        {
            if (m_Device != null)
            {
                m_Device.Disconnect();
                m_Device.ClearValues();
            }
            m_bActive = false;
            m_bActivated = false;

            InvokeOnDeactivated();
        }

        public bool IsActive()
        {
            return m_bActive;
        }

        /// <summary>
        /// Returns whatever list a subclass has placed in m_lstDrivers; this class never assigns
        /// that field.
        /// </summary>
        public IEnumerable<IMeasuringDeviceDriver> GetDrivers()
        {
            return m_lstDrivers;
        }

        #endregion IMeasuringSystem Members
        #endregion Methods

        #region Events
        public event MeasuringSystemEvents.OnActivatedHandler OnActivated;
        public event MeasuringSystemEvents.OnDeactivatedHandler OnDeactivated;
        public event MeasuringSystemEvents.OnValuesChangedHandler OnValuesChanged;
        #endregion
    }
}
