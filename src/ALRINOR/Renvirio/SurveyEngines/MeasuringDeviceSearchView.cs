/*
 * Shows the sensor search layout and, on teardown, turns Bluetooth back off if it was off before
 * this screen was created. The constructor records the starting state. OnDestroy compares that
 * state with the current adapter state and the view model's device selection, then disposes the
 * view model if it is disposable.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.App;
    using Android.Bluetooth;
    using Android.OS;
    using ALRINOR.Renvirio.Framework;
    using ALRINOR.Renvirio.GNSS;
    using System;

    [Activity(Icon = "@drawable/settings")]
    public class MeasuringDeviceSearchView : RenvirioActivity
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Where to save shared property for auto close when all measuring devices connected
        /// </summary>
        public const string AutoClose = "AutoClose";

        /// <summary>
        /// Status of starting bluetooth connection
        /// </summary>
        private bool m_bBluetoothEnabled;

        /// <summary>
        /// Sensor search view
        /// </summary>
        public MeasuringDeviceSearchView()
        {
            // Read at construction, before the screen can turn Bluetooth on, so it records the
            // state to restore.
            m_bBluetoothEnabled = BluetoothAdapter.DefaultAdapter.IsEnabled;
        }

        /// <summary>
        /// On Create
        /// </summary>
        /// <param name="bundle"></param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.Title = Strings.Sensor;
            this.SetContentView(Resource.Layout.sensor_search_view);
        }

        /// <summary>
        /// On Destroy
        /// </summary>
        protected override void OnDestroy()
        {
            // Any exception during teardown, including from the view model cast, is logged rather
            // than thrown.
            try
            {
                base.OnDestroy();

                var engineDevice = GNSSMeasurementEngine.Device;
                // Example: Bluetooth is off at start, turned on during the search, and no device
                // is picked, so the adapter is disabled. If a device was picked, Bluetooth stays
                // on so the connection is kept. If Bluetooth was on at start, it is never touched.
                if (!m_bBluetoothEnabled)
                {
                    if (BluetoothAdapter.DefaultAdapter.IsEnabled || BluetoothAdapter.DefaultAdapter.IsDiscovering)
                    {
                        if (!((SensorSearchViewModelBase)this.ViewModel).BluetoothDeviceSelected)
                        {
                            BluetoothAdapter.DefaultAdapter.Disable();
                        }
                    }
                }

                (this.ViewModel as IDisposable)?.Dispose();
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
        }
    }
}
