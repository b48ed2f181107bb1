using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using Xamarin.Forms;
using System.Linq;
using System.Threading.Tasks;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// RTK properties page view model that allow user to specify profile-related settings.
    /// Shared by the Wizard and Setup> Settings> Configuration/Profile> New.
    /// </summary>
    internal class RadioRTKPropertiesViewModel : BaseViewModel, IPageValidationEvents
    {
        /// <summary>
        /// RTK profile.
        /// </summary>
        private IRealtimeProfile m_rtProfile;

        /// <summary>
        /// Radio connection.
        /// </summary>
        protected IRadioConnection m_radioConnection = null;
        /// <summary>
        /// Special list item for automatic reference antenna.
        /// </summary>
        private SelectableListViewItem m_itemRefAntAuto = null;
        /// <summary>
        /// Radio settings for input data format.
        /// </summary>
        protected SelectableListViewItem m_setDataFormat = null;
        /// <summary>
        /// Radio settings for reference antenna.
        /// </summary>
        protected SelectableListViewItem m_setRefAntenna = null;
        /// <summary>
        /// Radio settings for base station ID.
        /// </summary>
        protected SelectableListViewItem m_setBaseStationID = null;
        /// <summary>
        /// Selection list for reference antenna.
        /// </summary>
        private ISelectionDialogViewModel m_dlgRefAntenna = null;
        /// <summary>
        /// Selection list for data input format.
        /// </summary>
        private ISelectionDialogViewModel m_dlgDataFormat = null;
        /// <summary>
        /// List for base station
        /// </summary>
        private RadioBaseStationViewModel m_dlgSetBaseStation = null;

        /// <summary>
        /// Runtime RTK correction settings.
        /// </summary>
        protected IRealtimeCorrectionSettings m_rtCorrectionSet = null;
        /// <summary>
        /// Reference antenna list.
        /// </summary>
        private List<SelectableListViewItem> m_lstItemsAntennas = null;
        /// <summary>
        /// Input data format list.
        /// </summary>
        private List<SelectableListViewItem> m_lstItemsDataFormat = null;

        /// <summary>
        /// Command to show settings.
        /// </summary>
        private MvxCommand<SelectableListViewItem> m_showSettingsCmd = null;
        private ICommand m_cmdShowSetDataFormat = null;
        private ICommand m_cmdShowSetBaseStation = null;
        private ICommand m_cmdShowSetRefAntenna = null;

        protected ObservableCollection<SelectableListViewItem> m_lstSettingsItems = new ObservableCollection<SelectableListViewItem>();
        /// <summary>
        /// Constructor.
        /// </summary>
        public RadioRTKPropertiesViewModel()
            : base()
        {
            try
            {
                m_cmdShowSetDataFormat = new MvxCommand(ShowDataFormatDialog);
                m_cmdShowSetBaseStation = new MvxCommand(ShowBaseStationDialog);
                m_cmdShowSetRefAntenna = new MvxCommand(ShowReferenceAntennaDialog);
                m_setDataFormat = new SelectableListViewItem
                {
                    Name = Strings.RtkDataFormat,
                    IsButtonVisible = true,
                    IsButtonClickable = true,

                    RadioButtonVisibility = RenvirioVisibility.Hidden,
                    ShowProperties = m_cmdShowSetDataFormat
                };
                m_setRefAntenna = new SelectableListViewItem
                {
                    Name = Strings.ReferenceAntenna,
                    Description = Strings.OptionAutomatic,
                    IsButtonVisible = true,
                    IsButtonClickable = true,

                    RadioButtonVisibility = RenvirioVisibility.Hidden,
                    ShowProperties = m_cmdShowSetRefAntenna
                };
                m_setBaseStationID = new SelectableListViewItem
                {
                    Name = Strings.BaseStation,
                    Description = Strings.Any,
                    IsButtonVisible = true,
                    IsButtonClickable = true,

                    RadioButtonVisibility = RenvirioVisibility.Hidden,
                    ShowProperties = m_cmdShowSetBaseStation
                };

                SelectableListViewItem[] arrSettings = new SelectableListViewItem[] {m_setDataFormat, m_setRefAntenna, m_setBaseStationID};

                foreach (SelectableListViewItem item in arrSettings)
                {
                    m_lstSettingsItems.Add(item);
                }

                Items = m_lstSettingsItems;

                // Automatic is special item, allows the reference antenna is unknown at startup.
                m_itemRefAntAuto = new SelectableListViewItem
                {
                    Name = Strings.OptionAutomatic,
                    Value = null
                };
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }
        

        /// <summary>
        ///  All setting items.
        /// </summary>
        public ObservableCollection<SelectableListViewItem> Items
        {
            get
            {
                return m_lstSettingsItems;
            }
            set
            {
                m_lstSettingsItems = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Command to show settings.
        /// </summary>
        public ICommand ShowSettings
        {
            get
            {
                m_showSettingsCmd = m_showSettingsCmd ?? new MvxCommand<SelectableListViewItem>(ShowSettingsView);
                return m_showSettingsCmd;
            }
        }

        /// <summary>
        /// Real-time profile to store the parameters.
        /// </summary>
        protected IRealtimeProfile Profile
        {
            get
            {
                return m_rtProfile;
            }
            set
            {
                try
                {
                    m_rtProfile = value;

                    m_radioConnection = (m_rtProfile.Device.SourceConnection as IRadioConnection);
                    m_rtCorrectionSet = m_radioConnection.RealtimeCorrectionSettings;

                    // Populate the settings
                    m_setDataFormat.Description = GNSS.BaseUtilities.GetRTKDataFormatListItem(m_rtCorrectionSet.DataFormat).Name;
                    string strRefName = "";
                    if (RTKDataFormat.Automatic == m_rtCorrectionSet.DataFormat)
                        strRefName = string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName) ? Strings.OptionAutomatic : m_rtCorrectionSet.ReferenceAntennaName;
                    else
                    {
                        // For specific formats, set the first antenna as default
                        if ( string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName) )
                            m_rtCorrectionSet.ReferenceAntennaName = ReferenceAntennaItems[0].Name;
                        strRefName = m_rtCorrectionSet.ReferenceAntennaName;
                    }
                    m_setRefAntenna.Description = strRefName;
                    
                    SetBaseStationID();

                    if (m_rtProfile.Device is IBeaconRadio)
                    {
                        m_setDataFormat.IsButtonClickable = false;
                        m_setDataFormat.IsLocked = true;
                        m_setDataFormat.IsButtonVisible = false;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(null, ex);
                }
            }
        }

        /// <summary>
        /// Lazy construct the reference antenna list.
        /// </summary>
        private List<SelectableListViewItem> ReferenceAntennaItems
        {
            get
            {
                if (m_lstItemsAntennas == null)
                {
                    m_lstItemsAntennas = new List<SelectableListViewItem>();
                    ListItem[] arrItems = GNSS.BaseUtilities.GetReferenceAntennaList();
                    foreach (ListItem item in arrItems)
                    {
                        m_lstItemsAntennas.Add(new SelectableListViewItem { Name = item.DisplayText, Value = item });
                    }
                }
                return m_lstItemsAntennas;
            }
        }

        /// <summary>
        /// Lazy construct the data format list.
        /// </summary>
        private List<SelectableListViewItem> DataFormatItems
        {
            get
            {
                if (m_lstItemsDataFormat == null)
                {
                    EnumListItem[] arrItems = GNSS.BaseUtilities.GetRTKDataFormatListItems();
                    m_lstItemsDataFormat = new List<SelectableListViewItem>();

                    foreach (EnumListItem item in arrItems)
                    {
                        m_lstItemsDataFormat.Add(new SelectableListViewItem { Name = item.Name, Value = item });
                    }
                }
                return m_lstItemsDataFormat;
            }
        }
        
        
        protected void ShowErrorMessage(string strMsg)
        {
            var shared = Mvx.Resolve<INotificationManager>();
            shared.ShowShort(strMsg);
        }

        /// <summary>
        /// Show settings view.
        /// </summary>
        /// <param name="settingsItem">Settings item.</param>
        protected virtual void ShowSettingsView(SelectableListViewItem settingsItem)
        {
            try
            {
                if (settingsItem.Name == m_setDataFormat.Name)
                    ShowDataFormatDialog();
                else if (settingsItem.Name == m_setRefAntenna.Name)
                    ShowReferenceAntennaDialog();
                else if (settingsItem.Name == m_setBaseStationID.Name)
                    ShowBaseStationDialog();
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Show data format selection
        /// </summary>
        private void ShowDataFormatDialog()
        {
            try
            {
                if (m_setDataFormat.IsButtonClickable)
                {
                    m_setDataFormat.IsButtonClickable = false;
                    Task task = new TaskFactory().StartNew(() =>
                    {
                        try
                        {
                            // Get zero-based index
                            EnumListItem selectedItem = GNSS.BaseUtilities.GetRTKDataFormatListItem(m_rtCorrectionSet.DataFormat);
                            SelectableListViewItem selectedListItem = DataFormatItems.SingleOrDefault(item => (item.Value as EnumListItem).BaseValue == selectedItem.BaseValue);

                            SelectionListDialogViewModel slvm = new SelectionListDialogViewModel();
                            slvm.Items = DataFormatItems;
                            slvm.Init(selectedListItem != null ? DataFormatItems.IndexOf(selectedListItem) : -1, Strings.RtkDataFormat);
                            slvm.OnClosed += (DialogViewResult result) =>
                            {
                                if (result == DialogViewResult.Positive)
                                {
                                    int iSelected = DataFormatItems.IndexOf(DataFormatItems.Where(x => x.Name == slvm.SelectedItem.Name).FirstOrDefault());
                                    SetSelectedDataFormat(iSelected);
                                } 
                            };
                            ShowPopup<SelectionListDialogViewModel>(slvm);

                            m_setDataFormat.IsButtonClickable = true;
                        }
                        catch (Exception ex)
                        {
                            log.Error(null, ex);
                            m_setDataFormat.IsButtonClickable = true;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Show reference antenna selection
        /// </summary>
        private void ShowReferenceAntennaDialog()
        {
            try
            {
                if (m_setRefAntenna.IsButtonClickable)
                {
                    m_setRefAntenna.IsButtonClickable = false;
                    Task task = new TaskFactory().StartNew(() =>
                    {
                        try
                        {
                            if (RTKDataFormat.Automatic == m_rtCorrectionSet.DataFormat)
                            {
                                if (!ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                                    ReferenceAntennaItems.Insert(0, m_itemRefAntAuto);
                            }
                            else
                            {
                                if (ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                                    ReferenceAntennaItems.Remove(m_itemRefAntAuto);
                            }

                            SelectableListViewItem selectedListItem = null;
                            try
                            {
                                // Carry number may not be the same as displayed text
                                string strName = string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName) ? Strings.OptionAutomatic : m_rtCorrectionSet.ReferenceAntennaName;
                                selectedListItem = ReferenceAntennaItems.SingleOrDefault(item => item.Name == strName);
                            }
                            catch (Exception ex)
                            {
                                log.Error(null, ex);
                            }

                            SelectionListDialogViewModel slvm = new SelectionListDialogViewModel();
                            slvm.Items = ReferenceAntennaItems;
                            slvm.Init(selectedListItem != null ? ReferenceAntennaItems.IndexOf(selectedListItem) : -1, Strings.ReferenceAntenna);
                            slvm.OnClosed += (DialogViewResult result) =>
                            {
                                if (result == DialogViewResult.Positive)
                                {
                                    m_rtCorrectionSet.ReferenceAntennaName = slvm.SelectedItem.Name == m_itemRefAntAuto.Name ? "" : slvm.SelectedItem.Name.ToString();
                                    m_setRefAntenna.Description = string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName) ? Strings.OptionAutomatic : m_rtCorrectionSet.ReferenceAntennaName;
                                }
                            };
                            ShowPopup<SelectionListDialogViewModel>(slvm);

                            m_setRefAntenna.IsButtonClickable = true;
                        }
                        catch (Exception ex)
                        {
                            log.Error(null, ex);
                            m_setRefAntenna.IsButtonClickable = true;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Show base station dialog
        /// </summary>
        private void ShowBaseStationDialog()
        {
            try
            {
                RadioBaseStationViewModel dlgSetBaseStation = new RadioBaseStationViewModel
                {
                    Connection = m_radioConnection,
                    UseUniqueBaseStation = !string.IsNullOrEmpty(m_radioConnection.BaseStationID)
                };
                CompositeDialogViewModel vm = new CompositeDialogViewModel { Content = dlgSetBaseStation };
                vm.OnClosed += (DialogViewResult result) =>
                {
                    if (result == DialogViewResult.Positive)
                    {
                        SetBaseStationID();
                    }
                };
                ShowPopup<CompositeDialogViewModel>(vm);
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Get base station ID
        /// </summary>
        private void SetBaseStationID()
        {
            try
            {
                string id = m_radioConnection.BaseStationID;
                m_setBaseStationID.Description = string.IsNullOrEmpty(id) ? Strings.Any : id;
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Programmatically select the data input format.
        /// </summary>
        /// <param name="index">Zero-based index in the data-input format list.</param>
        private void SetSelectedDataFormat(int index)
        {
            try
            {
                EnumListItem selected = (DataFormatItems[index].Value as EnumListItem);
                m_rtCorrectionSet.DataFormat = GNSS.BaseUtilities.GetRTKDataFormatEnumValue(selected);
                m_setDataFormat.Description = selected.Name;

                if (RTKDataFormat.Automatic == m_rtCorrectionSet.DataFormat)
                {
                    if (!ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                        ReferenceAntennaItems.Insert(0, m_itemRefAntAuto);
                }
                else
                {
                    if (ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                        ReferenceAntennaItems.Remove(m_itemRefAntAuto);

                    if (string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName))
                    {
                        m_rtCorrectionSet.ReferenceAntennaName = ReferenceAntennaItems[0].Name; // Default
                        m_setRefAntenna.Description = m_rtCorrectionSet.ReferenceAntennaName;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }
        /// <summary>
        /// Event Handler for an error event
        /// </summary>
        public event PageValidationEvents.OnErrorEventHandler OnError;
        /// <summary>
        /// Logger.
        /// </summary>
        protected static ILog log = LogManager.GetLogger(typeof(RadioRTKPropertiesViewModel));
    }

    /// <summary>
    /// Page to show RTK properties, including Status for Connect.
    /// </summary>
    internal class RadioRTKDetailsViewModel : RadioRTKPropertiesViewModel, IWizardPage
    {
        private object[] m_arrParams;
        private bool m_bShowStatusPage = false;
        private IWizardDialog m_wizDlg;
        private string m_strTitle = Strings.RTKCorrectionDetails;

        private IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>(); // for global info

        /// <summary>
        /// Handler for the close event of the TaskTracker dialog.
        /// </summary>
        /// <param name="result">One of the DialogViewResult enum values.</param>
        private async void vmStatusIndicator_OnClosed(DialogViewResult result)
        {
            try
            {
                m_bShowStatusPage = false;
                if (result == DialogViewResult.Negative)
                {
                    // Prompt for confirmation
                    ConfirmationDialogViewModel m_dlgConfirmReset = new ConfirmationDialogViewModel();
                    m_dlgConfirmReset.Title = Strings.SaveProfile;
                    m_dlgConfirmReset.Message = Strings.RTKFailSaveProfile;
                    ((IDialogEvents)m_dlgConfirmReset).OnClosed += new DialogEvents.OnClosedEventHandler(DlgConfirmSave_OnClosed);

                    // Avoid exception [Cannot display action sheet. Another is being presented]
                    // By adding this delay, once OnClosed event of status indicator is done, then show the confirmation window.
                    await Task.Delay(1500).ContinueWith(obj =>
                        {
                            ShowPopup<ConfirmationDialogViewModel>(m_dlgConfirmReset);
                        });
                }
                else
                {
                    Deactivate(PageNavigationType.Forward);
                    m_wizDlg.Finish.Execute();
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Callback for user confirmation to save profile.
        /// </summary>
        /// <param name="result">Positive for saving, any other action indicates the cancellation of saving.</param>
        private void DlgConfirmSave_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.Positive)
                {
                    Deactivate(PageNavigationType.Forward);
                    m_wizDlg.Finish.Execute();
                }
                else
                    m_bShowStatusPage = true;
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        new public string Title
        {
            get
            {
                return m_strTitle;
            }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }
        
        /// <summary>
        /// Activate a wizard page, UI representation should be completed, i.e. sizes of controls should be settled.
        /// </summary>
        public void Activate()
        {
            m_bShowStatusPage = true; // Always try connecting when navigating from this page
        }

        /// <summary>
        ///  Deactivate the wizard page.
        /// </summary>
        /// <param name="eType">One of PageNavigationType enum values.</param>
        /// <returns>False while the connection status is shown, otherwise true.</returns>
        public bool Deactivate(PageNavigationType eType)
        {
            try
            {
                if (eType == PageNavigationType.Forward)
                {
                    if (m_bShowStatusPage)
                    {
                        TaskTrackerViewModel vmStatusIndicator = new TaskTrackerViewModel(Profile.Device as ITaskTracker);
                        vmStatusIndicator.AutoCloseOnFinish = true;
                        vmStatusIndicator.OnClosed += new DialogEvents.OnClosedEventHandler(vmStatusIndicator_OnClosed);

                        CompositeDialogViewModel vmStatus = new CompositeDialogViewModel();
                        vmStatus.CloseOnBackgroundClick = false;
                        vmStatus.Content = vmStatusIndicator;
                        vmStatus.OnClosed += (DialogViewResult result) =>
                        {
                            if (result == DialogViewResult.Positive)
                            {
                                // Proceed button action
                                vmStatusIndicator.Apply.Execute(null);
                            }
                            else
                            {
                                vmStatusIndicator.Cancel.Execute(null);
                            }
                        };
                        ShowPopup<CompositeDialogViewModel>(vmStatus);

                        return false;
                    }

                    // Default name by Beacon
                    if (string.IsNullOrEmpty(Profile.Description))
                        Profile.Description = Profile.Device is IBeaconRadio ? Strings.BeaconProfile : Strings.RadioProfile;

                    // Save the profile in case the wizard is cancelled.
                    Profile.Save();

                    // Activate the profile
                    Profile.Active = true;
                    IRealtimeProfileManager profileMgr = (m_zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
                    
                    // Check if this profile exists before inserting to prevent a crash
                    if (profileMgr.QueryProfile(Profile.ID) == null)
                        profileMgr.InsertProfile(0, Profile);
                    profileMgr.CurrentProfile = Profile;

                    // Use messenger to notify the profile page to refresh.
                    Mvx.Resolve<IMvxMessenger>().Publish(new MvxNotificationMessage(this, MvxNotificationMessage.MessageId.RTKProfilesHasChanged));
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Allows properly configured wizard to handle the Forward> button by providing a new wizard with the provided
        /// parameters for the next wizard page. This method gets called when the last page of the sub-wizard is to
        /// be deactivated, so the parameter does not carry any information about the wizard page.
        /// </summary>
        /// <returns>True to start a new wizard, false to navigate to next page in the same wizard.</returns>
        public bool HasWizard()
        {
            return false;
        }

        /// <summary>
        /// Parameters for the wizard, such as the wizard dialog and the real-time profile.
        /// </summary>
        public object[] Parameters
        {
            get
            {
                return m_arrParams;
            }
            set
            {
                m_arrParams = value;
                try
                {
                    foreach (object p in m_arrParams)
                    {
                        if (p is IWizardDialog)
                        {
                            m_wizDlg = p as IWizardDialog;
                        }
                        if (p is IRealtimeProfile)
                        {
                            Profile = p as IRealtimeProfile;
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(null, ex);
                }
            }
        }

        /// <summary>
        /// Get the wizard which manipulates the collection of wizard pages. The wizard is passed in as a parameter and
        /// can be updated while the wizard pages are navigated from one to another.
        /// </summary>
        public IWizard Wizard
        {
            get
            {
                return null;
            }
        }
        

    }

}
