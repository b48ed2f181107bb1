/*
 * Antenna picker that starts searching as soon as it is built and lists each device the manager
 * reports, skipping names already listed. Construction turns Bluetooth on if needed. Dispose stops
 * the search and turns Bluetooth off again only if it was off at start and no Bluetooth antenna
 * was chosen. Choosing an entry switches the engine's device on a background task while the page
 * closes.
 */
using System;
using System.Linq;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Platform;
using log4net;
using Xamarin.Forms;
using System.Threading.Tasks;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class AntennaSearchViewModel : SensorSearchViewModelBase, IDisposable
	{
		public AntennaSearchViewModel() : this (Mvx.Resolve<INotificationManager>()) {}

	    IRenvirioApplication m_zcApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();
		ISurveyEngineSettings m_gnssSettings = Xamarin.Forms.DependencyService.Get<ISurveyEngineSettings>();
		/// <summary>
		/// True if Bluetooth was already on at start. It is also set true once a Bluetooth antenna
		/// is chosen, so Dispose then leaves Bluetooth on.
		/// </summary>
		private bool m_bBluetoothOn;
		private IAntennaManager m_AntennaManager;

		public AntennaSearchViewModel(INotificationManager notifications) : base(notifications)
		{
            this.IsSearching = true;
			this.Title = Strings.SetAntennaSubtitle;

			m_AntennaManager = DependencyService.Get<IAntennaManager>(DependencyFetchTarget.NewInstance);
			m_AntennaManager.OnSearchFinished += OnSearchFinished;
			m_AntennaManager.OnSurveyDeviceFound += OnAntennaFound;

			m_bBluetoothOn = m_AntennaManager.IsBluetoothOn();

			if (!m_bBluetoothOn)
				m_AntennaManager.SwitchBluetoothOn();

			m_AntennaManager.StartSearch();
		}

		#region IDisposable Support
		public void Dispose()
		{
			m_AntennaManager.StopSearch();
			if (!m_bBluetoothOn)
				m_AntennaManager.SwitchBluetoothOff();
		}
		#endregion

        public string SelectTitle { get; private set; }

        /// <summary>
        /// Choosing an already connected entry only ends the search. Otherwise the device switch
        /// runs on a background task, in parallel with closing the page, so its failures are only
        /// logged.
        /// </summary>
        protected override void SwitchSensor(ConnectableDeviceViewModelBase toSensor)
        {
            IsSearching = false;

            if (toSensor != null && toSensor.IsConnected)
                return;

            if (toSensor != null && toSensor.Port is IBluetoothPort)
                m_bBluetoothOn = true;

			// We are switching to the antenna using the drivers on the current phone, so connecting should not take so long that we have to wait...
			new TaskFactory().StartNew(() =>
            {
				try
				{
					ISurveyDeviceDriver driver = (toSensor as Antenna).Driver;
					IGNSSDevice deviceToDisconnect = m_zcApp.SurveyEngine.Device as IGNSSDevice;

					if ((deviceToDisconnect != null) && deviceToDisconnect.IsConnected())
					{
						log.Debug("User selected a different driver. Disconnecting from current GNSS device.");
						deviceToDisconnect.Disconnect();
					}

					// Remember device
					ISurveyDevice gnss = driver.CreateDevice();
					if (gnss != null && gnss.Port is Ports.IBluetoothPort)
					{
						BluetoothDeviceSelected = true;
                    	(gnss.Port as IBluetoothPort).Address = (toSensor.Port as IBluetoothPort).Address;
						(gnss.Port as IBluetoothPort).Channel = BaseUtilities.HasMultipleBluetoothPorts(toSensor.Name) ? driver.ID == AlrinorSurveyDeviceDriverIDs.GNSS.FLX100 ? "10" : "1" : "-1";
					}

					// If the driver creates no device, it is only saved as the selected driver
					// setting. Otherwise the new device replaces the engine's current one.
					if (gnss == null)
						m_gnssSettings.Set((int)PrivateGNSSSurveyEngineSettingIDs.SurveyDeviceDriverID, driver.ID);
					else
						m_zcApp.SurveyEngine.Device = gnss as IGNSSDevice;
				}
				catch (Exception ex)
				{
					if (toSensor != null)
						log.Error(null, ex);
				}
			});

			// Make sure AntennaSearchViewModel is closed before we perform any transition
			this.PerformActionAnimated(() =>
			{
				Dispose();

				InvokeOnMainThread(() => this.Close());
		  	}, () => toSensor.IsSelected, (bool val) => toSensor.IsSelected = val, false);
        }

        protected override void SetSearch()
        {
            base.SetSearch();
            // A restart clears the list first, so devices found again are added afresh through
            // OnAntennaFound.
            if (IsSearching)
            {
                Sensors.Clear();
                m_AntennaManager.StartSearch();
            }
            else
            {
                m_AntennaManager.StopSearch();
            }
        }

		void OnSearchFinished()
		{
			this.InvokeOnMainThread(() =>
			{
				this.IsSearching = false;

				if (this.Sensors.Count() == 0)
				{
					MessagingCenter.Send(new LocalNotification(), LocalNotification.MessageOther, Strings.NoneAntennaConnected);
				}
			});
		}

		void OnAntennaFound(ConnectableDeviceViewModelBase sensor)
		{
			this.InvokeOnMainThread(() =>
			{
				// Runs on the main thread. Entries whose name is already listed are ignored.
				if (!this.Sensors.Any(a => a.Name == sensor.Name))
					Sensors.Add(sensor);
			});
		}

        private static ILog log = LogManager.GetLogger(typeof(AntennaSearchViewModel));
	}
}
