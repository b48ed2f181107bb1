/*
 * Keeps a list of the locally stored CSCS files, with a locked None entry always first, and works
 * in two modes switched by SelectionStarted. Outside selection mode, a tap makes one item the only
 * active one and raises CscsSelected with its Value. Inside selection mode, taps add items to or
 * remove them from m_lstSelectedItems, and DeleteSelection deletes those files once the user
 * confirms. AddCscs opens a download list when the network is up, and each downloaded file is
 * added and activated on the main thread. OnSelectionStarted and OnSelectionChanged tell the view
 * when the mode starts and how many items are selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using System.ComponentModel;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Framework;
using System.IO;
using ALRINOR.Renvirio.SurveyEngines.DataListManagers;

namespace ALRINOR.Renvirio.SurveyEngines {
    public class CscsViewModel : BaseViewModel, IMultiSelectionViewModel, IMultiSelectionViewModelEvents {
        readonly IRenvirioApplication RenvirioApp = DependencyService.Get<IRenvirioApplication>();
        private Command m_cmdSelectItems, m_cmdShareSelection, m_cmdClearSelection, m_cmdDeleteSelection, m_cmdAddCscs, m_cmdSelectCscs;
        bool m_bSelectionStarted = false;
        ISpatialReference m_spatialReference;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DatumTransformationEditViewModel));
        public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;
        public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;
        public event EventHandler<string> CscsSelected;

        /// <summary>
        /// After a reload, index 0 always holds the None placeholder, which is locked and has
        /// Strings.None as its Value.
        /// </summary>
        ObservableCollection<DataExplorerBaseViewModel.DataItem> m_items = new ObservableCollection<DataExplorerBaseViewModel.DataItem>();
        /// <summary>
        /// Holds the items marked for deletion and is kept in step with each item's IsSelected
        /// flag.
        /// </summary>
        List<DataExplorerBaseViewModel.DataItem> m_lstSelectedItems;
        ICscsFileManager m_cscsFileManager = DependencyService.Get<ICscsFileManager>();
        public ObservableCollection<DataExplorerBaseViewModel.DataItem> DataItems {
            get {
                return m_items;
            }
            set {
                SetProperty(ref m_items, value, "DataItems");
            }
        }
        
        public string Title {
            get { return Strings.CSCSModel; } 
        }
        DataExplorerBaseViewModel.DataItem _selectedItem;

        /// <summary>
        /// The item itself is passed to its own SelectCommand, so the selection logic lives in the
        /// command. Setting null only clears the property.
        /// </summary>
        public DataExplorerBaseViewModel.DataItem SelectedItem {
            get { return _selectedItem; }
            set {

                SetProperty(ref _selectedItem, value, "SelectedItem");
                if(_selectedItem != null)
                    _selectedItem?.SelectCommand?.Execute(_selectedItem);

            }
        }
        /// <summary>
        /// strSelectedItem decides which entries start out active, through ReloadCscsItems.
        /// </summary>
        public CscsViewModel(ISpatialReference spatialReference, String strSelectedItem) {
            m_lstSelectedItems = new List<DataExplorerBaseViewModel.DataItem>();          
            m_cmdAddCscs = new Command(() =>
            {
                    try {
                    // Without a connection, no download list is built and only a toast
                    // notification is queued.
                    if (RenvirioApp.IsNetworkAvailable()) { 
                        CscsDataListManager cscsDataListManager = new CscsDataListManager();
                        // Runs once for each downloaded file. The work is sent to the main thread
                        // because DataItems is bound to the UI.
                        cscsDataListManager.CscsDownloaded += (obj, arg) => {

                            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                                // Takes the first local path whose file name without extension
                                // equals the downloaded name.
                                String strLocalPath = m_cscsFileManager.ListLocalCscsFiles().FirstOrDefault(x => Path.GetFileNameWithoutExtension(x) == arg.Name);
                                this.DataItems.Add(new DataExplorerBaseViewModel.DataItem() { IsContainer = false,Description = Path.GetFileName(strLocalPath), Name = Path.GetFileNameWithoutExtension(strLocalPath), IsActive = false, IsButtonVisible = false, Value = strLocalPath });

                                // Looks up the new entry by Name, which is the file name without
                                // its extension. SelectCscsItem activates it, unless selection
                                // mode is on, in which case it toggles it instead.
                                SelectCscsItem(this.DataItems.FirstOrDefault(x=>x.Name.Equals(arg.Name)));
                            });
                        };
                        var cscsVM = new ListDataExplorerViewModel(cscsDataListManager);
                        ShowView<ListDataExplorerViewModel>(cscsVM);
                    } else {
                        var notification = new Notification() { Lifetime = NotificationLifetime.Toast, Message = AppCore.Strings.NoActiveInternetConnectionMessage };
                        var notificationManager = DependencyService.Get<INotificationManager>();
                        notificationManager.Add(notification);
                    }
                    } catch (Exception ex)
                    {
                        log.Error(ex);
                    }
            });
            // SelectItems starts selection mode with an item. SelectCscs handles ordinary taps
            // through SelectCscsItem.
            m_cmdSelectItems = new Command<DataExplorerBaseViewModel.DataItem>(SelectCscsModel);
            m_cmdClearSelection = new Command(ClearCscsSelection);
            m_cmdDeleteSelection = new Command(DeleteCscs);
            m_cmdSelectCscs = new Command<DataExplorerBaseViewModel.DataItem>(SelectCscsItem);

            ScalarReferenceFactoryClass scalarRefFacCls = new ScalarReferenceFactoryClass();
            SpatialReference = spatialReference; 
            ReloadCscsItems(strSelectedItem);           
        }

        /// <summary>
        /// Rebuilds the whole list. strSelectedItem is Strings.None or the selected file's name with
        /// its extension (e.g. "north.csc"), and only the entry that equals it exactly is active.
        /// </summary>
        public void ReloadCscsItems(String strSelectedItem) {
            try {            
                this.DataItems.Clear();
                this.DataItems.Add(new DataExplorerBaseViewModel.DataItem() { IsContainer = false, Description = Strings.None, Name = Strings.None, IsLocked = true, IsActive = strSelectedItem == Strings.None, IsButtonVisible = false, Value = Strings.None });
                foreach (String item in m_cscsFileManager.ListLocalCscsFiles())
                    this.DataItems.Add(new DataExplorerBaseViewModel.DataItem() {IsContainer = false, Description = Path.GetFileName(item), Name = Path.GetFileNameWithoutExtension(item), IsActive = strSelectedItem == Path.GetFileName(item), IsButtonVisible = false, Value = item });
                // Reached only when the rebuild succeeds, so a failure keeps the loading state.
                this.IsLoading = false;
            } catch (Exception ex) {
                log.Error(ex);
            }
           
        }

        public bool SelectionStarted {
            get { return m_bSelectionStarted; }
            set {
                m_bSelectionStarted = value;
                RaisePropertyChanged(() => SelectionStarted);
            }
        }
        bool b_isLoading = true;

        public bool IsLoading {
            get {
                return b_isLoading;
            }
            set {
                b_isLoading = value;
                RaisePropertyChanged(()=> IsLoading);
            }
        }

        /// <summary>
        /// Locked (None) and active entries can never be marked for deletion. If selection mode is
        /// already running, the list restarts with this item alone.
        /// </summary>
        void SelectCscsModel(DataExplorerBaseViewModel.DataItem itemCscs) {
            try {
                if (itemCscs.IsLocked || itemCscs.IsActive) return;
                if (m_bSelectionStarted) {
                    m_lstSelectedItems.ForEach(x => x.IsSelected = false);
                    m_lstSelectedItems.Clear();
                }
                SelectionStarted = true;
                itemCscs.IsSelected = true;
                m_lstSelectedItems.Add(itemCscs);
                // OnSelectionStarted fires before the count update, so the view enters the mode
                // first and then receives a count of one.
                if (OnSelectionStarted != null)
                    OnSelectionStarted();
                FireOnSelectionChangedEvent();

            } catch(Exception e) {
                log.Error(null, e);
            }
        }

        private void FireOnSelectionChangedEvent() {
            if (OnSelectionChanged != null)
                OnSelectionChanged(m_lstSelectedItems.Count);
            

        }

        /// <summary>
        /// Nothing is removed until the dialog returns Affirmative. Each file is deleted by its
        /// Description, which is the file name with its extension, and the entry is then taken out
        /// of DataItems.
        /// </summary>
        void DeleteCscs() {
            try {
                var viewModelDelete = new ConfirmationDialogViewModel() { Title = Strings.DeleteCscsFile, Message = Strings.ConfirmDeleteCscsFile };
                viewModelDelete.OnClosed += result => {
                    if (result == DialogViewResult.Affirmative) {
                        foreach (DataExplorerBaseViewModel.DataItem item in m_lstSelectedItems)
                        {
                            m_cscsFileManager.RemoveCscsFile(item.Description);
                            this.DataItems.Remove(item);
                        }
                        // Leaves selection mode and reports a count of zero once the deletions are
                        // done.
                        ClearCscsSelection();
                    }
                };
                base.ShowPopup<ConfirmationDialogViewModel>(viewModelDelete);
            } catch (Exception ex) {
                log.Error(null, ex);
            }
        }
       
        /// <summary>
        /// Turns the mode off, empties the list and reports zero before resetting the flags, so
        /// listeners see the mode end even if resetting a flag throws.
        /// </summary>
        void ClearCscsSelection() {
            try
            {
                SelectionStarted = false;
                m_lstSelectedItems.Clear();
                FireOnSelectionChangedEvent();
                foreach (DataExplorerBaseViewModel.DataItem item in this.DataItems)
                    item.IsSelected = false;
            } catch(Exception ex) {
                log.Error(null, ex);
            }
       }

        /// <summary>
        /// In selection mode a tap toggles the item, and deselecting the last item ends the mode.
        /// Otherwise the tapped item becomes the single active entry.
        /// </summary>
        private void SelectCscsItem(DataExplorerBaseViewModel.DataItem cscsItem) {
            try {
                if (m_bSelectionStarted) {
                    if (cscsItem.IsSelected) {
                        cscsItem.IsSelected = false;
                        m_lstSelectedItems.Remove(cscsItem);
                    } else {
                        // Locked and active entries can be deselected but never newly selected.
                        if (cscsItem.IsLocked || cscsItem.IsActive) return;
                        cscsItem.IsSelected = true;
                        m_lstSelectedItems.Add(cscsItem);
                    }
                    FireOnSelectionChangedEvent();

                    if (m_lstSelectedItems.Count == 0)
                        SelectionStarted = false;
                } else {
                    // ToList takes a snapshot first. The lambda returns true so that All visits
                    // every item and clears each IsActive flag.
                    if (this.DataItems.Where(x=>x.IsActive).Count() > 0)
                        this.DataItems.Where(x=>x.IsActive).ToList().All(c => { c.IsActive = false; return true; });
                    cscsItem.IsActive = true;
                    // Picking None raises the event with Strings.None, because that is the
                    // placeholder's Value.
                    CscsSelected?.Invoke(this, cscsItem.Value.ToString());
                }
            } catch (Exception e) {
                log.Error(null, e);
            }
        }

        public ICommand SelectItems {
            get {
                return m_cmdSelectItems;
            }
        }
        public ICommand ClearSelection {
            get {
                return m_cmdClearSelection;
            }
        }
        public ICommand DeleteSelection {
            get {
                return m_cmdDeleteSelection;
            }
        }
        public ICommand ShareSelection {
            get {
                return m_cmdShareSelection;
            }
        }

        public ICommand AddCscs {
            get { return m_cmdAddCscs; }
        }
        public ICommand SelectCscs {
            get { return m_cmdSelectCscs; }
        }
        		
		public ISpatialReference SpatialReference {
			get {
				return m_spatialReference;
			}
			set {
				m_spatialReference = value;
			}
		}
	}
}
