/*
 * Runs the search for measuring devices for one measuring system and lets the user pick one.
 * InitFromBundle resolves the system and starts the device manager's search in the background. The
 * manager reports its progress through messenger notifications keyed by the system id.
 * OnSensorEvent moves them to the UI thread and keeps IsSearching and the Sensors list up to date.
 * Choosing a device disconnects the previous one, connects and saves the new one as the system's
 * device, then stops the search and closes the view. Dispose ends the subscription and stops and
 * releases the manager.
 */
using System;
using System.Linq;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Measuring;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using log4net;
using MvvmCross.Droid.FullFragging.Fragments;
using ALRINOR.Renvirio.Geometry;
using System.Reflection;
using Android.Views;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringDeviceSearchViewModel : SensorSearchViewModelBase, IDisposable
    {
        #region Logging

        private static ILog log = LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Logging

        /// <summary>
        /// Kept for publishing the SensorFound notification after a device switch.
        /// </summary>
        private IMvxMessenger m_Messenger;
        private MvxSubscriptionToken m_Token;

        private IMeasuringSystem m_MeasSystem;
        private IMeasuringDeviceManager m_DeviceManager;
        /// <summary>
        /// The device picked last. SwitchSensor disconnects it when another device is chosen.
        /// </summary>
        private MeasuringDeviceViewModel m_DeviceViewModel;

        

        public MeasuringDeviceSearchViewModel() 
            : this(Mvx.Resolve<INotificationManager>(), Mvx.Resolve<IMvxMessenger>())
        {           
        }

        public MeasuringDeviceSearchViewModel(INotificationManager notifications, IMvxMessenger messenger)
            : base(notifications)
        {
            m_Messenger = messenger;
            // The manager is created here and owned by this view model, which stops and disposes
            // it in Dispose.
            m_DeviceManager = new MeasuringDeviceManager(messenger);

            m_Token = messenger.Subscribe<ChangeNotification
                    <MeasuringDeviceManagerState>>(OnSensorEvent);
        }

        public void Dispose()
        {
            m_Token.Dispose();
            m_DeviceManager.StopSearch();

            ((IDisposable)m_DeviceManager).Dispose();
        }

        /// <summary>
        /// The cookie is compared by Equals with the boxed Guid id, so only notifications for this
        /// view model's system go further.
        /// </summary>
        private void OnSensorEvent(ChangeNotification<MeasuringDeviceManagerState> message)
        {
            if (!(message.Cookie).Equals(m_MeasSystem.Id)) return;

            // Sensors and IsSearching are bound to the view, so they are changed only on the main
            // thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    switch (message.Payload.Status)
                    {
                        case MeasuringDeviceManagerState
                                .MeasuringDeviceManagerStatus.SearchStarted:
                            IsSearching = true;
                            break;
                        case MeasuringDeviceManagerState
                                .MeasuringDeviceManagerStatus.SearchDone:
                            IsSearching = false;
                            break;
                        case MeasuringDeviceManagerState
                                .MeasuringDeviceManagerStatus.SensorFound:
                            if (!Sensors.Any(a => (a.Port as BluetoothPort).Address
                                    == (message.Payload.Sensor.Port
                                    as BluetoothPort).Address))
                                Sensors.Add(message.Payload.Sensor);
                            else
                                Sensors.Where(a => (a.Port as BluetoothPort).Address
                                    == (message.Payload.Sensor.Port as BluetoothPort)
                                        .Address).First().Name = message.Payload.Sensor.Name;
                            RaisePropertyChanged(() => Sensors);
                            break;
                    }
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }
            });
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            try
            {
                // Single throws when no system, or more than one, has the id, and the error is
                // logged; the search then never starts.
                m_MeasSystem = MeasuringSystems.Instance.SupportedSystems.Single(s =>
                    s.Id.ToString() == parameters.Data["MeasuringSystem"].ToString());

                Title = m_MeasSystem.Name;

                // The search runs on a worker thread so the page can open without waiting for it,
                // and any exception it throws is logged.
                new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        m_DeviceManager.SearchSensors(m_MeasSystem);
                    }
                    catch (Exception searchExc)
                    {
                        log.Error(searchExc);
                    }
                });

                base.InitFromBundle(parameters);
            }
            catch (Exception exc)
            {
                log.Error(0, exc);
            }
        }

        /// <summary>
        /// The flag as it stands after the base call decides whether the manager starts or stops
        /// searching.
        /// </summary>
        protected override void SetSearch()
        {
            base.SetSearch();

            if (IsSearching)
                m_DeviceManager.SearchSensors(m_MeasSystem);
            else
                m_DeviceManager.StopSearch();
        }

        protected override void SwitchSensor(ConnectableDeviceViewModelBase toSensor)
        {
            // Clears the searching state before the switch so the view stops showing a search in
            // progress.
            IsSearching = false;

            var newSensor = toSensor as MeasuringDeviceViewModel;
            if (newSensor == null) return;

            new TaskFactory().StartNew(() =>
            {
                try
                {
                    BluetoothDeviceSelected = true;
                    // The phone is made discoverable only when the driver says the sensor starts
                    // the pairing and the port's ConnectionType is 0.
                    if (toSensor as MeasuringDeviceViewModel != null
                        && (toSensor as MeasuringDeviceViewModel).Driver
                            .SensorInitiatesPairing()
                        && (toSensor.Port as BluetoothPort).ConnectionType == 0)
                        BluetoothPort.EnsureDeviceBluetoothDiscoverable();

                    // The old device is disconnected before the new one connects, and its view
                    // model is marked disconnected so its image changes back.
                    var oldDevice = m_DeviceViewModel?.Device;
                    if (oldDevice != null && oldDevice.IsConnected())
                        oldDevice.Disconnect();

                    if (m_DeviceViewModel != null)
                        m_DeviceViewModel.IsConnected = false;

                    m_DeviceViewModel = newSensor;
                    if (m_DeviceViewModel.Device != null
                        && !m_DeviceViewModel.Device.IsConnected())
                        m_DeviceViewModel.Device.Connect();

                    // Assigning the device to the system and saving is what makes the choice
                    // persist.
                    m_MeasSystem.Device = m_DeviceViewModel.Device;
                    m_MeasSystem.Save();

                    m_Messenger.Publish(new ChangeNotification<MeasuringDeviceManagerState>
                                        (this, m_MeasSystem.Id, new MeasuringDeviceManagerState
                                        {
                                            Status = MeasuringDeviceManagerState
                                            .MeasuringDeviceManagerStatus.SensorFound,
                                            Sensor = newSensor
                                        }));
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }
            });

            // These two calls run right after the connect task starts and do not wait for it, so
            // the view may close before the device is connected.
            m_DeviceManager.StopSearch();

            Close(this);
        }
    }
}
