/*
 * Lists the device's NMEA message types as switchable rows and keeps the device and the saved GNSS
 * settings in step with them. The constructor reads each type's current rate from the device,
 * skips the ignore list, and subscribes to each row's property changes. Switching a row's IsActive
 * runs ToggleNMEASetting, which sets the rate, starts or stops logging and saves. Selecting an
 * active row opens a rate dialog in a composite popup, and closing that dialog applies or cancels
 * the rate and saves it. Settings saves run on background tasks, so they can finish after the row
 * has been updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;

using log4net;

using MvvmCross.Core.ViewModels;

using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS.NMEA;

using Xamarin.Forms;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.SurveyDevices;
using System.Linq;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public class NMEASettingsViewModel : BaseViewModel
	{
		#region LoggingRateItemViewModel

		/// <summary>
		/// One row per message type; a LoggingRate of NaN stands for a disabled message and is
		/// shown as inactive.
		/// </summary>
		public class LoggingRateItemViewModel : AppCore.ActivatableSettingsItemViewModel
		{
			public double LoggingRate { get; set; }
			public NMEAMessageType MessageType { get; set; }
		}
		#endregion

		#region Members
		private static readonly ILog log = LogManager.GetLogger(typeof(NMEASettingsViewModel));

		object thisLock;
		INMEAMessagingSystem m_nmeaMsgSystem;
		LoggingRateItemViewModel m_selectedNMEAItem;
		NMEALoggingRateViewModel m_nmeaLoggingRateDialog;
		IGNSSSettings m_gnssSettings;
		IRenvirioApplication m_zcApp;
		IList<NMEAMessageType> m_ignoreList;

		public IList<LoggingRateItemViewModel> Items { get; set; }

		public string Title
		{
			get { return Strings.NMEASettings; }
		}
		#endregion

		#region NMEASetting Methods
		public NMEASettingsViewModel()
		{
			thisLock = new object();
			m_zcApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();

			// Message types in this list never get a row.
			m_ignoreList = new List<NMEAMessageType>() { NMEAMessageType.DeviceNull, NMEAMessageType.Magufsion };
			try
			{
				// When the device does not implement INMEAMessagingSystem, Items stays null and
				// the case is only logged.
				if (m_zcApp.SurveyEngine.Device is INMEAMessagingSystem)
				{
					m_gnssSettings = m_zcApp.SurveyEngine.Settings;
					m_nmeaMsgSystem = m_zcApp.SurveyEngine.Device as INMEAMessagingSystem;

					Items = new List<LoggingRateItemViewModel>();

					// The parameterless call yields every type the device reports. Each type is
					// then queried again for its own logging info.
					foreach (var message in m_nmeaMsgSystem.GetLoggingInfo().Select(info => info.MessageType))
					{
						if (!m_ignoreList.Contains(message))
						{
							var loggingInfo = m_nmeaMsgSystem.GetLoggingInfo(message);
							var logRate = new LoggingRateItemViewModel
							{
								Title = message.ToString(),
								MessageType = message,
								LoggingRate = loggingInfo.LoggingRate,
								IsActive = !double.IsNaN(loggingInfo.LoggingRate),
                                Subtitle = NMEALoggingRateViewModel.ConvertLoggingRateToText(loggingInfo.LoggingRate)
							};

							// Subscribing after the initializer has set IsActive keeps
							// construction from triggering ToggleNMEASetting.
							logRate.PropertyChanged += NMEAPropertyChanged;

							// The lambda captures this row's own logRate, so each command opens
							// the dialog for its own row.
							logRate.SelectedCommand = new MvxCommand(() => ShowNMEASettingLoggingRateSetting(logRate));

							Items.Add(logRate);
						}
					}
				}
				else
				{
					log.Info("Device not of INMEAMessagingSystem Type");
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		void NMEAPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				var item = (LoggingRateItemViewModel)sender;
				// Only IsActive changes reach the device; Subtitle and LoggingRate changes are
				// ignored here.
				if (e.PropertyName.Equals("IsActive"))
				{
					NMEAMessageType msgType;
					// The row's Title holds message.ToString(), so parsing it recovers the enum
					// value.
					if (Enum.TryParse<NMEAMessageType>(item.Title, out msgType))
					{
						ToggleNMEASetting(item.IsActive, msgType);
					}
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}
        
		void ToggleNMEASetting(bool bEnabled, NMEAMessageType eMsgType)
		{
			try
			{
				if (bEnabled)
				{
                    // Reuses the row's last rate. If that rate is NaN, for example for a row that
                    // was disabled at construction, the message is re-enabled at rate 1.
                    double currentLogRate = double.NaN;
                    foreach(var rateItem in Items )
                    {
                        if ( rateItem.MessageType.Equals(eMsgType))
                        {
                            currentLogRate = rateItem.LoggingRate;
                            break;
                        }
                    }

                    if (double.IsNaN(currentLogRate))
					{
						currentLogRate = 1;
					}

                    m_nmeaMsgSystem.SetLoggingRate(eMsgType, currentLogRate);
                    // Logging is started on a background task, and only while a device is present
                    // and connected.
                    if (m_zcApp.SurveyEngine.Device != null && m_zcApp.SurveyEngine.Device.IsConnected())
                    {
                        var taskFactory = new TaskFactory();
                        taskFactory.StartNew(() =>
                        {
                            m_nmeaMsgSystem.StartLogging(eMsgType);
                        });
                    }

					SaveSettingLoggingRate(currentLogRate, eMsgType);
				}
				else
				{
					// A message that is logging is stopped in the background and its subtitle is
					// cleared on the main thread. Otherwise only the device rate is reset to NaN.
					if (m_nmeaMsgSystem.IsLogging(eMsgType))
					{
						var taskFactory = new TaskFactory();
						taskFactory.StartNew(() =>
						{
							m_nmeaMsgSystem.StopLogging(eMsgType);
							InvokeOnMainThread(() => {Items.FirstOrDefault(x => x.Title == eMsgType.ToString()).Subtitle = ""; });
						});
					}
					else
						m_nmeaMsgSystem.SetLoggingRate(eMsgType, double.NaN);
					SaveSettingLoggingRate(double.NaN, eMsgType);
				}
				
				// Reads the rate back from the device so the matching row shows what the device
				// reports.
				foreach( var log in Items)
				{
					if ( log.Title == eMsgType.ToString())
					{
						log.LoggingRate = m_nmeaMsgSystem.GetLoggingInfo(eMsgType).LoggingRate;
						log.Subtitle = NMEALoggingRateViewModel.ConvertLoggingRateToText(m_nmeaMsgSystem.GetLoggingInfo(eMsgType).LoggingRate);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}
        
		/// <summary>
		/// Rows that are not active do nothing when selected.
		/// </summary>
		private void ShowNMEASettingLoggingRateSetting(LoggingRateItemViewModel item)
		{
			try
			{

				if (item.IsActive)
				{
					m_selectedNMEAItem = item;
					// The device is cast to IGNSSDevice2 to supply the list of supported rates.
					m_nmeaLoggingRateDialog = new NMEALoggingRateViewModel(((IGNSSDevice2)m_zcApp.SurveyEngine.Device).SupportedDataRate, item);
					m_nmeaLoggingRateDialog.Title = m_nmeaLoggingRateDialog.Title + " " + item.Title;
					m_nmeaLoggingRateDialog.LoggingRate = item.LoggingRate;
					m_nmeaLoggingRateDialog.OnClosed += LoggingRateDialogOnClosed;
					var cdlg = new CompositeDialogViewModel();
					cdlg.Title = "";
					cdlg.Content = m_nmeaLoggingRateDialog;

					// Success runs the dialog's Apply command and copies its rate to the row; any
					// other result runs Cancel.
					cdlg.OnClosed += (result) =>
					{
						if (result == DialogViewResult.Success)
						{
							m_nmeaLoggingRateDialog.Apply.Execute(null);
							item.LoggingRate = m_nmeaLoggingRateDialog.LoggingRate;
						}
						else
						{
							m_nmeaLoggingRateDialog.Cancel.Execute(null);
						}
					};

					PerformActionAnimated(
						() => { ShowPopup<CompositeDialogViewModel>(cdlg); },
						() => { return item.IsSelected; },
						(val) => { item.IsSelected = val; });
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		/// <summary>
		/// Runs in the background and uses the row stored in m_selectedNMEAItem when the dialog was
		/// opened. On Success it saves the rate and updates that row's rate and subtitle.
		/// </summary>
		void LoggingRateDialogOnClosed(DialogViewResult result)
		{
			var taskFactory = new TaskFactory();
			taskFactory.StartNew(() =>
			{ 

				try
				{
					NMEAMessageType eMsgType;
					if (result == DialogViewResult.Success && Enum.TryParse<NMEAMessageType>(m_selectedNMEAItem.Title, out eMsgType))
					{
						SaveSettingLoggingRate(m_nmeaLoggingRateDialog.LoggingRate, eMsgType);

						m_selectedNMEAItem.LoggingRate = m_nmeaLoggingRateDialog.LoggingRate;
						m_selectedNMEAItem.Subtitle = NMEALoggingRateViewModel.ConvertLoggingRateToText(m_nmeaLoggingRateDialog.LoggingRate);
					}
				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
			});
		}

		void SaveSettingLoggingRate(double rate, NMEAMessageType nmeaMessageType)
		{
			var taskFactory = new TaskFactory();
			taskFactory.StartNew(() =>
			{
				// The settings property is found by name: a message type named X is stored in the
				// NMEA settings property "XInterval".
				var settingProperty = m_gnssSettings.NMEA.GetType().GetRuntimeProperty(nmeaMessageType.ToString() + "Interval");

				(m_zcApp.SurveyEngine.Device as INMEAMessagingSystem).SetLoggingRate(nmeaMessageType, rate);
				settingProperty.SetValue(m_gnssSettings.NMEA, rate);
				// The device rate is set and the property is written before Save is called, so the
				// saved settings include the new rate.
				m_gnssSettings.Save();
			});
		}
		#endregion

		#region Other methods

        #region Resume/Start
        public void OnResume()
        {

        }

        public override void Start ()
		{
			base.Start ();
		}
        #endregion
        #endregion
    }
}
