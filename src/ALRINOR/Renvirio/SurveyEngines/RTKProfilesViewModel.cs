/*
 * Lists the receiver's stored real-time correction profiles and handles the user's actions on
 * them. Construction builds the profile list on a background task and reloads it whenever the
 * messenger reports that the profiles have changed. Tapping an item either activates it or, while
 * selection mode is on, toggles it in the selection. A long press starts selection mode. The
 * selected items are shared state for the delete, clear and selection-changed paths, and a
 * positive delete confirmation removes them, clears the selection and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using Plugin.FilePicker.Abstractions;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.SurveyEngines
{
    internal class RTKProfilesViewModel : BaseViewModel, IMultiSelectionViewModel, IMultiSelectionViewModelEvents
    {
        #region constructor
        public RTKProfilesViewModel()
        {
            m_NotificationManager = DependencyService.Get<INotificationManager>();

            var mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            try
            {
                // m_zcApp is set by its field initializer, which runs before this constructor
                // body, so it is already available here. If the engine is not an
                // IGNSSSurveyEngine2, the cast yields null and this line throws. The catch then
                // logs the error and skips every remaining step.
                m_rtProfileManager = (m_zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;

                Title = Strings.RealtimeCorrections;
 
                // The token is kept in a readonly field because MvvmCross messenger subscriptions
                // are weak by default. Without a live token, the handler could stop receiving
                // messages.
                m_mvxSubToken = mvxMessenger.Subscribe<MvxNotificationMessage>(OnNotificationMessage);

                // LoadProfiles only starts a background task and returns at once. The next line
                // therefore publishes the still-empty initial collection, and the loaded list
                // replaces it later on the main thread.
                LoadProfiles();
                
                Items = m_lstRTKProfileItems;

                m_lstSelectedItems = new List<SelectableListViewItem>();
            }
            catch (Exception ex)
            {
                log.Error(null,ex);
            }
        }

        ~RTKProfilesViewModel()
        {
        }
        #endregion
                
        #region Implementation
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(RTKProfilesViewModel));

        private IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();
        /// <summary>
        /// Tracks the item whose profile is currently active, so that activating another item can
        /// clear the previous item's flag and save the previous profile.
        /// </summary>
        private int m_nProfileCount;
        private bool m_bSelectionStarted;

        private MvxCommand m_cmdAddProfile;
        private MvxCommand m_cmdDelSelection;
        private MvxCommand m_cmdShareSelection;
        private MvxCommand m_cmdClearSelection;
        private SelectableListViewItem m_activeItem;
        private readonly object m_activeLock = new object();

        private IDialogViewModel m_dlgConfirmDelete;
        private IRealtimeProfileManager m_rtProfileManager;
        private INotificationManager m_NotificationManager;
        private ObservableCollection<SelectableListViewItem> m_lstRTKProfileItems = new ObservableCollection<SelectableListViewItem>();
        private readonly MvxSubscriptionToken m_mvxSubToken;
        private List<SelectableListViewItem> m_lstSelectedItems;
        private MvxCommand<SelectableListViewItem> m_cmdSelectItems;
        /// <summary>
        /// Backing flag for IsLoading. The getter returns it as stored.
        /// </summary>
        bool b_isLoading = true;

        public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;
        public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;


        /// <summary>
        /// The setter raises a property change, so views rebind when the loader swaps in a whole
        /// new collection rather than editing the existing one.
        /// </summary>
        public ObservableCollection<SelectableListViewItem> Items
        {
            get
            {
                return m_lstRTKProfileItems;
            }
            set
            {
                m_lstRTKProfileItems = value;
                RaisePropertyChanged(() => Items);
            }
        }


        public bool IsLoading
        {
            get
            {
                // The getter reports the stored flag, so a receiver with zero stored profiles
                // reports false once loading sets it to false.
                return b_isLoading;

            }
            set
            {
                b_isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }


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

        MvxCommand<SelectableListViewItem> m_cmdSelectProfile;
        public ICommand SelectProfile
        {
            get
            {
                // Each command is created once on first access and cached, so repeated bindings
                // get the same instance.
                m_cmdSelectProfile = m_cmdSelectProfile ?? new MvxCommand<SelectableListViewItem>(SelectRTKProfile);
                return m_cmdSelectProfile;
            }
        }

        public ICommand AddProfile
        {
            get
            {
                m_cmdAddProfile = m_cmdAddProfile ?? new MvxCommand(AddRTKProfile);
                return m_cmdAddProfile;
            }
        }

        private void FireOnSelectionChangedEvent()
        {
            if (OnSelectionChanged != null)
            {
                // Subscribers receive only the number of selected items, not the items themselves.
                OnSelectionChanged(m_lstSelectedItems.Count);
            }
        }

        private void ClearProfileSelection()
        {
            try
            {
                // The selected list must be emptied before the event fires, so that subscribers
                // see a count of 0. The items' visual flags are reset after that.
                SelectionStarted = false;
                m_lstSelectedItems.Clear();
                FireOnSelectionChangedEvent();
                foreach (SelectableListViewItem i in m_lstRTKProfileItems)
                    i.IsSelected = false;
            }
            catch (Exception ex)
            {
                log.Error(null,ex);
            }
        }

        private void ShareRTKProfiles()
        {
        }

        private void LoadProfiles()
        {
            TaskFactory tskFactory = new TaskFactory();
            tskFactory.StartNew(() =>
            {
                // This assignment bypasses the IsLoading setter, so no property change is raised
                // from the background thread.
                b_isLoading = true;
                try
                {
                    bool bSmartNetRover = DependencyService.Get<ISystemInfo>().IsSmartNetRover();

                    // The list is built in a fresh collection off the UI thread, so the bound
                    // collection is never changed from the background.
                    ObservableCollection<SelectableListViewItem> rldItems = new ObservableCollection<SelectableListViewItem>();
                    bool bFirstActive = false;

                    lock (m_activeLock)
                    {
                    for (int nProfileIndex = 0; nProfileIndex < m_rtProfileManager.Count; nProfileIndex++)
                    {
                        IRealtimeProfile profile = m_rtProfileManager[nProfileIndex];

                        if (profile != null)
                        {               
                            RTKProfileItem item = new RTKProfileItem(profile);
                            // The first profile stored as active wins. For profiles A(active),
                            // B(active) and C, A's item becomes the active item, and B's and C's
                            // Active flags are cleared in memory. Whether a profile is active is
                            // decided before the SmartNet filter below.
                            if (profile.Active && bFirstActive == false)
                            {
                                // set first active profile
                                // only one profile should be active.
                                bFirstActive = true;
                                item.IsActive = true;
                                m_activeItem = item;
                            }
                            else
                            {
                                //reset active flag because active profile is already found
                                profile.Active = false;
                            }

                            // On a SmartNet rover only SmartNet profiles are listed. On other
                            // devices every non-null profile is listed.
                            if (bSmartNetRover == false || GNSS.BaseUtilities.IsSmartNetProfile(profile))
                            {
                                rldItems.Add(item);
                            }
                        }
                    }
                    }

                    // The bound collection and IsLoading are set on the main thread because the
                    // views observe them.
                    InvokeOnMainThread(() =>
                    {
                        Items = rldItems;
                        IsLoading = false;
                    });
                }
                catch (Exception ex)
                {
                    log.Error(null,ex);
                }
            });
        }

        private void OnNotificationMessage(MvxNotificationMessage message)
        {
            // Only the profiles-changed notification triggers a reload. Other message ids are
            // ignored.
            if (message.Id == MvxNotificationMessage.MessageId.RTKProfilesHasChanged)
            {
                LoadProfiles();
            }
        }

        private void AddRTKProfile()
        {
            try
            {
                ShowView<WizardViewModel>();
            }
            catch (System.Exception)
            {
            }
        }

        private void DeleteRTKProfiles()
        {
            try
            {
                ConfirmationDialogViewModel dlg = new ConfirmationDialogViewModel()
                {
                    Title = Strings.DeleteProfile,
                    Message = Strings.ConfirmDeleteProfile
                };
                // The handler runs only when the dialog closes, so the selection it reads is the
                // one current at that moment.
                dlg.OnClosed += (DialogViewResult result) =>
                {
                    if (result == DialogViewResult.Positive)
                    {
                        foreach (SelectableListViewItem item in m_lstSelectedItems)
                        {
                            // Removal is by profile ID, and Value is assumed to hold an
                            // IRealtimeProfile. Any other value makes the cast yield null and
                            // throws, and the outer catch does not cover this callback.
                            m_rtProfileManager.RemoveProfile((item.Value as IRealtimeProfile).ID);
                        }
                        // Clearing must come after the removal loop because it empties the list
                        // the loop iterates. The reload then rebuilds the items from the manager.
                        ClearProfileSelection();
                        LoadProfiles();
                    }
                };
                ShowPopup<ConfirmationDialogViewModel>(dlg);
            }
            catch (System.Exception ex)
            {
                log.Error(null,ex);
            }
        }

        private void DlgConfirmDelete_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.Positive)
                {
                    foreach (SelectableListViewItem item in m_lstSelectedItems)
                    {
                        m_rtProfileManager.RemoveProfile((item.Value as IRealtimeProfile).ID);
                    }
                    ClearProfileSelection();
                    LoadProfiles();
                }
            }
            catch (System.Exception ex)
            {
                log.Error(null,ex);
            }
        }

        private void SelectRTKProfile(SelectableListViewItem itemRTKProfile)
        {
            try
            {
                // 1. in selection mode, just toggle selection
                if (m_bSelectionStarted == true)
                {
                    if (itemRTKProfile.IsSelected == true)
                    {
                        itemRTKProfile.IsSelected = false;
                        m_lstSelectedItems.Remove(itemRTKProfile);
                    }
                    else
                    {
                        // Locked items and the active item can never join the selection, so they
                        // can never be deleted through it.
                        if (itemRTKProfile.IsLocked || itemRTKProfile.IsActive)
                        {
                            return;
                        }

                        itemRTKProfile.IsSelected = true;
                        m_lstSelectedItems.Add(itemRTKProfile);
                    }
                    FireOnSelectionChangedEvent();

                    // Raising Items lets the list view refresh the items whose IsSelected flag
                    // just changed.
                    RaisePropertyChanged(() => Items);

                    // Selection mode ends automatically when the last selected item is deselected.
                    // For example, with one item selected, tapping it drops the count to 0 and
                    // SelectionStarted becomes false.
                    if (m_lstSelectedItems.Count == 0)
                        SelectionStarted = false;
                }
                else
                {
                    // 2. in non selection mode and we select a profile, activate the profile
                    lock (m_activeLock)
                    {
                    IRealtimeProfile oldActiveProfile = null;
                    // Only the previous item's IsActive is cleared here. The stored profile's
                    // Active state is left to whatever the CurrentProfile assignment and the Save
                    // calls do.
                    if (m_activeItem != null)
                    {
                        m_activeItem.IsActive = false;
                        oldActiveProfile = (IRealtimeProfile)m_activeItem.Value;
                    }

                    itemRTKProfile.IsActive = true;
                    m_activeItem = itemRTKProfile;

                    IRealtimeProfile profile = itemRTKProfile.Value as IRealtimeProfile;
                    // The new profile is set as current and saved first, and the previous profile
                    // is saved afterwards.
                    m_rtProfileManager.CurrentProfile = profile;
                    profile.Save();

                    if (oldActiveProfile != null)
                        oldActiveProfile.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(null,ex);
            }

        }

        private void SelectProfiles(SelectableListViewItem itemRTKProfile)
        {
            try
            {
                // A long press on a locked or active item does nothing and does not enter
                // selection mode.
                if (itemRTKProfile.IsLocked || itemRTKProfile.IsActive)
                {
                    return;
                }

                // A long press while selection mode is already on restarts the selected list with
                // just this item.
                if (m_bSelectionStarted == true)
                {
                    m_lstSelectedItems.ForEach(x => x.IsSelected = false);
                    m_lstSelectedItems.Clear();
                }

                SelectionStarted = true;
                itemRTKProfile.IsSelected = true;
                m_lstSelectedItems.Add(itemRTKProfile);
                // OnSelectionStarted fires on every accepted long press, including one made while
                // selection mode is already on.
                if (OnSelectionStarted != null)
                    OnSelectionStarted();

                FireOnSelectionChangedEvent();
            }
            catch (System.Exception ex)
            {
                log.Error(null, ex);
            }
        }
        #endregion

        #region Properties Override
        public override void Start()
        {
            base.Start();
        }
        public ICommand SelectItems
        {
            get
            {
                m_cmdSelectItems = m_cmdSelectItems ?? new MvxCommand<SelectableListViewItem>(SelectProfiles);
                return m_cmdSelectItems;
            }
        }

        public ICommand ClearSelection
        {
            get
            {
                m_cmdClearSelection = m_cmdClearSelection ?? new MvxCommand(ClearProfileSelection);
                return m_cmdClearSelection;
            }
        }

        public ICommand DeleteSelection
        {
            get
            {
                m_cmdDelSelection = m_cmdDelSelection ?? new MvxCommand(DeleteRTKProfiles);
                return m_cmdDelSelection;
            }
        }

        public ICommand ShareSelection
        {
            get
            {
                m_cmdShareSelection = m_cmdShareSelection ?? new MvxCommand(ShareRTKProfiles);
                return m_cmdShareSelection;
            }
        }

        /// <summary>
        /// The title is set once in the constructor from the realtime-corrections string.
        /// </summary>
        public string Title { get; private set; }

        #endregion
    }
}
