/*
 * Presents the receiver's correction-data servers as a selectable list and keeps that list, the
 * saved server choice and the server manager's store in step. The constructor reads the position
 * settings, asks the manager to refresh its servers, maps each server model to a list row and
 * subscribes to the manager's change event, which rebuilds the rows whenever the manager publishes
 * a new collection. A tap either makes a row the active server and saves the settings, or, once a
 * long press has started multi-selection, toggles the row in the picked list that the delete
 * command later removes. The add and edit dialogs validate the entered details and store them
 * through the manager, then swap the dialog content for a progress view while a fresh service
 * instance tries to connect. The change handler is detached on Finish, on view closing and after a
 * successful add, so one of these must run before the view model is discarded.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Implements the multi-selection contract by raising OnSelectionStarted on a long press and
    /// OnSelectionChanged, with the current count, after every change to the picked rows.
    /// </summary>
    public class SmartPositionsServersViewModel : BaseViewModel, IMultiSelectionViewModel, IMultiSelectionViewModelEvents
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SmartPositionsServersViewModel));
        /// <summary>
        /// Any failure here is only logged, leaving the model partly built; Finish is assigned
        /// last, so it stays null if an earlier step throws.
        /// </summary>
        public SmartPositionsServersViewModel()
        {
            try
            {
                // The as cast yields null when the stored object is of another type, and the next
                // use of m_posSettings then throws into the catch below.
                m_posSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.PositionSettings") as IPositionSettings;
                m_lstSelectedItems = new System.Collections.Generic.List<SelectableListViewItem>();
                m_smartPosSettings = m_posSettings.SmartPositions;
                // The refresh runs before SmartPositionServers is read, so the first list shows
                // the updated collection.
                m_ServerMgr.UpdateServerList();
                m_defaultItems = m_ServerMgr.SmartPositionServers;
                // Removing before adding guarantees at most one subscription for this instance, so
                // a single change event never rebuilds the list twice.
                m_ServerMgr.ServersChanged -= ServersChanged;
                m_ServerMgr.ServersChanged += ServersChanged;
                MapServersToListItems();

                // Detaching before closing means later server changes no longer rebuild this
                // closed view's rows.
                Finish = new Command(() =>
                {
                    m_ServerMgr.ServersChanged -= ServersChanged;
                    Close();
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #region Private_Members//

        private ICommand m_cmdAddServer;
        /// <summary>
        /// True while multi-selection is active; it is switched off when the last picked row is
        /// toggled off or the selection is cleared.
        /// </summary>
        private bool m_bSelectionStarted;
        private ICommand m_cmdAddProfile;
        private ICommand m_cmdDelSelection;
        private ICommand m_cmdShareSelection;
        private ICommand m_cmdClearSelection;
        private IPositionSettings m_posSettings;
        private ISmartPositionSettings m_smartPosSettings;
        /// <summary>
        /// Rows picked in multi-selection, in pick order; DeleteServers finds the server behind
        /// each one by matching its Name to a model Label.
        /// </summary>
        private System.Collections.Generic.List<SelectableListViewItem> m_lstSelectedItems;
        private Command<SelectableListViewItem> m_cmdSelectItems;
        /// <summary>
        /// Server models in the same order as the rows in Items; the edit dialog relies on this to
        /// turn a model index into a row index.
        /// </summary>
        private ObservableCollection<SmartPositionServerModel> m_defaultItems;
        private ICommand m_selectServerCommand;


        /// <summary>
        /// Field initialisers run before the constructor body, so both services are resolved by the
        /// time the constructor uses them.
        /// </summary>
        private IApplication RenvirioApp = Xamarin.Forms.DependencyService.Get<IApplication>();
        private ISmartPositionsServerManager m_ServerMgr = Xamarin.Forms.DependencyService.Get<ISmartPositionsServerManager>();
        #endregion


        #region Public_Properties//
        /// <summary>
        /// Replaced wholesale, with a property change, after an add or delete, but cleared in place
        /// on a manager change event.
        /// </summary>
        private ObservableCollection<SelectableListViewItem> m_lstItems = new ObservableCollection<SelectableListViewItem>();
        public ObservableCollection<SelectableListViewItem> Items
        {
            get
            {
                return m_lstItems;
            }
            set
            {
                m_lstItems = value;
                RaisePropertyChanged(() => Items);
            }
        }

        public ICommand SelectServer
        {
            get
            {
                // Created on first read and reused afterwards.
                if (m_selectServerCommand == null)
                {
                    m_selectServerCommand = new Command<SelectableListViewItem>(SelectServerAction);
                }

                return m_selectServerCommand;
            }
        }

        public ICommand Finish { get; }

        /// <summary>
        /// In multi-selection mode a tap toggles the row: locked rows and the active row cannot be
        /// added, but a picked row can always be removed. Otherwise the tap makes the row the active one and saves its
        /// Name as the chosen server. Example: with rows A (active) and B, tapping B clears A's
        /// IsActive, sets B active and stores "B".
        /// </summary>
        public void SelectServerAction(SelectableListViewItem item)
        {
            try
            {
                if (m_bSelectionStarted)
                {
                    if (item.IsSelected)
                    {
                        item.IsSelected = false;
                        m_lstSelectedItems.Remove(item);
                    }
                    else
                    {
                        if (item.IsLocked || item.IsActive)
                            return;

                        item.IsSelected = true;
                        m_lstSelectedItems.Add(item);
                    }
                    FireOnSelectionChangedEvent();
                    RaisePropertyChanged(() => Items);
                    // Removing the last picked row ends selection mode, so the next tap activates
                    // a server instead of toggling one.
                    if (m_lstSelectedItems.Count == 0)
                    {
                        SelectionStarted = false;
                    }
                }
                else
                {
                    //Deactive the currently active profile
                    if (Items.Where(x => x.IsActive).Count() > 0)
                    {
                        Items.Where(x => x.IsActive).FirstOrDefault().IsActive = false;
                    }
                    item.IsActive = true;
                    m_smartPosSettings.Server = item.Name;
                    // Saving straight away keeps the choice even if the screen is left without
                    // Finish.
                    RenvirioApp.SystemSettings.Save();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Opens the connection-details dialog for one server; only user-added servers are
        /// editable. On Ok with a non-empty username and password, the matching row is relabelled,
        /// the server becomes the saved choice, the change is stored and a connection check runs
        /// inside the same dialog. Any exception while building or showing the dialog is discarded.
        /// </summary>
        public void ShowServerPopup(SmartPositionServerModel item)
        {
            try
            {
                var server = new SmartPositionsServerViewModel()
                {
                    Editable = item.UserAdded,
                    ServerInfo = item,
                };

                var cdlg = new CompositeDialogViewModel
                {
                    Title = Strings.SmartPositionsServerConnectionDetails,
                    SendClosedEventEvenWhenCloseOnOk = true,
                    Content = server
                };

                // The handler serves two stages: while Content is still the server editor it
                // applies the details, and once Content is the progress view it only reacts to a
                // close that isn't Ok.
                cdlg.OnClosed += async result =>
                {
                    try
                    {
                        // The credentials are read from item, the object handed to the editor as
                        // ServerInfo.
                        if (result == DialogViewResult.Ok && item.Username != null && item.Username != "" && item.Password != null && item.Password != "" && cdlg.Content is SmartPositionsServerViewModel)
                        {
                            // The row is found by position, because Items is built in
                            // m_defaultItems order. If no model has that label, IndexOf returns -1
                            // and the indexer throws, which the catch below logs.
                            var old = m_defaultItems.Where(x => ReferenceEquals(x, item)).FirstOrDefault() ?? m_defaultItems.Where(x => x.Label == item.Label).FirstOrDefault();
                            var oldListItem = Items[m_defaultItems.IndexOf(old)];

                            oldListItem.Name = server.ServerInfo.Label;
                            oldListItem.Description = server.ServerInfo.Address;

                            m_smartPosSettings.Server = item.Label;
                            RenvirioApp.SystemSettings.Save();

                            // User-added servers are stored by removing and re-adding the entry;
                            // built-in ones are persisted by saving the whole list.
                            if (item.UserAdded)
                            {
                                m_ServerMgr.RemoveCustomServer(server.ServerInfo);
                                m_ServerMgr.AddCustomServer(server.ServerInfo);
                            }
                            else
                            {
                                m_ServerMgr.SaveServerList();
                            }

                            var vm = new ProgressDialogViewModel() { AfterProgressInfo = Strings.SmartPositionsCheckServer };
                            cdlg.Content = vm;
                            // With the dialog's buttons hidden, the dialog's outcome is left to
                            // the result of the check.
                            cdlg.ShowOkAndCancel = false;
                            cdlg.ShowOk = false;
                            // StartNew with an async lambda returns a Task<Task>; awaiting it
                            // waits only until the lambda reaches its first await, so the connect
                            // carries on after the handler returns.
                            await new TaskFactory().StartNew(async () =>
                            {
                                try
                                {
                                    // NewInstance fetches a separate service object for this check
                                    // rather than the shared registered one.
                                    var response = await DependencyService.Get<ISmartPositionService>(DependencyFetchTarget.NewInstance).Connect();
                                    if (response == SmartPosConnectionError.NoError)
                                    {
                                        // On success the dialog closes as Ok and a long
                                        // notification reports the update; on a connection error
                                        // the spinner stops and the mapped error text stays shown.
                                        cdlg.OnOk();
                                        DependencyService.Get<INotificationManager>().ShowLong(Strings.SmartPositionsServerUpdateSuccess);
                                    }
                                    else
                                    {
                                        vm.AfterProgressInfo = BaseUtilities.GetErrorMessage(response);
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
                        else if (cdlg.Content is ProgressDialogViewModel)
                        {
                            // A non-Ok close while the progress view is showing replaces its text
                            // with the check-failed message.
                            if (result != DialogViewResult.Ok)
                            {
                                ((ProgressDialogViewModel)cdlg.Content).AfterProgressInfo = Strings.SmartPositionsCheckServerFail;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };
                ShowPopup<CompositeDialogViewModel>(cdlg);
            }
            catch (Exception) { }
        }

        public ICommand AddServer => m_cmdAddServer ?? (m_cmdAddServer = new Command(ShowAddServerPopup));

        /// <summary>
        /// Opens an empty editor for a new user-added server. On Ok the entry is accepted only if
        /// its label is unused and its label, address, username and password are all non-empty. It
        /// is then saved as the chosen server and added to the manager, the list is rebuilt and a
        /// connection check runs; a rejected entry turns the dialog into a message with no buttons.
        /// </summary>
        public void ShowAddServerPopup()
        {
            var server = new SmartPositionsServerViewModel();
            server.ServerInfo = new SmartPositionServerModel();
            server.ServerInfo.UserAdded = true;
            var cdlg = new CompositeDialogViewModel
            {
                Title = Strings.SmartPositionsServerConnectionDetails,
                SendClosedEventEvenWhenCloseOnOk = true,
                Content = server
            };

            cdlg.OnClosed += async result =>
            {
                try
                {
                    ProgressDialogViewModel vm = null;
                    if (result == DialogViewResult.Ok && cdlg.Content is SmartPositionsServerViewModel)
                    {
                        // Example: adding "Base1" while a server labelled "Base1" exists gives a
                        // count of 1, so the entry goes to the rejection branch.
                        if (m_ServerMgr.SmartPositionServers.Where(x => x.Label.Equals(server.ServerInfo.Label)).Count().Equals(0) && server.ServerInfo.Label != null && server.ServerInfo.Label != "" && server.ServerInfo.Address != null && server.ServerInfo.Address != "" && server.ServerInfo.Username != null && server.ServerInfo.Username != "" && server.ServerInfo.Password != null && server.ServerInfo.Password != "")
                        {
                            m_smartPosSettings.Server = server.ServerInfo.Label;
                            RenvirioApp.SystemSettings.Save();

                            m_ServerMgr.AddCustomServer(server.ServerInfo);

                            // Items is replaced with an empty collection before mapping, so the
                            // view gets one property change and then the new rows.
                            Items = new ObservableCollection<SelectableListViewItem>();
                            m_defaultItems = m_ServerMgr.SmartPositionServers;
                            MapServersToListItems();

                            vm = new ProgressDialogViewModel() { AfterProgressInfo = Strings.SmartPositionsCheckServer };
                            cdlg.Content = vm;
                            cdlg.ShowOkAndCancel = false;
                            cdlg.ShowOk = false;
                            await new TaskFactory().StartNew(async () =>
                            {
                                try
                                {
                                    var response = await DependencyService.Get<ISmartPositionService>(DependencyFetchTarget.NewInstance).Connect();
                                    if (response == SmartPosConnectionError.NoError)
                                    {
                                        cdlg.OnOk();
                                        DependencyService.Get<INotificationManager>().ShowLong(Strings.SmartPositionsServerAddSuccess);
                                        // After success the screen waits two seconds, then
                                        // detaches the change handler and closes itself.
                                        await new TaskFactory().StartNew(async () =>
                                        {
                                            m_ServerMgr.ServersChanged -= ServersChanged;
                                            await Task.Delay(TimeSpan.FromSeconds(2));
                                            await Close();
                                        });
                                    }
                                    else
                                    {
                                        vm.AfterProgressInfo = BaseUtilities.GetErrorMessage(response);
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
                            // The rejection message replaces the editor, so the entered details
                            // are not offered for correction in this dialog.
                            vm = new ProgressDialogViewModel()
                            {
                                ProgressVisible = false,
                                AfterProgressInfo = Strings.SmartPositionsServerAddFail,
                            };
                            cdlg.Content = vm;
                            cdlg.ShowOkAndCancel = false;
                            cdlg.ShowOk = false;
                        }
                    }
                    else if (cdlg.Content is ProgressDialogViewModel && result != DialogViewResult.Ok)
                    {
                        vm = (ProgressDialogViewModel)cdlg.Content;
                        if (vm != null)
                        {
                            vm.AfterProgressInfo = Strings.SmartPositionsCheckServerFail;
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            };
            ShowPopup<CompositeDialogViewModel>(cdlg);
        }

        /// <summary>
        /// A fixed localized heading for the screen.
        /// </summary>
        public string Title
        {
            get
            {
                return Strings.SelectServer;
            }
        }

        /// <summary>
        /// Takes the manager's new collection as the model list and rebuilds the rows on the
        /// existing Items, keeping model and row order aligned.
        /// </summary>
        private void ServersChanged(object sender, ObservableCollection<SmartPositionServerModel> e)
        {
            m_defaultItems = e;
            Items.Clear();
            MapServersToListItems();
        }

        /// <summary>
        /// Appends rows, so callers must clear or replace Items first. The description prefers a
        /// non-empty WebpagePromotion and falls back to the address; a row is active when its label
        /// equals the saved server, and built-in servers are locked, which keeps them out of
        /// multi-selection and deletion.
        /// </summary>
        private void MapServersToListItems()
        {
            foreach (SmartPositionServerModel item in m_defaultItems)
            {
                Items.Add(new SelectableListViewItem()
                {
                    Name = item.Label,
                    Description = (item.WebpagePromotion != null && !item.WebpagePromotion.Equals("")) ? item.WebpagePromotion : item.Address,
                    IsButtonClickable = true,
                    IsActive = m_smartPosSettings.Server == item.Label,
                    IsLocked = !item.UserAdded,
                    NotifyIsActiveChangedProperty = true,
                    ButtonClickCommand = new Command(() =>
                    {
                        // The highlight getter and setter look the row up by label at click time,
                        // so they act on whichever row currently carries that label after
                        // rebuilds.
                        PerformActionAnimated(() =>
                        {
                            ShowServerPopup(item);
                        }, () => Items.Where(x => x.Name.Equals(item.Label)).FirstOrDefault().IsSettingsButtonHighlighted, val => Items.Where(x => x.Name.Equals(item.Label)).FirstOrDefault().IsSettingsButtonHighlighted = val, false);
                    }),
                });
            }
        }

        public ICommand SelectItems => m_cmdSelectItems = m_cmdSelectItems ?? new Command<SelectableListViewItem>(SelectServers);

        /// <summary>
        /// A long press on a locked or active row does nothing, so built-in servers and the current
        /// choice never enter the picked list. A repeated start empties the picked list before
        /// adding this row.
        /// </summary>
        private void SelectServers(SelectableListViewItem server)
        {
            try
            {
                if (server.IsLocked || server.IsActive)
                    return;

                if (m_bSelectionStarted)
                {
                    foreach (var selectedItem in m_lstSelectedItems)
                    {
                        selectedItem.IsSelected = false;
                    }
                    m_lstSelectedItems.Clear();
                }

                SelectionStarted = true;

                server.IsSelected = true;

                m_lstSelectedItems.Add(server);

                if (OnSelectionStarted != null)
                {
                    OnSelectionStarted();
                }
                FireOnSelectionChangedEvent();
            }
            catch (Exception en)
            {
                log.Error(null, en);
            }
        }
        public ICommand ClearSelection => m_cmdClearSelection ?? (m_cmdClearSelection = new Command(ClearServerSelection));

        /// <summary>
        /// Listeners receive the number of picked rows, zero after a clear.
        /// </summary>
        private void FireOnSelectionChangedEvent()
        {
            if (null != OnSelectionChanged)
            {
                OnSelectionChanged(m_lstSelectedItems.Count);
            }
        }

        /// <summary>
        /// Setting this raises a property change so the view can switch between normal and
        /// selection layouts.
        /// </summary>
        public bool SelectionStarted
        {
            get
            {
                return m_bSelectionStarted;
            }
            set
            {
                m_bSelectionStarted = value;
                RaisePropertyChanged(() => SelectionStarted);
            }
        }

        /// <summary>
        /// Leaves selection mode, empties the picked list, reports a count of zero and unchecks
        /// every row currently in Items.
        /// </summary>
        private void ClearServerSelection(object obj)
        {
            try
            {
                SelectionStarted = false;

                m_lstSelectedItems.Clear();
                FireOnSelectionChangedEvent();

                foreach (var item in m_lstItems)
                {
                    item.IsSelected = false;
                }
            }
            catch (Exception en)
            {
                log.Error(null, en);
            }
        }

        public ICommand DeleteSelection => m_cmdDelSelection ?? (m_cmdDelSelection = new Command(DeleteServers));

        /// <summary>
        /// After confirmation each picked row is mapped to its model by label and removed through
        /// the manager; then the selection is cleared and the list is rebuilt from the manager's
        /// current collection. Cancelling leaves everything unchanged.
        /// </summary>
        private void DeleteServers(object obj)
        {
            var confirmDialog = new ConfirmationDialogViewModel()
            {
                Title = Strings.DeleteServer,
                Message = Strings.ConfirmDeleteServer,
            };

            confirmDialog.OnClosed += (result) =>
            {
                if (result == DialogViewResult.Ok)
                {
                    foreach (var listItem in m_lstSelectedItems)
                    {
                        m_ServerMgr.RemoveCustomServer(m_defaultItems.Where(x => x.Label.Equals(listItem.Name)).FirstOrDefault());
                    }
                    // Clearing before Items is replaced makes the unchecking apply to the rows
                    // that were picked.
                    ClearServerSelection(null);
                    Items = new ObservableCollection<SelectableListViewItem>();
                    m_defaultItems = m_ServerMgr.SmartPositionServers;
                    MapServersToListItems();
                }
            };
            ShowPopup<ConfirmationDialogViewModel>(confirmDialog);
        }


        public ICommand ShareSelection => null;
        #endregion

        #region IMultiSelectionViewModel_Implementation//

        /// <summary>
        /// Raised when a long press starts multi-selection on an unlocked, inactive row.
        /// </summary>
        public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;

        public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;

        #endregion

        #region Public_Methods//

        /// <summary>
        /// Detaches the change handler so the manager no longer rebuilds this view's rows once it
        /// closes.
        /// </summary>
        public void OnViewClosing()
        {
            m_ServerMgr.ServersChanged -= ServersChanged;
            m_smartPosSettings.Server = m_smartPosSettings.Server;
        }
        #endregion
    }
}
