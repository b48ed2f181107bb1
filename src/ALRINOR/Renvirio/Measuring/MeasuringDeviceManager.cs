/*
 * Finds Bluetooth measuring instruments for one measuring system and publishes each supported one
 * to the messenger as a change notification keyed by that system's Id. SearchSensors must run
 * first: it stores the system and a fresh name list that the scan callbacks and NotifyIfSupported
 * rely on. It reports the already connected device, then every paired device, then starts a
 * discovery scan whose found devices go through the same NotifyIfSupported check. Scan start and
 * finish become SearchStarted and SearchDone states. Connect and Disconnect act on the stored
 * system's device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Bluetooth;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using System.Reflection;
using log4net;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringDeviceManager: IMeasuringDeviceManager, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Receives every state notification this class publishes.
        /// </summary>
        private IMvxMessenger m_Messenger = null;
        /// <summary>
        /// Set by SearchSensors; the scan handlers and NotifyIfSupported read its Id, Device and
        /// drivers, so they need SearchSensors to have run first.
        /// </summary>
        private IMeasuringSystem m_System = null;
        /// <summary>
        /// Names already reported in the current search; NotifyIfSupported skips any name found
        /// here, so each device is published at most once per search.
        /// </summary>
        private List<string> m_lstDeviceNames = null;

        private ALRINOR.Renvirio.SurveyEngines.BluetoothManager m_Manager = null;

        public MeasuringDeviceManager(IMvxMessenger messenger)
        {
            m_Messenger = messenger;

            // The manager's found-device event feeds the same support check that SearchSensors
            // uses for paired devices.
            m_Manager = new ALRINOR.Renvirio.SurveyEngines.BluetoothManager();
            m_Manager.OnBluetoothDeviceFound += new OnBluetoothDeviceFoundEventHandler(NotifyIfSupported);
            m_Manager.OnScanFinished += new OnScanFinishedEventHandler(OnScanFinished);
            m_Manager.OnScanStarted += new OnScanStartedEventHandler(OnScanStarted);
        }

        /// <summary>
        /// Publishes SearchStarted for the current system; an exception, such as m_System still
        /// being null, is logged rather than thrown back into the scan code.
        /// </summary>
        private void OnScanStarted()
        {
            try
            {
                m_Messenger.Publish(new ChangeNotification<MeasuringDeviceManagerState>(this, m_System.Id,
                    new MeasuringDeviceManagerState
                    {
                        Status = MeasuringDeviceManagerState.MeasuringDeviceManagerStatus.SearchStarted
                    }));
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Publishes SearchDone, the state that also ends a search which failed in SearchSensors.
        /// </summary>
        private void OnScanFinished()
        {
            try
            {
                m_Messenger.Publish(new ChangeNotification<MeasuringDeviceManagerState>(this, m_System.Id,
                    new MeasuringDeviceManagerState
                    {
                        Status = MeasuringDeviceManagerState.MeasuringDeviceManagerStatus.SearchDone
                    }));
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it and see only the published states; a
        /// failure is logged and reported as SearchDone.
        /// </summary>
        public async void SearchSensors(IMeasuringSystem system)
        {
            m_System = system;
            // A fresh list per call lets a new search report devices that an earlier search
            // already reported.
            m_lstDeviceNames = new List<string>();
            try
            {
                //- if connected then add immediately to list of sensors
                BluetoothAdapter btAdapter = BluetoothAdapter.DefaultAdapter;
                if (!btAdapter.IsEnabled)
                {
                    // Enabling the adapter does not finish at once, so the short delay gives it
                    // time before BondedDevices and the scan are used.
                    btAdapter.Enable();
                    await Task.Delay(500);
                }

                if (m_System.Device != null && m_System.Device.IsConnected())
                {
                    // Adding the name first makes NotifyIfSupported skip this device when it shows
                    // up again as paired or scanned.
                    m_lstDeviceNames.Add(m_System.Device.Name);
                    MeasuringDeviceViewModel vmDevice = new MeasuringDeviceViewModel()
                    {
                        Name = m_System.Device.Name,
                        Device = m_System.Device,
                        Port = m_System.Device.Port,
                        IsConnected = m_System.Device.IsConnected()
                    };
                    m_Messenger.Publish(new ChangeNotification<MeasuringDeviceManagerState>(this, system.Id, new MeasuringDeviceManagerState
                        {
                            Sensor = vmDevice,
                            Status = MeasuringDeviceManagerState.MeasuringDeviceManagerStatus.SensorFound
                        }));
                }

                //- add all paired Bluetooth devices, but don't connect to them
                foreach (BluetoothDevice btDevice in btAdapter.BondedDevices)
                {
                    // Paired devices are wrapped in the same model the scanner reports; Channel -1
                    // means no channel is known, and IsConnected comes from the bond state, not
                    // from a live link.
                    BluetoothAntenna btModel = new BluetoothAntenna()
                    {
                        Name = btDevice.Name, 
                        Address = SysUtil.ConvertBluetoothAddressToLong(btDevice.Address),
                        Channel = -1,
                        IsConnected = (btDevice.BondState == Bond.Bonded)
                    };
                    NotifyIfSupported(btModel);
                }

                m_Manager.StartScan();
            }
            catch (Exception e)
            {
                log.Error(null, e);
                m_Messenger.Publish(new ChangeNotification<MeasuringDeviceManagerState>(this, system.Id,
                    new MeasuringDeviceManagerState
                    {
                        Status = MeasuringDeviceManagerState.MeasuringDeviceManagerStatus.SearchDone
                    }));
            }
        }

        /// <summary>
        /// Turns the incoming device into a BluetoothAntenna: it uses it directly, or copies name
        /// and address from a BluetoothDeviceHelper. It then asks each driver in turn whether it
        /// supports the device. The first supporting driver wins and the device is published once.
        /// A device with an empty name, or a name already in the list, is never published.
        /// </summary>
        private void NotifyIfSupported(ConnectableDeviceViewModelBase btDevice)
        {
            BluetoothAntenna btModel;
            if(btDevice is BluetoothAntenna)
                btModel = btDevice as BluetoothAntenna;
            else if(btDevice is BluetoothDeviceHelper)
                btModel = new BluetoothAntenna()
                {
                    Name = btDevice.Name,
                    Address = (btDevice as BluetoothDeviceHelper).Address,
                    Channel = -1,
                    IsConnected = btDevice.IsConnected
                };
            else
                btModel = btDevice as BluetoothAntenna;

            string nameDev = btDevice.Name;
            // The address is formatted as a string here, while the traces below print the raw
            // Address value.
            string addrDev = SysUtil.ConvertBluetoothAddressToString(btModel.Address);
            foreach (IMeasuringDeviceDriver driver in m_System.GetDrivers())
            {
                if(!String.IsNullOrEmpty(nameDev))
                {
                    if (!m_lstDeviceNames.Contains(nameDev))
                    {
                        // The connection direction is taken from the driver, so each driver is
                        // tested with a port built the way it would connect.
                        BluetoothPort btPort = new BluetoothPort(btModel.Address, "-1",
                            driver.SensorInitiatesConnection() ? BluetoothConnectionType.SensorInitiated : BluetoothConnectionType.AppInitiated);
                        if (driver.IsDeviceSupported(btDevice.Name, btPort))
                        {
                            IMeasuringDevice measuringDevice;
                            // Reuses the system's current device when the names match, so its
                            // existing settings and port are kept instead of building a second
                            // instance.
                            if (m_System.Device?.Name == nameDev)
                                measuringDevice = m_System.Device;
                            else
                            {
                                measuringDevice = driver.CreateDevice();
                                measuringDevice.Name = btDevice.Name;
                            }
                                
                            // A port that is already set is kept; only a new device gets the
                            // probed port.
                            if (measuringDevice.Port == null)
                                measuringDevice.Port = btPort;
                            m_lstDeviceNames.Add(measuringDevice.Name);
                            MeasuringDeviceViewModel vmDevice = new MeasuringDeviceViewModel()
                            {
                                Name = measuringDevice.Name,
                                Device = measuringDevice,
                                Driver = driver,
                                Port = measuringDevice.Port
                            };
                            m_Messenger.Publish(new ChangeNotification<MeasuringDeviceManagerState>(this, m_System.Id, new MeasuringDeviceManagerState
                                {
                                    Sensor = vmDevice,
                                    Status = MeasuringDeviceManagerState.MeasuringDeviceManagerStatus.SensorFound
                                }));

                            MvxTrace.Trace(String.Format("{0} at {1} is supported", btDevice.Name, btModel.Address));
                            // Returning stops the driver loop, so later drivers are never asked
                            // about a device that is already published.
                            return;
                        }
                        else
                            MvxTrace.Trace(String.Format("{0} at {1} not supported", btDevice.Name, btModel.Address));
                    }
                }
            }
        }

        public void StopSearch()
        {
            try
            {
                m_Manager.StopScan();
            }
            catch (Exception e)
            {
                log.Error(null, e);
            }
        }

        public void Connect()
        {
            m_System?.Device.Connect();
        }

        public void Disconnect()
        {
            m_System?.Device.Disconnect();
        }

        public void Dispose()
        {
            StopSearch();
            m_Manager.OnBluetoothDeviceFound -= new OnBluetoothDeviceFoundEventHandler(NotifyIfSupported);
            m_Manager.OnScanStarted -= new OnScanStartedEventHandler(OnScanStarted);
            m_Manager.OnScanFinished -= new OnScanFinishedEventHandler(OnScanFinished);
        }
    }
}
