/*
 * Lists the servers held by the data server manager as selectable items and tracks two kinds of
 * choice: one active server, exposed as SelectedDataServer, and a multi-selection used for
 * deletion. Tapping an item runs SelectDataServer, which toggles the item in the multi-selection
 * once that has been started through SelectServers, and otherwise moves the active marker. Items
 * is rebuilt from the manager after adding, after deleting and on a created-server notification,
 * and each rebuild finds the active item again by server name. As a wizard page, moving forward
 * requires a selected server, adds or removes the mountpoint page, stores the server in the
 * profile passed in Parameters and saves the manager in the background.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using log4net;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio.SurveyEngines
{
    internal class NTRIPServersViewModel
        : BaseViewModel, IWizardPage,
        IPageValidationEvents,
        IMultiSelectionViewModel
    {
        IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();

        // main constructor
        public NTRIPServersViewModel()
        {
            try
            {
                // MVVMCross based messaging
                var messenger = Mvx.Resolve<IMvxMessenger>();
                // The token is kept in a readonly field and released only in the finalizer, so the
                // handler stays subscribed for the object's whole life.
                m_mvxSubToken = messenger.Subscribe<MvxNotificationMessage>(OnNotificationMessage);

                // Must be created before AddListItems, which hands this same command to every
                // item. A derived class's override of EditDataServer is the one that runs.
                m_cmdShowProperties = new MvxCommand(this.EditDataServer);

                // Must be set before AddListItems, which reads the server count and each server
                // from it.
                m_serverManager = ((IGNSSSurveyEngine2)m_zcApp.SurveyEngine).DataServerManager;

                // create collection of SeletedListItems with Commands
                // in an Xamarin.Forms.ViewModel;
                AddListItems();

                // select initially 1st item in list           
                m_lstSelectedItems = new List<NTRIPServerItem>();
                // At this point m_serverSelected is still null, so AddListItems marked no item
                // active, and the first item is made active here. Item 0 and server 0 are the same
                // server because AddListItems builds the items in manager order. With no servers,
                // nothing is selected and SelectedDataServer stays null.
                if (m_lstNTRIPServerItems.Count > 0)
                {
                    m_lstNTRIPServerItems[0].IsActive = true;
                    m_activeItem = m_lstNTRIPServerItems[0];
                    m_serverSelected = m_serverManager[0];
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        ~NTRIPServersViewModel()
        {
            try
            {
                if (m_mvxSubToken != null)
                    Mvx.Resolve<IMvxMessenger>().Unsubscribe<MvxNotificationMessage>(m_mvxSubToken);
            }
            catch { }
        }

        /// <summary>
        /// The setter replaces the collection and raises a notification, so a view bound to Items
        /// refreshes after each rebuild.
        /// </summary>
        public ObservableCollection<NTRIPServerItem> Items
        {
            get
            {
                return m_lstNTRIPServerItems;
            }
            set
            {
                m_lstNTRIPServerItems = value;
                RaisePropertyChanged(() => Items);
            }
        }

        public bool IsLoading { get; set; }
        #region CommandsExecuters and helpers

        public ICommand SelectServer
        {
            get
            {
                // Created on first read and cached, so every read returns the same command.
                // AddListItems assigns it to every item as ButtonClickCommand.
                m_selectServerCmd = m_selectServerCmd ?? new MvxCommand<NTRIPServerItem>(this.SelectDataServer);
                return m_selectServerCmd;
            }
        }

        public ICommand AddServer
        {
            get
            {
                m_cmdAddServer = m_cmdAddServer ?? new MvxCommand(this.AddDataServer);
                return m_cmdAddServer;
            }
        }



        public IRealtimeDataServer SelectedDataServer
        {
            get { return m_serverSelected; }
        }


        /// <summary>
        /// Reports how many items are in the multi-selection, not anything about the active server.
        /// </summary>
        private void FireOnSelectionChangedEvent()
        {
            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(m_lstSelectedItems.Count);
            }
        }

        // these are not the same as SelectedDataServer
        void ClearServerSelection()
        {
            try
            {
                // Leaves multi-selection mode; the active item and SelectedDataServer are not
                // touched.
                this.SelectionStarted = false;

                // no selected items are longer valid
                m_lstSelectedItems.Clear();

                // fire the event to notify that the selection has changed
                FireOnSelectionChangedEvent();

                // update the UI
                foreach (NTRIPServerItem item in m_lstNTRIPServerItems)
                {
                    item.IsSelected = false;
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        void AddListItems()
        {
            try
            {
                // Builds a fresh collection each time, so every item loses its multi-selection
                // state and the previous active item is forgotten.
                m_lstNTRIPServerItems = new ObservableCollection<NTRIPServerItem>();
                m_activeItem = null;

                for (int i = 0; i < m_serverManager.Count; ++i)
                {
                    var server = m_serverManager[i];
                    // All items share the same properties and select commands. IsActive is decided
                    // by name, so after a rebuild the active mark follows a server with that name
                    // even when it is a new object. If two servers share a name, both are marked
                    // active and m_activeItem ends on the later one. When m_serverSelected is
                    // null, no item is active.
                    NTRIPServerItem item = new NTRIPServerItem
                    {
                        Name = server.Name,
                        ShowProperties = m_cmdShowProperties,
                        ButtonClickCommand = SelectServer,
                        Description = server.UseNTRIP ? "NTRIP Server" : "Using GPUID",
                        Value = server,
                        Image = "Menu_Points_Light",
                        NotifyIsActiveChangedProperty = true,
                        IsActive = (m_serverSelected != null && m_serverSelected.Name == server.Name),
                    };

                    if (item.IsActive)
                        m_activeItem = item;

                    m_lstNTRIPServerItems.Add(item);
                }

                // Assigning through the property raises the Items notification even though the
                // field already holds this collection.
                Items = m_lstNTRIPServerItems;

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }

        void AddDataServer()
        {
            try
            {
                // The new server is a fresh instance from DependencyService, and this method does
                // not add it to the manager. On a positive close the list is rebuilt from the
                // manager, so the list shows whatever the manager holds after the dialog.
                NTRIPServerViewModel dlgViewModel = new NTRIPServerViewModel();
                dlgViewModel.Server = DependencyService.Get<IRealtimeDataServer>(DependencyFetchTarget.NewInstance);
                dlgViewModel.IsNameEnabled = false;

                CompositeDialogViewModel addServerDlg = new CompositeDialogViewModel();
                addServerDlg.Content = dlgViewModel;
                addServerDlg.OnClosed += (result =>
                {
                    if (result == DialogViewResult.Positive)
                        AddListItems();
                });

                ShowPopup<CompositeDialogViewModel>(addServerDlg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        protected virtual void EditDataServer()
        {
            NTRIPServerViewModel dlgViewModel;

            try
            {
                dlgViewModel = new NTRIPServerViewModel();
                // Passes this page's parameters, including the profile, to the dialog and edits
                // the selected server object itself. A positive result takes the dialog's Server
                // back as the selection but does not rebuild the list.
                dlgViewModel.Parameters = this.Parameters;
                dlgViewModel.Server = this.SelectedDataServer;

                CompositeDialogViewModel addServerDlg = new CompositeDialogViewModel();
                addServerDlg.Content = dlgViewModel;
                addServerDlg.OnClosed += (result =>
                {
                    if (result == DialogViewResult.Positive)
                    {
                        m_serverSelected = dlgViewModel.Server;
                    }
                });

                ShowPopup<CompositeDialogViewModel>(addServerDlg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }

        void DeleteDataServers()
        {
            try
            {
                // This method only asks for confirmation; the removal happens in
                // DlgConfirmDelete_OnClosed, and only on a positive result.
                ConfirmationDialogViewModel dlg = new ConfirmationDialogViewModel();
                dlg.Title = Strings.DeleteDataServer;
                dlg.Message = Strings.ConfirmDeleteServer;
                dlg.OnClosed += DlgConfirmDelete_OnClosed;
                ShowPopup<ConfirmationDialogViewModel>(dlg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        void ShareServers()
        {
        }

        void DlgConfirmDelete_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.Positive)
                {
                    // The selection is copied and cleared here, a deleted active server is no
                    // longer the selected one; removal and saving run on a background task, and
                    // only the list rebuild is posted back to the main thread. Each selected item
                    // is removed from the manager by server ID, and the manager is saved once
                    // after all the removals.
                    List<NTRIPServerItem> lstToDelete = new List<NTRIPServerItem>(m_lstSelectedItems);
                    foreach (NTRIPServerItem item in lstToDelete)
                    {
                        if (m_serverSelected != null && (item.Value as IRealtimeDataServer).ID.Equals(m_serverSelected.ID))
                            m_serverSelected = null;
                    }
                    this.ClearServerSelection();
                    TaskFactory taskFactory = new TaskFactory();
                    taskFactory.StartNew(
                        delegate
                        {
                            try
                            {
                                foreach (NTRIPServerItem item in lstToDelete)
                                {
                                    this.m_serverManager.RemoveServer((item.Value as IRealtimeDataServer).ID);
                                }
                                m_serverManager.Save();
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex);
                            }
                            this.InvokeOnMainThread(AddListItems);
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        // set the Server object as the new current Server and update the IsSelected property
        protected virtual void SelectDataServer(NTRIPServerItem itemDataServer)
        {
            try
            {
                // In multi-selection mode a tap toggles the item in or out of m_lstSelectedItems
                // and leaves the active server unchanged. Example: with two items selected,
                // tapping one leaves a count of 1; tapping the other leaves 0, which ends the
                // mode, so the next tap selects a server again.
                if (m_bSelectionStarted)
                {
                    if (itemDataServer.IsSelected)
                    {
                        itemDataServer.IsSelected = false;
                        m_lstSelectedItems.Remove(itemDataServer);
                    }
                    else
                    {
                        itemDataServer.IsSelected = true;
                        m_lstSelectedItems.Add(itemDataServer);
                    }

                    FireOnSelectionChangedEvent();
                    RaisePropertyChanged(() => Items);

                    if (m_lstSelectedItems.Count == 0)
                        this.SelectionStarted = false;
                }
                else
                {
                    // select the new Item, deselect IsSelected in member object only
                    if (m_activeItem != null)
                    {
                        // Only one item is active at a time: the previous item loses its active
                        // mark and its clickable image before the new item gets both.
                        m_activeItem.IsActive = false;
                        m_activeItem.IsImageClickable = false;
                    }

                    itemDataServer.IsActive = true;
                    m_activeItem = itemDataServer;
                    m_activeItem.IsImageClickable = true;

                    // update the underlying RealtimeDataServer
                    m_serverSelected = itemDataServer.Value as IRealtimeDataServer;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Starts or restarts multi-selection with this item as the only member of the list.
        /// Listeners get OnSelectionStarted first, then a count of 1.
        /// </summary>
        private void SelectServers(NTRIPServerItem itemRTKServer)
        {
            try
            {
                if (m_bSelectionStarted)
                {
                    foreach (var selectedItem in m_lstSelectedItems)
                    {
                        selectedItem.IsSelected = false;
                    }
                    m_lstSelectedItems.Clear();
                }

                this.SelectionStarted = true;
                itemRTKServer.IsSelected = true;
                m_lstSelectedItems.Add(itemRTKServer);

                if (OnSelectionStarted != null)
                {
                    OnSelectionStarted();
                }
                FireOnSelectionChangedEvent();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private bool m_bSelectionStarted;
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
        /// Shows a one-button message box: the cancel button is collapsed and the title is the
        /// add-server string.
        /// </summary>
        private void ShowErrorMessage(string strMsg)
        {
            ConfirmationDialogViewModel dlg = new ConfirmationDialogViewModel()
            {
                Title = Strings.AddServer,
                Message = strMsg,
                CancelVisibility = RenvirioVisibility.Collapsed
            };
            this.ShowPopup<ConfirmationDialogViewModel>(dlg);
        }

        private void OnNotificationMessage(MvxNotificationMessage message)
        {
            switch (message.Id)
            {
                case MvxNotificationMessage.MessageId.DataServerCreated:
                    // the parameter is the new server
                    m_serverSelected = message.Parameters as IRealtimeDataServer;
                    AddListItems();
                    break;
            }
        }

        #endregion CommandsExecuter and helpers

        private string m_strTitle = Strings.SelectServer;
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        #region Wizard Flow logic

        public void Activate()
        {
        }

        /// <summary>
        /// The checks run only when moving to the next page; any other navigation is always
        /// allowed.
        /// </summary>
        public bool Deactivate(PageNavigationType eType)
        {
            try
            {
                if (eType == PageNavigationType.Next)
                {
                    // check if we already have a dataserver to work with,
                    // otherwise abort and show dialog
                    if (m_serverManager.Count <= 0 || m_serverSelected == null)
                    {
                        // Blocks navigation with a message when the manager holds no servers or
                        // none is selected.
                        ShowErrorMessage(Strings.CreateServer);
                        return false;
                    }

                    // now add or remove the SelectMountpoint page
                    int index = this.Wizard.Pages.FindIndex(x => (x is SelectMountpointViewModel));
                    // The mountpoint page is present only for NTRIP servers. It is found by type,
                    // so at most one such page is removed, and a new one is inserted before the
                    // last page. Example: with three pages, Count - 1 is 2, so the new page goes
                    // between the second and the third.
                    if (!m_serverSelected.UseNTRIP)
                    {
                        // remove the select mountpoint page
                        if (index >= 0)
                        {
                            this.Wizard.Pages.RemoveAt(index);
                        }
                    }
                    else
                    {
                        // insert the SelectMountpoint page
                        if (index < 0)
                        {
                            this.Wizard.Pages.Insert(Wizard.Pages.Count - 1, new SelectMountpointViewModel());
                        }
                    }

                    // update the profile with the selected server
                    (m_rtkProfile.Device.SourceConnection as IInternetConnection).Server =
                        this.m_serverSelected;

                    // save the servers, so the changes are cached 
                    TaskFactory taskFactory = new TaskFactory();

                    // The profile's connection receives the server before the save starts. The
                    // manager save runs on a background task, and navigation goes on without
                    // waiting for it. m_rtkProfile comes from Parameters, so Parameters must be
                    // set before this step.
                    taskFactory.StartNew(
                        delegate
                        {
                            m_serverManager.Save();
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            // Also returns true after an exception has been logged, so an error in the checks
            // above does not stop navigation.
            return true;
        }

        public bool HasWizard()
        {
            return false;
        }

        object[] m_arrParams = null;
        /// <summary>
        /// Contains the profile
        /// </summary>
        public object[] Parameters
        {
            get
            {
                return m_arrParams;
            }

            set
            {
                // Keeps the array as given and takes the last IRealtimeProfile in it as the
                // profile; other elements are ignored. A null array throws inside the try and is
                // logged, which leaves the previous profile in place.
                m_arrParams = value;
                try
                {
                    foreach (object param in m_arrParams)
                    {
                        if (param is IRealtimeProfile)
                            m_rtkProfile = param as IRealtimeProfile;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

            }
        }

        public IWizard Wizard
        {
            get;
            set;
        }

        public event PageValidationEvents.OnErrorEventHandler OnError;
        #endregion Wizard Flow logic

        #region IMultiSelectionViewModel implementation

        public ICommand SelectItems
        {
            get
            {
                // Starts multi-selection through SelectServers. This command and the other
                // selection commands below are each created once and then cached.
                m_cmdSelectItems = m_cmdSelectItems ?? new MvxCommand<NTRIPServerItem>(this.SelectServers);
                return m_cmdSelectItems;
            }
        }

        public ICommand ClearSelection
        {
            get
            {
                m_cmdClearSelection = m_cmdClearSelection ?? new MvxCommand(this.ClearServerSelection);
                return m_cmdClearSelection;
            }
        }

        public ICommand DeleteSelection
        {
            get
            {
                m_cmdDelSelection = m_cmdDelSelection ?? new MvxCommand(this.DeleteDataServers);
                return m_cmdDelSelection;
            }
        }

        public ICommand ShareSelection
        {
            get
            {
                m_cmdShareSelection = m_cmdShareSelection ?? new MvxCommand(this.ShareServers);
                return m_cmdShareSelection;
            }
        }

        public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;
        public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;

        #endregion IMultiSelectionViewModel implementation

        #region private fields

        // the list of NTRIPServerItems
        ObservableCollection<NTRIPServerItem> m_lstNTRIPServerItems;

        static ILog log = LogManager.GetLogger(typeof(NTRIPServersViewModel));

        IRealtimeProfile m_rtkProfile;
        IRealtimeDataServer m_serverSelected; // ref to server in list of servers in IRealtimeDataServerManager m_serverManager;
        /// <summary>
        /// The item currently marked active. AddListItems resets it and sets it again, and
        /// SelectDataServer also sets it.
        /// </summary>
        NTRIPServerItem m_activeItem;
        /// <summary>
        /// The items in the multi-selection; OnSelectionChanged reports its count.
        /// </summary>
        List<NTRIPServerItem> m_lstSelectedItems;

        IRealtimeDataServerManager m_serverManager;
        MvxCommand<NTRIPServerItem> m_selectServerCmd;
        MvxCommand m_cmdAddServer;
        MvxCommand m_cmdClearSelection;
        MvxCommand m_cmdShowProperties;
        MvxCommand m_cmdShareSelection;
        MvxCommand<NTRIPServerItem> m_cmdSelectItems;
        MvxCommand m_cmdDelSelection;
        IDialogViewModel m_dlgConfirmDelete;

        readonly MvxSubscriptionToken m_mvxSubToken;

        #endregion
    }
}
