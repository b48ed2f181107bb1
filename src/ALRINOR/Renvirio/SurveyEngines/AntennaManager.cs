/*
 * Finds the GNSS antennas the phone can use, for AntennaSearchViewModel (IAntennaManager, fetched
 * from DependencyService): first each paired Bluetooth device, then each device the discovery finds.
 * A device is offered with the first installed smart antenna driver that takes its name or, failing that,
 * recognises over the device's port an antenna whose name it takes; other devices are left out. The
 * device the engine uses is offered with its own driver (connected while it is). The end of the discovery ends the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Bluetooth;
using ALRINOR.Renvirio.Ports;
using ALRINOR.SystemUtilities;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class AntennaManager : IAntennaManager
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(AntennaManager));

        public event OnSearchFinishedEventHandler OnSearchFinished;
        public event OnSurveyDeviceFoundEventHandler OnSurveyDeviceFound;

        private readonly BluetoothManager m_Manager = new BluetoothManager();
        private readonly List<string> m_lstDeviceNames = new List<string>();

        public AntennaManager()
        {
            m_Manager.OnBluetoothDeviceFound += device => NotifyIfSupported(device as BluetoothDeviceHelper);
            m_Manager.OnScanFinished += () => OnSearchFinished?.Invoke();
        }

        public bool IsBluetoothOn()
        {
            return BluetoothAdapter.DefaultAdapter.IsEnabled;
        }

        public void SwitchBluetoothOn()
        {
            BluetoothAdapter.DefaultAdapter.Enable();
        }

        public void SwitchBluetoothOff()
        {
            BluetoothAdapter.DefaultAdapter.Disable();
        }

        public void StartSearch()
        {
            lock (m_lstDeviceNames)
                m_lstDeviceNames.Clear();
            Task.Run(() =>
            {
                try
                {
                    foreach (BluetoothDevice btDevice in BluetoothAdapter.DefaultAdapter.BondedDevices)
                        NotifyIfSupported(new BluetoothDeviceHelper { Name = btDevice.Name, Address = SysUtil.ConvertBluetoothAddressToLong(btDevice.Address) });
                    m_Manager.StartScan();
                }
                catch (Exception e)
                {
                    log.Error(e);
                    OnSearchFinished?.Invoke();
                }
            });
        }

        public void StopSearch()
        {
            m_Manager.StopScan();
        }

        private void NotifyIfSupported(BluetoothDeviceHelper btDevice)
        {
            if (btDevice == null || string.IsNullOrEmpty(btDevice.Name))
                return;
            lock (m_lstDeviceNames)
            {
                if (m_lstDeviceNames.Contains(btDevice.Name))
                    return;
                m_lstDeviceNames.Add(btDevice.Name);
            }

            ISurveyEngine3 engine = DependencyService.Get<IRenvirioApplication>().SurveyEngine;
            var drivers = engine.DeviceDriverFactory.GetDrivers(SurveyDeviceDriverType.SmartAntenna)
                .Where(d => d.IsDriverInstalled() && d is IGNSSDeviceDriver).ToList();
            var port = new BluetoothPort(btDevice.Address);
            ISurveyDevice current = engine.Device;
            bool bCurrent = (current?.Port as IBluetoothPort)?.Address == btDevice.Address && current is ISurveyDevice2;
            string strAntennaName;
            // the device in use answers its own driver; another is asked by name, else queried over its port
            ISurveyDeviceDriver driver = bCurrent ? drivers.FirstOrDefault(d => d.ID == ((ISurveyDevice2)current).DriverID) : null;
            driver = driver ?? drivers.FirstOrDefault(d => ((IGNSSDeviceDriver)d).IsAntennaNameValid(btDevice.Name))
                ?? drivers.FirstOrDefault(d => ((IGNSSDeviceDriver)d).IsConnectedAntennaSupported(port, out strAntennaName) &&
                    ((IGNSSDeviceDriver)d).IsAntennaNameValid(strAntennaName));
            if (driver == null)
            {
                log.Debug(btDevice.Name + " is no supported antenna");
                return;
            }

            log.Debug(btDevice.Name + " is supported by the driver " + driver.Name);
            OnSurveyDeviceFound?.Invoke(new BluetoothAntenna
            {
                Name = btDevice.Name,
                Address = btDevice.Address,
                Port = port,
                Driver = driver,
                IsConnected = bCurrent && current.IsConnected(),
            });
        }
    }
}
