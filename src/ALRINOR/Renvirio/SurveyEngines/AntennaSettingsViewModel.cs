/*
 * Backs the antenna settings screen. The constructor reads unit settings, survey engine settings
 * and the survey engine's GNSS device, builds one list item per setting, and picks which items to
 * show from the product and the device's sensor type. It then publishes them through Items.
 * Tapping an item, through its own button command or through ShowSettings, reaches
 * ShowSettingsView. That method matches the item by Name and opens a dialog or view on a
 * background task. Each dialog's OnClosed handler saves the choice and rewrites that item's
 * Description, so the m_set* fields must be set by the constructor before any tap.
 */
using ALRINOR.Renvirio.Framework;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.SpatialReferences;
using System.Windows.Input;
using Xamarin.Forms;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using System.Linq;
using ALRINOR.Renvirio.XForms;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Each setting is a SelectableListViewItem whose Description shows the current value; handlers
    /// refresh that text after a dialog is confirmed.
    /// </summary>
    class AntennaSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved through DependencyService when the object is built; it is cast to
        /// IRenvirioApplication wherever the survey engine is needed.
        /// </summary>
        IApplication RenvirioApp = DependencyService.Get<IApplication>();
        IUnitSettings m_UnitSettings;
        ISurveySettings m_SurveySettings;
        IGNSSDevice m_gnssDevice;
        /// <summary>
        /// Copied into m_surveyEngSettings in the constructor, and GetCutOffAngleAsText reads it
        /// from there.
        /// </summary>
        ISurveyEngineSettings m_gnssSettings = DependencyService.Get<ISurveyEngineSettings>();
        ISystemSettings m_systemSettings;
        ISurveyEngineSettings m_surveyEngSettings;

        SelectionListDialogViewModel m_dlgSelectAntennaType;
        IDialogViewModel m_dlgAntennaHt;
        IDialogViewModel m_dlgCutOffAngle;
        IDialogViewModel m_dlgAntennaInfo;
        IDialogViewModel m_dlgConfirmReset;

        /// <summary>
        /// Backing store for Items; the constructor fills it once the visible items are chosen.
        /// </summary>
        ObservableCollection<SelectableListViewItem> m_lstSettingsItems = new ObservableCollection<SelectableListViewItem>();

        MvxCommand<SelectableListViewItem> m_showSettingsCmd;
        SelectableListViewItem m_setAntennaHt;
        SelectableListViewItem m_setAntennaInfo;
        /// <summary>
        /// Three decimal places, so a height of 1.5 is shown as "1.500".
        /// </summary>
        private const string c_strNumFormat = "F3";

        /// <summary>
        /// The stored antenna height is converted from this meter reference into
        /// m_scalarRefCurrentUnit before it is shown.
        /// </summary>
        IScalarReference m_scalarRefMeter;
        IScalarReference m_scalarRefCurrentUnit;
        SelectableListViewItem m_setCutOffAngle;
        SelectableListViewItem m_setAntennaUsageType;
        SelectableListViewItem m_setResetAntenna;
        SelectableListViewItem m_setSelectAntennaType;
        SelectableListViewItem m_upgradeAntenna;

        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(AntennaSearchViewModel));

        /// <summary>
        /// The whole setup sits in one try block. If anything throws before the items are added,
        /// the error is only logged and the screen opens with an empty list.
        /// </summary>
        public AntennaSettingsViewModel()
        {
            Title = Strings.AntennaSettings;

            try
            {
                m_systemSettings = RenvirioApp.SystemSettings;
                // The unit settings are looked up by key string and cast; the next lines copy its
                // area and length units onto the cast object.
                m_UnitSettings = (IUnitSettings)RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings");
                var settings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings");
                m_UnitSettings.UnitOfArea = (settings as IUnitSettings).UnitOfArea;
                m_UnitSettings.UnitOfLength = (settings as IUnitSettings).UnitOfLength;

                // Initialize CutOff Angle
                m_scalarRefCurrentUnit = m_UnitSettings.UnitOfLength;

                IScalarReferenceFactory scalarRefFactory = new ScalarReferenceFactoryClass();
                // The meter reference comes from a fresh factory and is the source unit in
                // GetAntennaHeightAsText.
                m_scalarRefMeter = scalarRefFactory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);

                // Each command lambda reads its field when tapped, so the item passed to
                // ShowSettingsView is the object stored in that field.
                m_setCutOffAngle = new SelectableListViewItem
                {
                    Name = Strings.CutOffAngle,
                    IsButtonVisible = false,
                    ButtonClickCommand = new Command(() => { ShowSettingsView(m_setCutOffAngle); }),
                };
                m_setAntennaUsageType = new SelectableListViewItem
                {
                    Name = Strings.AntennaUsage,
                    IsButtonVisible = false,
                    ButtonClickCommand = new Command(() => { ShowSettingsView(m_setAntennaUsageType); })
                };

                // The antenna height item exists only for the PA2A product; otherwise
                // m_setAntennaHt stays null, and the null checks below decide whether it is
                // listed.
                if (RenvirioApp.Product == ProductType.PA2A)
                {
                    m_setAntennaHt = new SelectableListViewItem
                    {
                        Name = Strings.AntennaHt,
                        IsButtonVisible = false,
                        ButtonClickCommand = new Command(() => { ShowSettingsView(m_setAntennaHt); }),
                    };
                }
   
                //Initialize ResetAntenna
                m_setResetAntenna = new SelectableListViewItem
                {
                    Name = Strings.ResetAntenna,
                    Description = Strings.ResetAntennaDesc,
                    IsButtonVisible = false,
                    ButtonClickCommand = new Command(() => { ShowSettingsView(m_setResetAntenna); }),
                };

                // Initialize AntennaInfo
                m_setAntennaInfo = new SelectableListViewItem
                {
                    Name = Strings.Info,
                    Description = Strings.AntennaInfo,
                    IsButtonVisible = false,
                    ButtonClickCommand = new Command(() => { ShowSettingsView(m_setAntennaInfo); }),
                };

                m_setSelectAntennaType = new SelectableListViewItem
                {
                    Name = Strings.AntennaType,
                    IsButtonVisible = false,
                    ButtonClickCommand = new Command(() => { ShowSettingsView(m_setSelectAntennaType); }),
                };

                m_upgradeAntenna = new SelectableListViewItem
                {
                    Name = Strings.UpgradeAntennaTitle,
                    Description = Strings.UpgradeAntennaDescription,
                    IsButtonVisible = false,
                    ButtonClickCommand = new Command(() => { ShowSettingsView(m_upgradeAntenna); }),
                };

                // Must be assigned before GetCutOffAngleAsText runs on the next statement, which
                // reads from it.
                m_surveyEngSettings = m_gnssSettings;

                //get the settings value and set the text properties for the settings view.
                m_setCutOffAngle.Description = GetCutOffAngleAsText();

                // The device can be null when none is attached, hence the null-conditional checks
                // on SensorType below.
                m_gnssDevice = (IGNSSDevice)((IRenvirioApplication)RenvirioApp).SurveyEngine.Device;
                if (m_setAntennaHt != null)
                {
                    m_setAntennaHt.Description = GetAntennaHeightAsText();
                }

                SelectableListViewItem[] items = null;
                // A GaiaValStar sensor gets a fixed list: cut-off angle, the optional height,
                // antenna type, upgrade, reset and info.
                if (m_gnssDevice?.SensorType == GNSSSensorType.GaiaValStar)
                {
                    SetAntennaName();
                    if (m_setAntennaHt == null)
                    {
                        items = new SelectableListViewItem[]
                        {
                            m_setCutOffAngle,
                            m_setSelectAntennaType,
                            m_upgradeAntenna,
                            m_setResetAntenna,
                            m_setAntennaInfo
                        };
                    }
                    else
                    {
                        items = new SelectableListViewItem[]
                        {
                            m_setCutOffAngle,
                            m_setAntennaHt,
                            m_setSelectAntennaType,
                            m_upgradeAntenna,
                            m_setResetAntenna,
                            m_setAntennaInfo
                        };
                    }
                }
                else
                {
                    // For any other sensor the list is assembled from conditions. For example, a
                    // Renvirio50 on PA2A gets height, usage, reset and info, and also upgrade when
                    // the device is an INovatelLicense.
                    SetAntennaUsage();
                    var lstItems = new List<SelectableListViewItem>();
                    // With no device the comparison is false, so the cut-off angle item is still
                    // included; only a Renvirio50 hides it.
                    if (!(m_gnssDevice?.SensorType == GNSSSensorType.Renvirio50))
                    {
                        lstItems.Add(m_setCutOffAngle);
                    }
                    if (m_setAntennaHt != null)
                    {
                        lstItems.Add(m_setAntennaHt);
                    }

                    if (m_gnssDevice?.SensorType == GNSSSensorType.Renvirio50)
                    {
                        lstItems.Add(m_setAntennaUsageType);
                    }

                    lstItems.Add(m_setResetAntenna);
                    if (m_gnssDevice is INovatelLicense)
                    {
                        lstItems.Add(m_upgradeAntenna);
                    }

                    lstItems.Add(m_setAntennaInfo);

                    items = lstItems.ToArray();
                }

                // Items are added one by one to the observable collection so a bound list sees
                // each insertion.
                foreach (var item in items)
                {
                    m_lstSettingsItems.Add(item);
                }

                // Passes the same collection back through the setter so the view gets a
                // property-changed notification.
                Items = m_lstSettingsItems;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Only a Renvirio50 shows usage. Pole, Upright and HandHeld map to their text, and any
        /// other usage value leaves the Description unchanged.
        /// </summary>
        private void SetAntennaUsage()
        {
            if (m_gnssDevice?.SensorType == GNSSSensorType.Renvirio50)
            {
                switch (m_gnssDevice.RoverAntenna.Usage)
                {
                    case GNSSAntennaUsage.Pole:
                        m_setAntennaUsageType.Description = Strings.AntennaUsageTypePole;
                        break;
                    case GNSSAntennaUsage.Upright:
                        m_setAntennaUsageType.Description = Strings.AntennaUsageTypeUpright;
                        break;
                    case GNSSAntennaUsage.HandHeld:
                        m_setAntennaUsageType.Description = Strings.AntennaUsageTypeHandheld;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the antenna list from the Renvirio20 driver and shows the name of the antenna
        /// saved as LastUsedAntenna. If no antenna has that code the Description becomes null; if
        /// the driver or its list is missing it is left unchanged.
        /// </summary>
        private void SetAntennaName()
        {
            IGNSSAntenna[] antennas = null;
            IGNSSDeviceDriver driver = (IGNSSDeviceDriver)(((IRenvirioApplication)RenvirioApp).SurveyEngine.DeviceDriverFactory.GetDriverByID(AlrinorSurveyDeviceDriverIDs.GNSS.Renvirio20));
            if (driver != null)
            {
                antennas = driver.SupportedAntennas;
            }
            if (antennas != null)
            {
                var eAntennaCode = ((IRenvirioApplication)RenvirioApp).SurveyEngine.Settings.LastUsedAntenna;
                // A code of 0 is treated as unset and falls back to LEICAAT120, the same default
                // the type dialog preselects.
                if (eAntennaCode == 0)
                    eAntennaCode = GNSSAntennaCode.LEICAAT120;
                m_setSelectAntennaType.Description = antennas.FirstOrDefault(a => a.Code == eAntennaCode)?.Name;
            }
        }

        /// <summary>
        /// Opens the upgrade screen as a full view rather than a popup.
        /// </summary>
        void ShowUpgradeAntennaViewModel()
        {
            ShowView<UpgradeAntennaViewModel>();
        }

        public ObservableCollection<SelectableListViewItem> Items
        {
            get { return m_lstSettingsItems; }
            set
            {
                m_lstSettingsItems = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards; it routes to the same ShowSettingsView
        /// used by the items' own commands.
        /// </summary>
        public ICommand ShowSettings
        {
            get
            {
                m_showSettingsCmd = m_showSettingsCmd ?? new MvxCommand<SelectableListViewItem>(ShowSettingsView);
                return m_showSettingsCmd;
            }
        }

        public string Title { get; private set; }

        /// <summary>
        /// Reads the cut-off angle by its settings key and appends a degree sign, so a stored 10 is
        /// shown as "10°".
        /// </summary>
        private string GetCutOffAngleAsText()
        {
            object oCutOffAngle;

            m_surveyEngSettings.Get((int)RenvirioSettingsKey.SurveyEngineCutOffAngle, out oCutOffAngle);

            return (oCutOffAngle.ToString() + "°");
        }

        /// <summary>
        /// Re-fetches the survey settings on every call, so the text reflects a height just applied
        /// by AntennaHeightViewModel. With meters as the current unit, 1.5 is shown as "1.500"
        /// followed by that unit's abbreviation.
        /// </summary>
        private string GetAntennaHeightAsText()
        {
            m_SurveySettings = (RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.SurveySettings") as ISurveySettings);
            double antennaHeight = m_SurveySettings.AntennaHeight;
            double convertedHeight = m_scalarRefMeter.Convert(antennaHeight, m_scalarRefCurrentUnit);
            return (convertedHeight.ToString(c_strNumFormat, CultureInfo.CurrentUICulture) + m_scalarRefCurrentUnit.Abbreviation);
        }

        /// <summary>
        /// IsButtonClickable guards against repeated taps. It is cleared at once, the dispatch runs
        /// on a background task, and a last task sets it back 200 ms later, so taps on the same
        /// item in between are ignored.
        /// </summary>
        void ShowSettingsView(SelectableListViewItem settingsItem)
        {
            try
            {
                if (settingsItem.IsButtonClickable)
                {
                    settingsItem.IsButtonClickable = false;
                    new TaskFactory().StartNew(() =>
                    {
                        // Items are matched by Name rather than by reference, so each setting
                        // needs a distinct display name for the right branch to run.
                        if (settingsItem.Name == m_setCutOffAngle.Name)
                        {
                            var cutoff = new CutOffAngleViewModel() { Message = Strings.SetCutOffAngle };
                            var dlg = new CompositeDialogViewModel() { Title = Strings.CutOffAngle, Content = cutoff };
                            // Only OK saves. The CutOffAngleViewModel writes its own value, and
                            // the Description is taken from that view model rather than re-read
                            // from settings.
                            dlg.OnClosed += (result) =>
                            {
                                if (result == DialogViewResult.OK)
                                {
                                    cutoff.Save();
                                    m_setCutOffAngle.Description = cutoff.GetCutOffAngleText();
                                }
                            };

                            ShowPopup<CompositeDialogViewModel>(dlg);
                        }
                        else if (settingsItem.Name == m_setAntennaUsageType.Name)
                        {
                            ShowAntennaUsageDialog();
                        }
                        else if (settingsItem.Name == m_setSelectAntennaType.Name)
                        {
                            ShowAntennaTypeDialog();
                        }
                        else if (settingsItem.Name == m_setResetAntenna.Name)
                        {
                            // Reset needs a connected device; otherwise only a LocalNotification
                            // is sent through MessagingCenter.
                            if (m_gnssDevice == null || !m_gnssDevice.IsConnected())
                            {
                                MessagingCenter.Send(new LocalNotification(), LocalNotification.MessageOther, Strings.ConnectToReset);
                            }
                            else
                            {
                                var cfmDlg = new ConfirmationDialogViewModel() { Title = Strings.ResetAntenna, Message = Strings.MsgResetDeviceToFactoryDefault };
                                cfmDlg.OnClosed += (result) =>
                                {
                                    if (result == DialogViewResult.OK)
                                    {
                                        // The reset runs on its own task, so the close handler
                                        // returns at once. The success message below is sent as
                                        // soon as that task starts, without waiting for Reset to
                                        // finish.
                                        new TaskFactory().StartNew(() =>
                                        {
                                            m_gnssDevice.Reset();
                                            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                                            {
                                                MessagingCenter.Send(new LocalNotification(), LocalNotification.MessageOther, Strings.ResetSuccess + " " + Strings.ResetAntennaIOS);
                                            }
                                        });
                                        if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                                        {
                                            MessagingCenter.Send(new LocalNotification(), LocalNotification.MessageOther, Strings.ResetSuccess + " " + Strings.ResetAntennaIOS);
                                        }
                                        else
                                        {
                                            // On platforms other than iOS the result is shown as a
                                            // long toast through INotificationManager.
                                            DependencyService.Get<INotificationManager>().ShowLong(Strings.ResetSuccess);
                                        }
                                    }
                                };

                                ShowPopup<ConfirmationDialogViewModel>(cfmDlg);
                            }
                        }
                        else if (settingsItem.Name == m_setAntennaInfo.Name)
                        {
                            // Device info also needs a connected device and falls back to a
                            // notification the same way reset does.
                            if (m_gnssDevice == null || !m_gnssDevice.IsConnected())
                            {
                                MessagingCenter.Send(new LocalNotification(), LocalNotification.MessageOther, Strings.ConnectToShowInfo);
                            }
                            else
                            {
                                var antennaInfoVM = new AntennaInfoViewModel();
                                var dlg = new CompositeDialogViewModel();
                                // The dialog is initialised with its title and two flags before
                                // the content is attached.
                                dlg.Init(Strings.Info, true, false);
                                dlg.Content = antennaInfoVM;
                                ShowPopup<CompositeDialogViewModel>(dlg);
                            }
                        }
                        else if (settingsItem.Name == m_upgradeAntenna.Name)
                        {
                            m_dlgAntennaInfo = null;
                            ShowUpgradeAntennaViewModel();
                        }
                        else if (settingsItem.Name == m_setAntennaHt.Name)
                        {
                            var ahViewModel = new AntennaHeightViewModel() { Message = Strings.AntennaHt };
                            var dlg = new CompositeDialogViewModel() { Title = Strings.AntennaHt, Content = ahViewModel };
                            dlg.OnClosed += (result) =>
                            {
                                if (result == DialogViewResult.OK)
                                {
                                    // On OK the height view model's Apply command stores the
                                    // value, and the Description is then rebuilt from the saved
                                    // settings.
                                    ahViewModel.Apply.Execute(null);
                                    m_setAntennaHt.Description = GetAntennaHeightAsText();
                                }
                            };

                            ShowPopup<CompositeDialogViewModel>(dlg);
                        }

                        // Runs after whichever branch was taken, including when no branch matched,
                        // so the item always becomes clickable again.
                        new TaskFactory().StartNew(async () =>
                        {
                            await Task.Delay(200);
                            settingsItem.IsButtonClickable = true;
                        });
                    });
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Offers three fixed usages and preselects the rover antenna's current one. If that usage
        /// is not among them, the index falls back to 0, which is Pole.
        /// </summary>
        private void ShowAntennaUsageDialog()
        {
            var viewModel = new SelectionListDialogViewModel();
            var items = new List<SelectableListViewItem>();
            items.Add(new SelectableListViewItem { Name = Strings.AntennaUsageTypePole, Value = GNSSAntennaUsage.Pole, IsButtonVisible = false });
            items.Add(new SelectableListViewItem { Name = Strings.AntennaUsageTypeUpright, Value = GNSSAntennaUsage.Upright, IsButtonVisible = false });
            items.Add(new SelectableListViewItem { Name = Strings.AntennaUsageTypeHandheld, Value = GNSSAntennaUsage.HandHeld, IsButtonVisible = false });

            // Reads the device's rover antenna directly; this dialog is only reachable from the
            // usage item, which is listed only for a Renvirio50.
            var selIndex = items.FindIndex(x => (GNSSAntennaUsage)x.Value == m_gnssDevice.RoverAntenna.Usage);

            if (selIndex == -1)
            {
                selIndex = 0;
            }

            viewModel.Items = items;
            viewModel.Init(selIndex, Strings.AntennaUsage);

            viewModel.OnClosed += (arg) =>
            {
                try
                {
                    if (arg == DialogViewResult.OK)
                    {
                        IGNSSSettings ss = ((IRenvirioApplication)RenvirioApp).SurveyEngine.Settings;
                        // The chained assignment writes the same usage to the device's rover
                        // antenna and to the engine settings; if nothing is selected, both get
                        // Unknown.
                        m_gnssDevice.RoverAntenna.Usage = ss.AntennaUsage = viewModel.SelectedItem == null ? GNSSAntennaUsage.Unknown : (GNSSAntennaUsage)viewModel.SelectedItem.Value;

                        // Assigning the property to itself sends the changed antenna back through
                        // the device's RoverAntenna setter.
                        m_gnssDevice.RoverAntenna = m_gnssDevice.RoverAntenna;
                        // The settings are saved before the Description is refreshed, so the text
                        // matches what was stored.
                        ss.Save();

                        SetAntennaUsage();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            };

            ShowPopup<SelectionListDialogViewModel>(viewModel);
        }

        /// <summary>
        /// Lists the antennas supported by the Renvirio20 driver, sorted by name, and preselects
        /// the last used one, falling back to LEICAAT120. If neither is found the index stays -1
        /// when passed to Init. Without a driver or antenna list no dialog opens.
        /// </summary>
        private void ShowAntennaTypeDialog()
        {
            IGNSSAntenna[] antennas = null;
            IGNSSDeviceDriver driver = (IGNSSDeviceDriver)(((IRenvirioApplication)RenvirioApp).SurveyEngine.DeviceDriverFactory.GetDriverByID(AlrinorSurveyDeviceDriverIDs.GNSS.Renvirio20));
            if (driver != null)
            {
                antennas = driver.SupportedAntennas;
            }
            if (antennas != null)
            {
                var viewModel = new SelectionListDialogViewModel();
                var items = new List<SelectableListViewItem>();
                foreach (var antenna in antennas)
                {
                    items.Add(new SelectableListViewItem { Name = antenna.Name, Value = antenna, IsButtonVisible = false });
                }
                // Sorting uses string.CompareTo, so the order follows the current culture's string
                // comparison.
                items.Sort((x, y) => x.Name.CompareTo(y.Name));
                var selIndex = items.FindIndex(x =>((IGNSSAntenna)x.Value).Code == ((IRenvirioApplication)RenvirioApp).SurveyEngine.Settings.LastUsedAntenna);
                if (selIndex == -1)
                {
                    // default LEICAAT120 antenna
                    selIndex =  items.FindIndex(x => ((IGNSSAntenna)x.Value).Code == GNSSAntennaCode.LEICAAT120);
                }
                viewModel.Items = items;
                viewModel.Init(selIndex, Strings.AntennaType);

                viewModel.OnClosed += (arg) =>
                {
                    try
                    {
                        if (arg == DialogViewResult.OK)
                        {
                            IGNSSSettings ss = ((IRenvirioApplication)RenvirioApp).SurveyEngine.Settings;
                            // Only the antenna Code is stored; no selection, or a value that is
                            // not an IGNSSAntenna, stores Unknown.
                            ss.LastUsedAntenna = viewModel.SelectedItem == null ? GNSSAntennaCode.Unknown : (viewModel.SelectedItem.Value is IGNSSAntenna ? (viewModel.SelectedItem.Value as IGNSSAntenna).Code : GNSSAntennaCode.Unknown);

                            ss.Save();

                            // Rebuilds the type item's Description from the saved code using the
                            // same lookup as the constructor.
                            SetAntennaName();
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };

                ShowPopup<SelectionListDialogViewModel>(viewModel);
            }
        }
    }
}
