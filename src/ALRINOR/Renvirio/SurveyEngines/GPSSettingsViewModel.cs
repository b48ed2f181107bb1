/*
 * Builds the GNSS settings page as a list of entries: antenna, antenna height, realtime correction
 * source and smart positions, plus a tilt compensation entry only when the current device reports
 * the GS10 sensor type. Tilt compensation and smart positions exclude each other, and
 * UpdateSmartPosView is the one place that keeps them consistent. Whenever the antenna entry's
 * subtitle changes, DisplayTiltSetting runs again and adds, updates or removes the tilt entry to
 * match the device now connected. OnResume and the antenna height dialog refresh the texts shown
 * from the stored settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using log4net;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.SpatialReferences;
using MvvmCross.Core.ViewModels;
using RealtimeProfileType = ALRINOR.Renvirio.GNSS.Realtime.RealtimeProfileType;
using IRealtimeProfile = ALRINOR.Renvirio.GNSS.Realtime.IRealtimeProfile;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class GPSSettingsViewModel : ALRINOR.Renvirio.Framework.BaseViewModel
    {
        /// <summary>
        /// Resolved once when the object is created and used by the text helpers; the constructor
        /// and DisplayTiltSetting look the application up again to get the current device.
        /// </summary>
        IRenvirioApplication m_zApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();
        static ILog log = LogManager.GetLogger(typeof(GPSSettingsViewModel));
        RTKSettingsItemViewModel m_setRealtimeCorrectionSource;
        SelectableListViewItem m_setAntennaHt;
        SmartPositionsSettingsItemViewModel m_smartPos;
        /// <summary>
        /// Fixed-point with three decimals, so a height of 1.5 is shown as "1.500".
        /// </summary>
        private const string c_strNumFormat = "F3";

        public SmartPositionsSettingsItemViewModel SmartPos
        {
            get { return m_smartPos; }
            set { m_smartPos = value; }
        }

        /// <summary>
        /// Refreshes the two texts that other screens can change while this page is hidden; any
        /// failure is logged so resuming still completes.
        /// </summary>
        public void OnResume()
        {
            try
            {
                m_setAntennaHt.Description = GetAntennaHeightAsText();
                m_setRealtimeCorrectionSource.Subtitle = GetCurrentProfileName();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public GPSSettingsViewModel()
        {
            AntennaSettingsItemViewModel ant = new AntennaSettingsItemViewModel();
            // Each change of the antenna subtitle re-runs DisplayTiltSetting, so the tilt entry
            // follows a device change.
            ant.SubtitleChanged += DisplayTiltSetting;

            m_setRealtimeCorrectionSource = new RTKSettingsItemViewModel 
            {
                Title = Strings.RealtimeCorrections,
            };

            m_setAntennaHt = new SelectableListViewItem
            {
                Name = Strings.AntennaHt,
                RadioButtonVisibility = RenvirioVisibility.Hidden,
                IsButtonVisible = false,
            };
            m_smartPos = new SmartPositionsSettingsItemViewModel
            {
                Title = Strings.SmartPositions,
            };

            // The order matters: DisplayTiltSetting checks only the last element for the tilt
            // entry, so that entry must always be appended after these four.
            Items = new List<object> 
            {
                ant,
                m_setAntennaHt,
                m_setRealtimeCorrectionSource,
                m_smartPos
            };

            IGNSSDevice gnssDevice = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>().SurveyEngine.Device as IGNSSDevice;

            if (gnssDevice != null && gnssDevice.SensorType == GNSSSensorType.GNSSDevice_SENSOR_VIVAGS10)
            {
                Items.Add(new TiltCompensationViewModel(this, (IGNSSDeviceConfiguration)gnssDevice, Strings.TiltCompensation));
                // Applies the device's current tilt state to smart positions straight away, so the
                // two entries agree from the first display.
                UpdateSmartPosView(((IGNSSDeviceConfiguration)gnssDevice).IsTiltSensorOn());
            }
        }

        /// <summary>
        /// Brings the tilt entry in line with the device now connected, then raises a change for
        /// the whole Items list because the list itself sends no notifications.
        /// </summary>
        public void DisplayTiltSetting(object sender, EventArgs e)
        {
            try
            {
                IGNSSDevice gnssDevice = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>().SurveyEngine.Device as IGNSSDevice;
                if (gnssDevice != null && gnssDevice.SensorType == GNSSSensorType.GNSSDevice_SENSOR_VIVAGS10)
                {
                    bool IsTiltSensorOn = ((IGNSSDeviceConfiguration)gnssDevice).IsTiltSensorOn();
                    // Adding only when the last element is not a tilt entry keeps duplicates out;
                    // otherwise the existing entry's checkbox is set to the device state, which
                    // also goes through its IsActive setter.
                    if (!(Items.Last() is TiltCompensationViewModel))
                    {
                        Items.Add(new TiltCompensationViewModel(this, (IGNSSDeviceConfiguration)gnssDevice, Strings.TiltCompensation));
                    }
                    else
                    {
                        ((TiltCompensationViewModel)Items.Last()).IsActive = IsTiltSensorOn;
                    }
                    UpdateSmartPosView(IsTiltSensorOn);
                }
                else
                {
                    // For any other device or no device, the tilt entry is dropped and smart
                    // positions are unlocked again.
                    if (Items.Last() is TiltCompensationViewModel)
                    {
                        Items.Remove(Items.Last());
                        UpdateSmartPosView(false);
                    }
                }
                RaisePropertyChanged(() => Items);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// With tilt on, smart positions are disabled, switched off and given a subtitle explaining
        /// why. With tilt off they are enabled, and the subtitle is reset only if smart positions
        /// are inactive; an active subtitle is left as it is.
        /// </summary>
        public void UpdateSmartPosView(bool isTiltOn)
        {
            SmartPos.IsEnabled = !isTiltOn;
            if (isTiltOn)
            {
                SmartPos.IsActive = false;
                SmartPos.Subtitle = Strings.NotAvailableTurnOffTilt;
            }
            else
            {
                if (SmartPos.IsActive == false)
                {
                    SmartPos.Subtitle = Strings.NotAvailable;
                }
            }
        }

        public IList<object> Items { set; get; }

        public ICommand ShowSettings
        {
            get
            {
                // Each read creates a new command; the tapped item is passed as the parameter.
                return new MvxCommand<SelectableListViewItem>(DoShowSettings);
            }
        }

        void DoShowSettings(SelectableListViewItem settingsItem)
        {
            try
            {
                // Items are matched by their display name, so only the antenna height entry opens
                // a dialog and all other taps do nothing.
                if (settingsItem.Name == m_setAntennaHt.Name)
                {
                    AntennaHeightViewModel vmInstance = new AntennaHeightViewModel();

                    vmInstance.Message = Strings.AntennaHt;
                    var compoViewModel = new CompositeDialogViewModel
                        {
                        Title = Strings.AntennaHt,
                        Content = vmInstance,
                    };

                    // Only Accept applies the entered height and refreshes the shown text; Cancel
                    // closes the dialog without changing the setting.
                    compoViewModel.OnClosed += result =>
                    {
                        if (result == DialogViewResult.Accept)
                        {
                            vmInstance.Apply.Execute(null);
                            m_setAntennaHt.Description = GetAntennaHeightAsText();
                        }
                    };
                    ShowPopup<CompositeDialogViewModel>(compoViewModel);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Converts the stored antenna height from meters into the user's length unit, then adds
        /// the unit abbreviation with no space, e.g. 1.5 m shown in meters becomes "1.500" followed
        /// by the abbreviation.
        /// </summary>
        string GetAntennaHeightAsText()
        {
            var sysSettings = m_zApp.SystemSettings;
            IScalarReference dspUnit = (sysSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings") as IUnitSettings).UnitOfLength;

            IScalarReference intUnit_m = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
            double dOffset = (sysSettings.Get("ALRINOR.Renvirio.Framework.SurveySettings") as ISurveySettings).AntennaHeight;

            return intUnit_m.Convert(dOffset, dspUnit).ToString(c_strNumFormat, CultureInfo.CurrentUICulture) + dspUnit.Abbreviation;
        }

        string GetCutOffAngleAsText()
        {
            //get the stored value for the current unit setting
            object vsetting;
            // The value comes back as an object in an out parameter, so its own ToString decides
            // the number format before the degree sign is appended.
            m_zApp.SurveyEngine.Settings.Get((int)RenvirioSettingsKey.SurveyEngineCutOffAngle, out vsetting);
            //convert it to the string with the correct unit text and return         
            return vsetting.ToString() + "°";
        }

        /// <summary>
        /// Returns an empty string when no realtime profile is selected. Satellite-based profiles
        /// show a fixed localized label instead of their profile name.
        /// </summary>
        string GetCurrentProfileName()
        {
            IGNSSSurveyEngine2 surveyEngine = m_zApp.SurveyEngine as IGNSSSurveyEngine2;
            IRealtimeProfile profile = surveyEngine.ProfileManager.CurrentProfile;
            if (profile == null)
            {
                return "";
            }
            if (profile.Type == RealtimeProfileType.SatelliteBased)
            {
                return Strings.SatelliteBasedCorrections;
            }
            else
            {
                return profile.Name;
            }
        }

    }

    /// <summary>
    /// A checkbox entry tied to the device's tilt sensor; ticking it switches the sensor and
    /// updates smart positions on the parent page.
    /// </summary>
    class TiltCompensationViewModel : ActivatableSettingsItemViewModel
    {
        IGNSSDeviceConfiguration gnssDeviceConfiguration;
        GPSSettingsViewModel gpssEttingsViewModel;
        public TiltCompensationViewModel(GPSSettingsViewModel viewModel, IGNSSDeviceConfiguration gnssDevice, string title)
        {
            gpssEttingsViewModel = viewModel;
            gnssDeviceConfiguration = gnssDevice;
            Title = title;
            Subtitle = "";
            IsEnabled = true;
            // Writing base.IsActive directly here shows the device's state without calling
            // CheckboxChanged, so building the entry does not send a command to the device.
            base.IsActive = gnssDeviceConfiguration.IsTiltSensorOn();
        }

        override public bool IsActive
        {
            // Every assignment, including the one made by DisplayTiltSetting, passes the value on
            // to the device and to smart positions.
            set { base.IsActive = value; CheckboxChanged(); }
            get { return base.IsActive; }
        }


        void CheckboxChanged()
        {
            gnssDeviceConfiguration.EnableTiltSensor(IsActive);
            gpssEttingsViewModel.UpdateSmartPosView(IsActive);
        }
    }
}
