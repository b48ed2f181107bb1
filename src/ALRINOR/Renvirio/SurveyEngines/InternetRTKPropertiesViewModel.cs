/*
 * Settings list for an internet RTK correction profile, with three rows: data format, network type
 * and reference antenna. Setting Profile pulls the correction settings from the internet
 * connection of the profile's device and fills in each row's description. Tapping a row, through
 * its own command or through ShowSettings, opens a selection dialog that is built on a background
 * task from option lists created on first use. A choice is written into the shared correction
 * settings, the row is refreshed and the profile is saved. The data format governs the other two:
 * only the Automatic format offers Automatic network type and antenna entries, and leaving it
 * replaces Automatic values with concrete ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Xamarin.Forms;

using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// The view model for RTK Properties page.
    /// </summary>
    internal class InternetRTKPropertiesViewModel : ALRINOR.Renvirio.Framework.BaseViewModel, IPageValidationEvents
    {
        /// <summary>
        /// Static logger, so a single instance serves this class and every derived page.
        /// </summary>
        protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(InternetRTKPropertiesViewModel));
        private IRealtimeProfile m_rtProfile;
        /// <summary>
        /// These three rows make up Items. ShowSettingsView also uses their Name to tell which row
        /// was tapped.
        /// </summary>
        protected SelectableListViewItem m_setDataFormat;
        protected SelectableListViewItem m_setRefAntenna;
        protected SelectableListViewItem m_setNetworkType;
        /// <summary>
        /// The current profile's correction settings, set only by the Profile setter. Every dialog
        /// reads and writes this object.
        /// </summary>
        protected IRealtimeCorrectionSettings m_rtCorrectionSet;
        /// <summary>
        /// Option lists built once on first use and reused by every dialog. The Automatic entries
        /// are inserted into and removed from these same lists in place.
        /// </summary>
        private List<SelectableListViewItem> m_lstItemsAntennas;
        private List<SelectableListViewItem> m_lstItemsDataFormat;
        private List<SelectableListViewItem> m_lstItemsNetworkType;
        protected ObservableCollection<SelectableListViewItem> m_lstSettingsItems = new ObservableCollection<SelectableListViewItem>();
        private MvxCommand<SelectableListViewItem> m_showSettingsCmd;

        /// <summary>
        /// Shared Automatic entries, added to or removed from the option lists according to the
        /// data format. The antenna entry has a null Value, and choosing it stores an empty antenna
        /// name.
        /// </summary>
        private SelectableListViewItem m_itemRefAntAuto;
        private SelectableListViewItem m_itemNetTypeAuto;
        private ISelectionDialogViewModel m_dlgDataFormat;
        private ISelectionDialogViewModel m_dlgNetworkType;
        private ISelectionDialogViewModel m_dlgRefAntenna;

        private ICommand m_cmdShowSetDataFormat;
        private ICommand m_cmdShowSetNetworkType;
        private ICommand m_cmdShowSetRefAntenna;


        /// <summary>
        /// The commands are created before the rows because each row's ShowProperties refers to
        /// them. Any failure is logged and can leave the list only partly built.
        /// </summary>
        public InternetRTKPropertiesViewModel()
        {
            try
            {
                m_cmdShowSetDataFormat = new MvxCommand(ShowDataFormatDialog);
                m_cmdShowSetNetworkType = new MvxCommand(ShowNetworkTypeDialog);
                m_cmdShowSetRefAntenna = new MvxCommand(ShowReferenceAntennaDialog);

                m_setDataFormat = new SelectableListViewItem() { Name = Strings.RtkDataFormat, Image = "Menu_Points_Light", IsButtonVisible = true, IsButtonClickable = true, RadioButtonVisibility = RenvirioVisibility.Safe, ShowProperties = m_cmdShowSetDataFormat };
                m_setNetworkType = new SelectableListViewItem() { Name = Strings.NetworkType, Image = "Menu_Points_Light", IsButtonVisible = true, IsButtonClickable = true, RadioButtonVisibility = RenvirioVisibility.Safe, ShowProperties = m_cmdShowSetNetworkType };
                m_setRefAntenna = new SelectableListViewItem() { Name = Strings.ReferenceAntenna, Image = "Menu_Points_Light", IsButtonVisible = true, IsButtonClickable = true, RadioButtonVisibility = RenvirioVisibility.Safe, ShowProperties = m_cmdShowSetRefAntenna};
                m_itemRefAntAuto = new SelectableListViewItem() { Name = Strings.OptionAutomatic, Value = null };
                // Unlike the antenna entry, this one carries an EnumListItem, because the
                // network-type lookup reads BaseValue from every item's Value and would throw on a
                // null.
                m_itemNetTypeAuto = new SelectableListViewItem() { Name = Strings.OptionAutomatic, Image = "Menu_Points_Light", Value = new EnumListItem((int)RTKNetworkType.Automatic, Strings.OptionAutomatic) };

                // Initialize list
                foreach (var item in new SelectableListViewItem[] { m_setDataFormat, m_setNetworkType, m_setRefAntenna })
                {
                    m_lstSettingsItems.Add(item);
                }

                // Set ListView source
                Items = m_lstSettingsItems;
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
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

        public ICommand ShowSettings
        {
            get
            {
                // Created on first access and then reused.
                m_showSettingsCmd = m_showSettingsCmd ?? new MvxCommand<SelectableListViewItem>(ShowSettingsView);
                return m_showSettingsCmd;
            }
        }

        /// <summary>
        /// Setting it also captures the correction settings and refreshes the three row
        /// descriptions. If the source connection is not an IInternetConnection, the cast gives
        /// null and the next line throws. The error is only logged, so the profile is stored while
        /// m_rtCorrectionSet keeps its previous value.
        /// </summary>
        protected IRealtimeProfile Profile
        {
            get { return m_rtProfile; }
            set
            {
                try
                {
                    m_rtProfile = value;
                    IInternetConnection oInternetConnection = m_rtProfile.Device.SourceConnection as IInternetConnection;
                    m_rtCorrectionSet = oInternetConnection.RealtimeCorrectionSettings;

                    // Update displayed value
                    m_setDataFormat.Description = GNSS.BaseUtilities.GetRTKDataFormatListItem(m_rtCorrectionSet.DataFormat).Name;
                    m_setNetworkType.Description = GNSS.BaseUtilities.GetRTKNetworkTypeListItem(m_rtCorrectionSet.NetworkType).Name;
                    // A null or empty antenna name is shown as Automatic.
                    m_setRefAntenna.Description = string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName) ? Strings.OptionAutomatic : m_rtCorrectionSet.ReferenceAntennaName;
                }
                catch (Exception ex)
                {
                    log.Error(null, ex );
                }
            }
        }

        /// <summary>
        /// Matches the tapped item to a row by Name, so the rows must keep distinct names; an item
        /// that matches no row does nothing.
        /// </summary>
        protected virtual void ShowSettingsView(SelectableListViewItem settingsItem)
        {
            try
            {
                if (settingsItem.Name == m_setDataFormat.Name)
                {
                    ShowDataFormatDialog();
                }
                else if (settingsItem.Name == m_setNetworkType.Name)
                {
                    ShowNetworkTypeDialog();
                }
                else if (settingsItem.Name == m_setRefAntenna.Name)
                {
                    ShowReferenceAntennaDialog();
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex );
            }
        }

        /// <summary>
        /// Each option wraps an EnumListItem in Value, with its Name as the display text. Later
        /// lookups match options on either BaseValue or Name.
        /// </summary>
        private List<SelectableListViewItem> DataFormatItems
        {
            get
            {
                if (m_lstItemsDataFormat == null)
                {
                    EnumListItem[] arrDataFormat = GNSS.BaseUtilities.GetRTKDataFormatListItems();

                    m_lstItemsDataFormat = new List<SelectableListViewItem>();
                    foreach (var item in arrDataFormat)
                    {
                        m_lstItemsDataFormat.Add(new SelectableListViewItem() { Name = item.Name, Value = item });
                    }
                }

                return m_lstItemsDataFormat;
            }
        }

        private List<SelectableListViewItem> NetworkTypeItems
        {
            get
            {
                if (m_lstItemsNetworkType == null)
                {
                    EnumListItem[] arrNetworkType = GNSS.BaseUtilities.GetRTKNetworkTypeListItems();

                    m_lstItemsNetworkType = new List<SelectableListViewItem>();
                    foreach (var item in arrNetworkType)
                    {
                        m_lstItemsNetworkType.Add(new SelectableListViewItem() { Name = item.Name, Value = item });
                    }
                }

                return m_lstItemsNetworkType;
            }
        }

        /// <summary>
        /// Antenna options use the ListItem's DisplayText as their Name, and the chosen Name itself
        /// is what gets stored as the antenna name.
        /// </summary>
        private List<SelectableListViewItem> ReferenceAntennaItems
        {
            get
            {
                if (m_lstItemsAntennas == null)
                {
                    ListItem[] arrAntennas = GNSS.BaseUtilities.GetReferenceAntennaList();

                    m_lstItemsAntennas = new List<SelectableListViewItem>();
                    foreach (var item in arrAntennas)
                    {
                        m_lstItemsAntennas.Add(new SelectableListViewItem() { Name = item.DisplayText, Value = item });
                    }
                }

                return m_lstItemsAntennas;
            }
        }

        /// <summary>
        /// IsButtonClickable doubles as a re-entry guard. It is cleared before the background task
        /// starts and set again once ShowPopup returns or an error is logged, so repeated taps
        /// while the dialog is being built are ignored.
        /// </summary>
        private void ShowDataFormatDialog()
        {
            if (m_setDataFormat.IsButtonClickable)
            {
                m_setDataFormat.IsButtonClickable = false;
                new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        EnumListItem selectedItem = GNSS.BaseUtilities.GetRTKDataFormatListItem(m_rtCorrectionSet.DataFormat);
                        // The current value is found by BaseValue. SingleOrDefault throws if two
                        // options share one, which ends in the catch below with no dialog shown.
                        var currentItem = DataFormatItems.SingleOrDefault(item => { return ((item.Value as EnumListItem).BaseValue == selectedItem.BaseValue); });
                        SelectionListDialogViewModel slvm = new SelectionListDialogViewModel();
                        slvm.Items = DataFormatItems;

                        //init doesn't work id object is not instance of slvm
                        slvm.Init(currentItem == null ? -1 : DataFormatItems.IndexOf(currentItem), Strings.RtkDataFormat);
                        slvm.OnClosed += (DialogViewResult result) =>
                            {
                                if (result == DialogViewResult.OK)
                                {
                                    // The choice is found again by Name and turned into an index.
                                    // SetSelectedDataFormat applies it and adjusts the dependent
                                    // settings, and then the profile is saved.
                                    SetSelectedDataFormat(DataFormatItems.IndexOf(DataFormatItems.Where(x => x.Name == slvm.SelectedItem.Name).FirstOrDefault()));
                                    Profile.Save();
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

        private void ShowNetworkTypeDialog()
        {
            if (m_setNetworkType.IsButtonClickable)
            {
                m_setNetworkType.IsButtonClickable = false;
                new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        // The Automatic network type is offered only while the data format is
                        // Automatic. It goes in at position 0, so it heads the list.
                        if (m_rtCorrectionSet.DataFormat == RTKDataFormat.Automatic)
                        {
                            if (!NetworkTypeItems.Contains(m_itemNetTypeAuto))
                            {
                                NetworkTypeItems.Insert(0, m_itemNetTypeAuto);
                            }
                        }
                        else
                        {
                            if (NetworkTypeItems.Contains(m_itemNetTypeAuto))
                            {
                                NetworkTypeItems.Remove(m_itemNetTypeAuto);
                            }
                        }

                        EnumListItem selectedItem = GNSS.BaseUtilities.GetRTKNetworkTypeListItem(m_rtCorrectionSet.NetworkType);

                        // If no option has the stored type's BaseValue, currentItem stays null and
                        // the dialog is initialised with -1.
                        var currentItem = NetworkTypeItems.SingleOrDefault(item => { return ((item.Value as EnumListItem).BaseValue == selectedItem.BaseValue); });
                        SelectionListDialogViewModel slvm = new SelectionListDialogViewModel();
                        slvm.Items = NetworkTypeItems;

                        //init doesn't work id object is not instance of slvm
                        slvm.Init(currentItem == null ? -1 : NetworkTypeItems.IndexOf(currentItem), Strings.NetworkType);

                        slvm.OnClosed += (DialogViewResult result) =>
                        {
                            if (result == DialogViewResult.OK)
                            {                                   
                                // Maps the chosen row back to its EnumListItem by Name, then to
                                // the enum value stored in the settings.
                                EnumListItem enumValue = NetworkTypeItems.Where(x => x.Name == slvm.SelectedItem.Name).FirstOrDefault().Value as EnumListItem;
                                m_rtCorrectionSet.NetworkType = GNSS.BaseUtilities.GetRTKNetworkTypeEnumValue(enumValue);
                                m_setNetworkType.Description = enumValue.Name;
                                Profile.Save();
                            }
                        };
                        ShowPopup<SelectionListDialogViewModel>(slvm);
                        m_setNetworkType.IsButtonClickable = true;
                    }
                    catch (Exception ex)
                    {
                        log.Error(null, ex);
                        m_setNetworkType.IsButtonClickable = true;
                    }
                });
            }
        }

        private void ShowReferenceAntennaDialog()
        {
            if (m_setRefAntenna.IsButtonClickable)
            {
                m_setRefAntenna.IsButtonClickable = false;
                new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        // The same rule applies to the antenna list: the Automatic entry appears
                        // only with the Automatic data format.
                        if (m_rtCorrectionSet.DataFormat == RTKDataFormat.Automatic)
                        {
                            if (!ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                            {
                                ReferenceAntennaItems.Insert(0, m_itemRefAntAuto);
                            }
                        }
                        else
                        {
                            if (ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                            {
                                ReferenceAntennaItems.Remove(m_itemRefAntAuto);
                            }
                        }

                        SelectableListViewItem currentItem = null;

                        // This lookup has its own try, so a failure such as two antennas with the
                        // same name only leaves nothing selected instead of abandoning the dialog.
                        try
                        {
                            // An empty stored name is looked up as the Automatic entry. When that
                            // entry has been removed, under a format other than Automatic, nothing
                            // matches and the index passed is -1.
                            string strName = string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName) ? Strings.OptionAutomatic : m_rtCorrectionSet.ReferenceAntennaName;
                            currentItem = ReferenceAntennaItems.SingleOrDefault(item => { return (item.Name == strName); });
                        }
                        catch (Exception ex)
                        {
                            log.Error(null, ex);
                        }

                        SelectionListDialogViewModel slvm = new SelectionListDialogViewModel();
                        slvm.Items = ReferenceAntennaItems;

                        //init doesn't work id object is not instance of slvm
                        slvm.Init(currentItem == null ? -1 : ReferenceAntennaItems.IndexOf(currentItem), Strings.ReferenceAntenna);

                        slvm.OnClosed += (DialogViewResult result) =>
                        {
                            if (result == DialogViewResult.OK)
                            {
                                // Choosing Automatic stores an empty name, the same form that the
                                // Profile setter and the row display treat as Automatic.
                                m_rtCorrectionSet.ReferenceAntennaName = slvm.SelectedItem.Name == m_itemRefAntAuto.Name ? "" : slvm.SelectedItem.Name.ToString();
                                m_setRefAntenna.Description = string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName) ? Strings.OptionAutomatic : m_rtCorrectionSet.ReferenceAntennaName;
                                Profile.Save();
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

        /// <summary>
        /// A null Value, as on the Automatic antenna entry, becomes an empty antenna name shown as
        /// Automatic. Any other Value is stored through ToString and shown as it is.
        /// </summary>
        private void m_lstDlgRefAntenna_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    if (m_dlgRefAntenna.SelectedItem.Value != null)
                    {
                        m_rtCorrectionSet.ReferenceAntennaName = (m_dlgRefAntenna.SelectedItem.Value).ToString();
                        m_setRefAntenna.Description = m_rtCorrectionSet.ReferenceAntennaName;
                    }
                    else
                    {
                        m_rtCorrectionSet.ReferenceAntennaName = "";
                        m_setRefAntenna.Description = Strings.OptionAutomatic;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex );
            }
        }

        /// <summary>
        /// Converts the chosen item's EnumListItem to the network-type enum and shows its Name. Any
        /// exception is logged.
        /// </summary>
        private void m_lstDlgNetworkType_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    EnumListItem enumValue = m_dlgNetworkType.SelectedItem.Value as EnumListItem;
                    m_rtCorrectionSet.NetworkType = GNSS.BaseUtilities.GetRTKNetworkTypeEnumValue(enumValue);
                    m_setNetworkType.Description = enumValue.Name;
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex );
            }
        }

        /// <summary>
        /// Applies the option at index to the settings and keeps the dependent settings consistent.
        /// An index of -1, which means no option has the chosen name, throws on the list access and
        /// is only logged, leaving everything unchanged.
        /// </summary>
        private void SetSelectedDataFormat(int index)
        {
            try
            {
                EnumListItem enumValue = DataFormatItems[index].Value as EnumListItem;
                m_rtCorrectionSet.DataFormat = GNSS.BaseUtilities.GetRTKDataFormatEnumValue(enumValue);

                // The description is read back from the stored enum rather than taken from the
                // option, so it reflects the value the settings hold.
                m_setDataFormat.Description = GNSS.BaseUtilities.GetRTKDataFormatListItem(m_rtCorrectionSet.DataFormat).Name;

                // Example: switching from Automatic to a fixed format while the network type is
                // Automatic and the antenna name is empty sets the network type to Default and the
                // antenna to the first antenna in the list.
                if (m_rtCorrectionSet.DataFormat == RTKDataFormat.Automatic)
                {
                    if (!NetworkTypeItems.Contains(m_itemNetTypeAuto))
                    {
                        NetworkTypeItems.Insert(0, m_itemNetTypeAuto);
                    }

                    if (!ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                    {
                        ReferenceAntennaItems.Insert(0, m_itemRefAntAuto);
                    }
                }
                else
                {
                    if (NetworkTypeItems.Contains(m_itemNetTypeAuto))
                    {
                        NetworkTypeItems.Remove(m_itemNetTypeAuto);
                    }

                    if (m_rtCorrectionSet.NetworkType == RTKNetworkType.Automatic)
                    {
                        m_rtCorrectionSet.NetworkType = RTKNetworkType.Default;
                        m_setNetworkType.Description = GNSS.BaseUtilities.GetRTKNetworkTypeListItem(m_rtCorrectionSet.NetworkType).Name;
                    }

                    // The Automatic antenna entry has to be removed before index 0 is read below;
                    // otherwise an empty name would be replaced by the Automatic entry's own name.
                    if (ReferenceAntennaItems.Contains(m_itemRefAntAuto))
                    {
                        ReferenceAntennaItems.Remove(m_itemRefAntAuto);
                    }

                    if (string.IsNullOrEmpty(m_rtCorrectionSet.ReferenceAntennaName))
                    {
                        // An empty antenna list throws here, and the error is logged after the
                        // network type may already have been changed.
                        m_rtCorrectionSet.ReferenceAntennaName = ReferenceAntennaItems[0].Name;
                        m_setRefAntenna.Description = m_rtCorrectionSet.ReferenceAntennaName;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex );
            }
        }

        /// <summary>
        /// Shows the message with only the OK button, under the add-server title whatever the
        /// message is.
        /// </summary>
        protected void ShowErrorMessage(string strMsg)
        {
            ConfirmationDialogViewModel m_dlgError = new ConfirmationDialogViewModel();
            m_dlgError.Title = Strings.AddServer;
            m_dlgError.Message = strMsg;
            m_dlgError.CancelVisibility = RenvirioVisibility.Collapsed;
            ShowPopup<ConfirmationDialogViewModel>(m_dlgError);
        }

        /// <summary>
        /// Required by IPageValidationEvents.
        /// </summary>
        public event ALRINOR.Renvirio.Framework.PageValidationEvents.OnErrorEventHandler OnError;
    }
}
