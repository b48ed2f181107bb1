/*
 * Builds the detailed smart-positioning settings page as three rows: server, network type and
 * occupation time. Each row's description is derived from the shared smart-position settings
 * object. Selecting a row goes through HandleItemSelected, which opens a network choice, an
 * occupation-time dialog or the server list, and on Ok writes the chosen values back and saves the
 * settings. Adding a custom server runs a chain of dialogs: check the entered fields and that the
 * label is unique, register the server, make it current, save, then try to connect and report the
 * outcome in a progress dialog. A settings property-changed handler keeps the server row in step
 * with the stored server name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Utilities;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System.Windows.Input;
using System.Threading.Tasks;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Survey;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class SmartPositionsSettingsViewModel : BaseViewModel
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SmartPositionsSettingsViewModel));

        IApplication RenvirioApp = DependencyService.Get<IApplication>();
        ISmartPositionsServerManager m_ServersMgr = DependencyService.Get<ISmartPositionsServerManager>();
        /// <summary>
        /// Row order matters. Index 0 is taken to be the server row both by the property-changed
        /// handler and by the fallback branch of HandleItemSelected.
        /// </summary>
        private ObservableCollection<SelectableListViewItem> m_lstItems = new ObservableCollection<SelectableListViewItem>();
        private ICommand m_cmdAddServer;

        private ActivatableListViewItem m_Server;
        private SelectableListViewItem m_networkType;
        private SelectableListViewItem m_occupationTime;
        /// <summary>
        /// Created on first use and then reused for later visits, which is why its Period is
        /// reloaded from the settings before each showing.
        /// </summary>
        private OccupationTimeDialogViewModel m_occupationTimeDialog;
        private IPositionSettings m_posSettings;
        private ISmartPositionSettings m_smartPosSettings;

        public SmartPositionsSettingsViewModel()
         {
            m_posSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.PositionSettings") as IPositionSettings;
            m_smartPosSettings = m_posSettings.SmartPositions; 
            ((IPropertySetEvents)m_smartPosSettings).OnPropertyChanged += (IProperty o) =>
            {
                // A null or empty server name shows the not-available text and disables the server
                // row. Enabled is assigned only when it differs from the current value.
                Items[0].Description = (m_smartPosSettings.Server != null && m_smartPosSettings.Server != "") ? m_smartPosSettings.Server : Strings.NotAvailable;
                if (m_Server.Enabled != (m_smartPosSettings.Server != null && m_smartPosSettings.Server != ""))
                    m_Server.Enabled = (m_smartPosSettings.Server != null && m_smartPosSettings.Server != "");
            };
            // IsActive is fixed at true. Enabled serves as the row's on/off switch and mirrors
            // whether a server name is stored.
            m_Server = new ActivatableListViewItem()
            {
                Name = Strings.SmartPositionsServer,
                Description = (m_smartPosSettings.Server != null && m_smartPosSettings.Server != "") ? m_smartPosSettings.Server : Strings.NotAvailable,
                IsActive = true,
                Enabled = (m_smartPosSettings.Server != null && m_smartPosSettings.Server != "")
            };
            m_Server.EnabledChanged += EnabledChanged;
            Items.Add(m_Server);
            m_networkType = new SelectableListViewItem()
            {
                Name = Strings.SmartPositionsNetworkType,
                Description = m_smartPosSettings.Network == NetworkType.Any ? Strings.SmartPositionsNetworkTypeAny : Strings.SmartPositionsNetworkTypeWifi,
                IsButtonVisible = false,
                IsButtonClickable = true,
                RadioButtonVisibility = RenvirioVisibility.Hidden
            };
            Items.Add(m_networkType);

            m_occupationTime = new SelectableListViewItem()
            {
                Name = Strings.OccupationTimeMenuTitle,
                Description = m_smartPosSettings.OccupationTime.ToString() + "s",
                IsButtonVisible = false,
                IsButtonClickable = true,
                RadioButtonVisibility = RenvirioVisibility.Hidden
            };
            Items.Add(m_occupationTime);
        }

        /// <summary>
        /// Brings the switch and the stored server into line. Switching off clears the server name,
        /// which in turn fires the property-changed handler above. Switching on while no server is
        /// stored opens the server list, because the server row's name matches neither of the other
        /// titles in HandleItemSelected. If the switch already agrees with the stored state, for
        /// example it is turned on while a server is set, nothing happens.
        /// </summary>
        private void EnabledChanged(object sender, bool e)
        {
            bool hasServer = m_smartPosSettings.Server != null && m_smartPosSettings.Server != "";
            if (e != hasServer)
            {
                if (!e)
                    m_smartPosSettings.Server = "";
                else
                    HandleItemSelected(m_Server);
            }
        }

        public ObservableCollection<SelectableListViewItem> Items
        {
            get { return m_lstItems; }
            set
            {
                m_lstItems = value;
                // Raises a change notification so that bound views pick up a replaced collection.
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Exceptions from opening the server list view are logged and not passed on to the caller.
        /// </summary>
        public void ShowServersPopup(SelectableListViewItem item)
        {
            try
            {
                ShowView<SmartPositionsServersViewModel>();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public ICommand AddServer
        {
            get
            {
                // Created on first access and cached, so every later read returns the same command
                // instance.
                return m_cmdAddServer = m_cmdAddServer ?? new Command(ShowAddServerPopup);
            }
        }

        private ICommand m_itemSelected;
        public ICommand ItemSelected
        {
            get
            {
                m_itemSelected = m_itemSelected ?? new Command<SelectableListViewItem>(HandleItemSelected);
                return m_itemSelected;
            }
        }

        /// <summary>
        /// Opens an empty server form. On Ok, the entry is either saved and tested with a
        /// connection attempt, or rejected with a message.
        /// </summary>
        public void ShowAddServerPopup()
        {
            SmartPositionsServerViewModel server = new SmartPositionsServerViewModel();
            server.ServerInfo = new SmartPositionServerModel();
            // The model is marked UserAdded before the user edits it, so that it is registered as
            // a custom server.
            server.ServerInfo.UserAdded = true;

            CompositeDialogViewModel cdlg = new CompositeDialogViewModel()
            {
                Title = Strings.SmartPositionsServerConnectionDetails,
                Content = server
            };

            cdlg.OnClosed += (async (DialogViewResult result) => 
            {
                try
                {
                    // Waits 1.5 seconds after the form closes before checking the result or
                    // showing any follow-up popup. A Cancel result does nothing further.
                    await Task.Delay(TimeSpan.FromMilliseconds(1500));
                    if (result == DialogViewResult.Ok)
                    {
                        // Accepts the entry only if no existing server has the same label and the
                        // label, address, username and password are all non-empty. For example, a
                        // duplicate label or a blank password leads to the failure message in the
                        // else branch.
                        if (m_ServersMgr.SmartPositionServers.Where(x => x.Label.Equals(server.ServerInfo.Label)).Count() == 0 &&
                            server.ServerInfo.Label != null && server.ServerInfo.Label != "" &&
                            server.ServerInfo.Address != null && server.ServerInfo.Address != "" &&
                            server.ServerInfo.Username != null && server.ServerInfo.Username != "" &&
                            server.ServerInfo.Password != null && server.ServerInfo.Password != "")
                        {
                            ProgressDialogViewModel vm = new ProgressDialogViewModel() { AfterProgressInfo = Strings.SmartPositionsCheckServer };
                            CompositeDialogViewModel cd = new CompositeDialogViewModel();
                            cd.Init(null, true, false);
                            cd.Content = vm;
                            // Any close other than Ok replaces the progress text with the
                            // check-failed message.
                            cd.OnClosed += delegate (DialogViewResult res)
                            {
                                if (res != DialogViewResult.Ok)
                                    vm.AfterProgressInfo = Strings.SmartPositionsCheckServerFail;
                            };
                            ShowPopup<CompositeDialogViewModel>(cd);

                            await Task.Factory.StartNew(async () =>
                            {
                                try
                                {
                                    // The server is registered, made current and saved before the
                                    // connection attempt, so it stays stored even if the
                                    // connection later fails.
                                    m_ServersMgr.AddCustomServer(server.ServerInfo);
                                    m_smartPosSettings.Server = server.ServerInfo.Label;
                                    RenvirioApp.SystemSettings.Save();
                                    SmartPosConnectionError err = await DependencyService.Get<ISmartPositionService>().Connect();
                                    if (err == SmartPosConnectionError.ConnectionSuccess)
                                    {
                                        // On success, the progress dialog is closed with Ok, so
                                        // its OnClosed handler leaves the message as it is.
                                        cd.OnOk();
                                    }
                                    else
                                    {
                                        // On a connection error, the dialog stays open and shows
                                        // the message for that error code, with the progress
                                        // indicator hidden.
                                        vm.AfterProgressInfo = BaseUtilities.GetErrorMessage(err);
                                        vm.ProgressVisible = false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    log.Error(ex);
                                    vm.ProgressVisible = false;
                                    vm.AfterProgressInfo = Strings.SmartPositionsCheckServerFail;
                                }
                            });
                        }
                        else
                        {
                            // After a further 1.2 seconds, shows a dialog with only an OK button
                            // saying that the server could not be added.
                            await Task.Factory.StartNew(async () =>
                            {
                                await Task.Delay(TimeSpan.FromMilliseconds(1200));
                                ShowPopup<ConfirmationDialogViewModel>(new ConfirmationDialogViewModel() { CancelVisibility = RenvirioVisibility.Hidden, Message = Strings.SmartPositionsServerAddFail });
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });
            ShowPopup<CompositeDialogViewModel>(cdlg);
        }

        /// <summary>
        /// Chooses the action by comparing the row name with the localized titles, so any row that
        /// is neither network type nor occupation time opens the server list. Each branch opens its
        /// popup through PerformActionAnimated, which is given a getter and a setter for that row's
        /// IsButtonClickable flag. Exceptions are logged.
        /// </summary>
        protected void HandleItemSelected(SelectableListViewItem item)
        {
            try
            {
                if (item.Name == Strings.SmartPositionsNetworkType)
                {
                    try
                    {
                        SelectionListDialogViewModel vm = new SelectionListDialogViewModel()
                        {
                            Items = new List<SelectableListViewItem>()
                            {
                                new SelectableListViewItem()
                                {
                                    Name = Strings.SmartPositionsNetworkTypeWifi,
                                    Value = Strings.SmartPositionsNetworkTypeWifi,
                                    NotifyIsActiveChangedProperty = true
                                },
                                new SelectableListViewItem()
                                {
                                    Name = Strings.SmartPositionsNetworkTypeAny,
                                    Value = Strings.SmartPositionsNetworkTypeAny,
                                    NotifyIsActiveChangedProperty = true
                                }
                            },
                        };
                        // Preselects index 1 when the stored network is Any and index 0 otherwise,
                        // matching the order of the two items above.
                        vm.Init(m_smartPosSettings.Network == NetworkType.Any ? 1 : 0, Strings.SmartPositionsNetworkType);

                        vm.OnClosed += ((DialogViewResult arg) => 
                        {
                            try
                            {
                                if (arg == DialogViewResult.Ok)
                                {
                                    // Maps the chosen name back to the enum. Any choice other than
                                    // the WiFi text becomes Any.
                                    m_smartPosSettings.Network = (vm.SelectedItem.Name == Strings.SmartPositionsNetworkTypeWifi) ?
                                        NetworkType.WiFi : NetworkType.Any;
                                    RenvirioApp.SystemSettings.Save();
                                    m_networkType.Description = m_smartPosSettings.Network == NetworkType.Any ?
                                        Strings.SmartPositionsNetworkTypeAny : Strings.SmartPositionsNetworkTypeWifi;
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex);
                            }
                        });
                        PerformActionAnimated(() =>
                            {
                                ShowPopup<SelectionListDialogViewModel>(vm);
                            },
                        () => { return m_networkType.IsButtonClickable; },
                        (bool val) =>
                        {
                            m_networkType.IsButtonClickable = val;
                        });
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                else if (item.Name == Strings.OccupationTimeMenuTitle)
                {
                    if (m_occupationTimeDialog == null)
                        m_occupationTimeDialog = new OccupationTimeDialogViewModel();

                    // Loads the stored period into the dialog each time, because the dialog
                    // instance is reused.
                    m_occupationTimeDialog.Period = m_smartPosSettings.OccupationTime;

                    CompositeDialogViewModel cdlg = new CompositeDialogViewModel()
                    {
                        Title = Strings.OccupationTimeMenuTitle,
                        Content = m_occupationTimeDialog
                    };

                    cdlg.OnClosed += ((DialogViewResult result) => 
                    {
                        try
                        {
                            if (result == DialogViewResult.Ok)
                            {
                                m_smartPosSettings.OccupationTime = m_occupationTimeDialog.Period;
                                m_smartPosSettings.OccupationLimit = m_occupationTimeDialog.OccupationConditionValue;
                                // A NaN condition value selects time-based occupation, and any
                                // number selects tolerance mode. The value, NaN included, is still
                                // stored as OccupationLimit.
                                m_smartPosSettings.OccupationType = double.IsNaN(m_occupationTimeDialog.OccupationConditionValue) ?
                                    OccupationType.Time : OccupationType.Tolerance;
                                RenvirioApp.SystemSettings.Save();
                            }
                            // Refreshes the row whatever the result was. For example, an
                            // OccupationTime of 30 shows "30s".
                            m_occupationTime.Description = m_smartPosSettings.OccupationTime.ToString() + "s";
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    });
                    PerformActionAnimated(() =>
                        {
                            ShowPopup<CompositeDialogViewModel>(cdlg);
                        },
                    () => { return m_occupationTime.IsButtonClickable; },
                    (bool val) =>
                    {
                        m_occupationTime.IsButtonClickable = val;
                    });
                }
                else
                {
                    // Covers the server row and any other unmatched row, using the
                    // IsButtonClickable flag of row 0.
                    PerformActionAnimated(() =>
                        {
                            ShowServersPopup(Items[0]);
                        },
                    () => { return Items[0].IsButtonClickable; },
                    (bool val) =>
                    {
                        Items[0].IsButtonClickable = val;
                    });
                }
            }
            catch (Exception ex)
            {
                log.Error(null,ex);
            }
        }

        /// <summary>
        /// Fixed localized page title that does not depend on the settings.
        /// </summary>
        public string Title
        {
            get
            {
                return Strings.SmartPositions;
            }
        }
    }
}
