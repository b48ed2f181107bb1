/*
 * Lists the stored coordinate systems, always with a locked WGS84 entry, and lets the user either
 * apply one system to the survey engine or enter a multi-select mode to delete several.
 * ReloadCoordinateSystems rebuilds the list from a fresh spatial reference set, and the selection
 * and delete handlers look names up in that set. Tapping an item outside selection mode publishes
 * a SpatialReferenceSelectedMessage. The constructor's subscription handles that message by
 * changing the survey engine's spatial reference, saving settings and closing the screen. While a
 * transformation set import runs, a MessagingCenter subscription reloads the list when the import
 * service reports back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyDevices;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.SurveyEngines.DataListManagers;

using log4net;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// ViewModel for coordinate system selection
    /// </summary>
    public class CoordinateSystemsViewModel : BaseViewModel, IMultiSelectionViewModel, IMultiSelectionViewModelEvents
    {
        /// <summary>
        /// Event handler for SelectionStarted mode
        /// </summary>
        public event ALRINOR.Renvirio.Framework.MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;
        /// <summary>
        /// Event handler for SelectionChanged mode
        /// </summary>
        public event ALRINOR.Renvirio.Framework.MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;
        private Command m_cmdSelectItems;
        private Command m_cmdShareSelection;
        private Command m_cmdClearSelection;
        private Command m_cmdDeleteSelection;
        /// <summary>
        /// Backing flag for SelectionStarted. SelectCoordinateSystemItem reads it to choose between
        /// toggling an item's selection and applying the item as the survey's coordinate system.
        /// </summary>
        private bool m_bSelectionStarted = false;
        /// <summary>
        /// Data items of coordinate system
        /// </summary>
        private ObservableCollection<SelectableListViewItem> m_items;
        /// <summary>
        /// WGS84 geographic coordinate system object
        /// </summary>
        private ISpatialReference wgs84;
        /// <summary>
        /// Renvirio application object
        /// </summary>
        private IRenvirioApplication RenvirioApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();
        /// <summary>
        /// Coordinate systems selection screen objects 
        /// </summary>
        private Command m_cmdAddCoordinateSystem;
        private Command m_cmdSelectCoordinateSystem;
        /// <summary>
        /// The survey's spatial reference when the screen opens; the reload marks its item active
        /// </summary>
        private ISpatialReference m_spatialRef;
        /// <summary>
        /// Token of the selection message subscription, kept so that the handler can unsubscribe
        /// itself.
        /// </summary>
        private MvxSubscriptionToken m_mvxSubToken;
        /// <summary>
        /// Set and factory from the last reload. Deletion and item selection look systems up by
        /// name in this set.
        /// </summary>
        private ISpatialReferenceSet m_spatialRefSet;
        /// <summary>
        /// Holds the factory from the last reload; DeleteCoordinateSystems asks it for the set it
        /// deletes from.
        /// </summary>
        private ISpatialReferenceFactory m_spatialRefFactory;
        /// <summary>
        /// Items chosen for deletion. Locked or active items are never added, so WGS84 only gets
        /// here through an item that is not locked.
        /// </summary>
        List<SelectableListViewItem> m_lstSelectedItems;
        /// <summary>
        /// Message name the import service sends. ImportTrfFileCommand listens for it only while an
        /// import is running.
        /// </summary>
        public const string TRFSET_IMPORT_MESSAGE = "TrfSetImportMessage";

        public ObservableCollection<SelectableListViewItem> DataItems
        {
            get
            {
                // ReloadCoordinateSystems assigns m_items directly, bypassing SetProperty, so a
                // reload by itself raises no change notification for this property.
                return m_items;
            }
            set
            {
                SetProperty(ref m_items, value);
            }
        }

        public string Title
        {
            get
            {
                return Strings.SelectCoordinateSystem;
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

        /// <summary>
        /// Starts true so the view shows loading until the first reload ends.
        /// ReloadCoordinateSystems clears it on success and on failure alike.
        /// </summary>
        private bool b_isLoading = true;
        public bool IsLoading
        {
            get
            {
                return b_isLoading;
            }
            set
            {
                b_isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public ICommand SelectItems
        {
            get
            {
                return m_cmdSelectItems;
            }
        }

        public ICommand ClearSelection
        {
            get
            {
                return m_cmdClearSelection;
            }
        }

        public ICommand DeleteSelection
        {
            get
            {
                return m_cmdDeleteSelection;
            }
        }

        public ICommand ShareSelection
        {
            get
            {
                return m_cmdShareSelection;
            }
        }

        public ICommand AddCoordinateSystem
        {
            get
            {
                return m_cmdAddCoordinateSystem;
            }
        }

        public ICommand SelectCoordinateSystem
        {
            get
            {
                return m_cmdSelectCoordinateSystem;
            }
        }
		/// <summary>
		/// Supplies the WGS84 reference and the default datum transformation used when a system is
		/// applied.
		/// </summary>
		ICoordinateUtilities CoordUtil = Xamarin.Forms.DependencyService.Get<ICoordinateUtilities>();

        private ALRINOR.SystemUtilities.ITrfSetImportService m_trfSetImportService = Xamarin.Forms.DependencyService.Get<ALRINOR.SystemUtilities.ITrfSetImportService>();

        public CoordinateSystemsViewModel()
        {
            m_lstSelectedItems = new List<SelectableListViewItem>();

            // Opens a composite dialog hosting a list explorer over
            // CoordinateSystemSelectionDataListManager.
            m_cmdAddCoordinateSystem = new Command(() =>
            {
                try
                {
                    CoordinateSystemSelectionDataListManager managerList = new CoordinateSystemSelectionDataListManager();

                    ListDataExplorerViewModel listDataExplorerViewModel = new ListDataExplorerViewModel(managerList, false);
                    CompositeDialogViewModel cdlg = new CompositeDialogViewModel();
                    cdlg.Content = listDataExplorerViewModel;
                    cdlg.OkButtonTitle = Strings.PreviousButtonText;
                    // OK starts hidden. The manager's ButtonVisibilityChangedEvent shows or hides
                    // OK and Cancel together, and that change is marshalled to the main thread.
                    cdlg.ShowOk = false;
                    // Makes OnClosed fire for OK too, so that the OK button (titled as "previous")
                    // can make the list manager go back a level.
                    cdlg.SendClosedEventEvenWhenCloseOnOk = true;

                    managerList.ButtonVisibilityChangedEvent += (object obj, bool val) =>
                    {
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                        {
                            cdlg.ShowOk = val;
                            cdlg.ShowOkAndCancel = val;
                        });
                    };

                    cdlg.OnClosed += (result) =>
                    {
                        try
                        {
                            if (result == DialogViewResult.Ok)
                            {
                                managerList.GoToPrevious();
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    };

                    ShowPopup<CompositeDialogViewModel>(cdlg);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });

            m_cmdSelectItems = new Command<SelectableListViewItem>(SelectCoordinateSystems);
            m_cmdClearSelection = new Command(ClearCoordinateSystemsSelection);
            m_cmdDeleteSelection = new Command(DeleteCoordinateSystems);
            m_cmdSelectCoordinateSystem = new Command<SelectableListViewItem>(SelectCoordinateSystemItem);


            // Fetched before the reload because the reload compares every stored system with it.
            wgs84 = CoordUtil.GetGeographicCoordinateSystemForWGS84(true);
            m_spatialRef = RenvirioApp.SurveyEngine.SpatialReference;

            ReloadCoordinateSystems();

            // Handles any SpatialReferenceSelectedMessage on the messenger. It unsubscribes first,
            // so only the first message after construction is applied. It then applies the chosen
            // system with its default datum transformation, saves the settings and closes the
            // screen.
            m_mvxSubToken = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Subscribe<SpatialReferenceSelectedMessage>((obj) =>
            {
                try
                {
                    MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Unsubscribe<SpatialReferenceSelectedMessage>(m_mvxSubToken);
                    RenvirioApp.SurveyEngine.ChangeSpatialReference(obj.SpatialReference, CoordUtil.GetDefaultDatumTransformation(obj.SpatialReference));
                    RenvirioApp.SurveyEngine.Settings.Save();

                    Close();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });
        }
        /// <summary>
        /// Called when the import service sends TRFSET_IMPORT_MESSAGE. It raises DataItems after
        /// the reload because the reload replaces the collection without any notification.
        /// </summary>
        private void hw(ALRINOR.SystemUtilities.ITrfSetImportService sender)
        {
            try
            {
                ReloadCoordinateSystems();
                RaisePropertyChanged(() => DataItems);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }

        /// <summary>
        /// Each read returns a new command. It subscribes before awaiting the import so that a
        /// message sent during the import triggers hw, and the finally block unsubscribes so that
        /// no reloads happen after that import.
        /// </summary>
        public Command ImportTrfFileCommand
        {
            get
            {
                return new Command(async () =>
                    {

                        try
                        {
                            MessagingCenter.Subscribe<ALRINOR.SystemUtilities.ITrfSetImportService>(this, TRFSET_IMPORT_MESSAGE, hw);

                            await m_trfSetImportService.ImportTrfSetFile();
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                        finally
                        {
                            MessagingCenter.Unsubscribe<ALRINOR.SystemUtilities.ITrfSetImportService>(this, TRFSET_IMPORT_MESSAGE);
                        }
                    });
            }
        }



        /// <summary>
        /// Function for to get all stored  coordinate system
        /// </summary>
        public void ReloadCoordinateSystems()
        {
            try
    		{
                // Each reload builds a new collection, so every earlier IsSelected and IsActive
                // flag on the old items is dropped.
                m_items = new ObservableCollection<SelectableListViewItem>();
                m_spatialRefFactory = new SpatialReferenceFactoryClass();
                m_spatialRefSet = m_spatialRefFactory.GetSpatialReferenceSet(String.Empty);
                var coordinateSystems = m_spatialRefSet.GetSpatialReferences();
                var currentNames = coordinateSystems.Next();
                bool bFoundWgs84 = false;

                // Next returns null after the last entry. Each name is resolved to a spatial
                // reference and compared with WGS84, and a match is marked locked so that it can
                // never be picked for deletion.
                while (currentNames != null)
                {
                    var sr = m_spatialRefSet.GetSpatialReferenceByName(currentNames.Name);
                    if (((IClone)sr).IsEqual((IClone)wgs84))
                    {
                        bFoundWgs84 = true;
                    }

                    DataItems.Add(new ALRINOR.Renvirio.Framework.DataExplorerBaseViewModel.DataItem
                    {
                        Name = currentNames.Name,
                        Image = "ic_globe_light",
                        Value = currentNames,
                        IsButtonVisible = false,
                        IsButtonClickable = true,
                        IsLocked = (((IClone)sr).IsEqual((IClone)wgs84))
                    });
                    currentNames = coordinateSystems.Next();
                }


                // If no stored system equals WGS84, a locked WGS84 entry is appended and its Value
                // is the name string. For example, a store holding only systems A and B yields the
                // list A, B, WGS84 (locked).
                if (!bFoundWgs84)
                {
                    DataItems.Add(new ALRINOR.Renvirio.Framework.DataExplorerBaseViewModel.DataItem
                        {
                            Name = wgs84.Name,
                            Image = "ic_globe_light",
                            Value = wgs84.Name,
                            IsButtonVisible = false,
                            IsButtonClickable = true,
                            IsLocked = true
                        });
                }
                if (m_spatialRef != null)
                {
                    foreach (DataExplorerBaseViewModel.DataItem item in DataItems)
                    {
                        if (item.Name == m_spatialRef.Name)
                        {
                            item.IsActive = true;
                            break;
                        }
                    }
                }
                IsLoading = false;
            }
            catch (Exception Ex)
            {
                log.Error(Ex);
                IsLoading = false;
            }

        }

        /// <summary>
        /// Enters selection mode with this item as the only entry in the list. Locked items (WGS84)
        /// and active items are ignored.
        /// </summary>
        private void SelectCoordinateSystems(SelectableListViewItem itemCs)
        {

            try
            {
                if (itemCs.IsLocked || itemCs.IsActive)
                    return;

                // When selection is already under way, the list restarts from this item, so the
                // count reported becomes 1.
                if (m_bSelectionStarted)
                {
                    foreach (SelectableListViewItem item in m_lstSelectedItems)
                    {
                        item.IsSelected = false;
                    }
                    m_lstSelectedItems.Clear();
                }

                SelectionStarted = true;

                itemCs.IsSelected = true;
                m_lstSelectedItems.Add(itemCs);

                // Started is raised before the count, so listeners see the mode change first.
                if (OnSelectionStarted != null)
                {
                    OnSelectionStarted();
                }
                FireOnSelectionChangedEvent();

            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }

        }

        /// <summary>
        /// Reports the current count of selected items. After ClearCoordinateSystemsSelection this
        /// is 0.
        /// </summary>
        private void FireOnSelectionChangedEvent()
        {
            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(this.m_lstSelectedItems.Count);
            }
        }

        /// <summary>
        /// Asks for confirmation. On OK, each selected system is looked up by name and deleted from
        /// a fresh set unless it equals WGS84. Its row is removed either way, then the selection is
        /// cleared and the list is rebuilt from storage.
        /// </summary>
        private void DeleteCoordinateSystems()
        {
            try
            {
                var cdlg = new ConfirmationDialogViewModel();
                cdlg.Title = Strings.CoordinateSystem;
                cdlg.Message = Strings.ConfirmDeleteCoordinateSystem;

                cdlg.OnClosed += (result) =>
                {
                    if (result == DialogViewResult.Ok)
                    {
                        foreach (SelectableListViewItem listItem in m_lstSelectedItems)
                        {
                            var sr = m_spatialRefSet.GetSpatialReferenceByName(listItem.Name);
                            // Compares with a freshly fetched WGS84 rather than the cached wgs84.
                            if (!((IClone)sr).IsEqual((IClone)CoordUtil.GetGeographicCoordinateSystemForWGS84(true))) //dont allow to delete wgs84
                                m_spatialRefFactory.GetSpatialReferenceSet(String.Empty).DeleteSpatialReference(sr.Name);
                            // FirstOrDefault yields null when no row has the name; removing null
                            // from the collection then simply returns false.
                            DataItems.Remove(DataItems.Where(x => x.Name.Equals(listItem.Name)).FirstOrDefault());

                        }
                        // Clearing first resets the flags and reports a count of 0 before the
                        // reload replaces the collection.
                        ClearCoordinateSystemsSelection();
                        ReloadCoordinateSystems();
                    }
                };
                ShowPopup<ConfirmationDialogViewModel>(cdlg);
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }
        private static ILog log = LogManager.GetLogger(typeof(CoordinateSystemsViewModel));
        /// <summary>
        /// Leaves selection mode, empties the list, reports a count of 0 and unchecks every row.
        /// </summary>
        private void ClearCoordinateSystemsSelection()
        {
            try
            {
                SelectionStarted = false;
                m_lstSelectedItems.Clear();
                FireOnSelectionChangedEvent();

                foreach (SelectableListViewItem item in DataItems)
                {
                    item.IsSelected = false;
                }

            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// In selection mode this toggles the item. Deselecting is always allowed, and adding skips
        /// locked or active items; when the list empties, selection mode ends. For example, with
        /// only A selected, tapping A reports 0 and turns SelectionStarted off. Outside selection
        /// mode the item's spatial reference is published to be applied.
        /// </summary>
        private void SelectCoordinateSystemItem(SelectableListViewItem csItem)
        {
            try
            {
                if (m_bSelectionStarted)
                {
                    if (csItem.IsSelected)
                    {
                        csItem.IsSelected = false;
                        m_lstSelectedItems.Remove(csItem);
                    }
                    else
                    {
                        if (csItem.IsLocked || csItem.IsActive)
                            return;

                        csItem.IsSelected = true;
                        m_lstSelectedItems.Add(csItem);
                    }

                    FireOnSelectionChangedEvent();

                    // Prompts the view to refresh the rows' selection state.
                    RaisePropertyChanged(() => DataItems);

                    if (m_lstSelectedItems.Count == 0)
                    {
                        SelectionStarted = false;
                    }
                }
                else
                {
                    csItem.IsSelected = true;
                    ISpatialReference currentItem = null;
                    // WGS84 is resolved from the cached object by name, because it may exist only
                    // as the appended entry and not in the stored set.
                    if (csItem.Name.Equals(wgs84.Name))
                    {
                        currentItem = wgs84;
                    }
                    else
                    {
                        currentItem = m_spatialRefSet.GetSpatialReferenceByName(csItem.Name);
                    }

                    var msg = new SpatialReferenceSelectedMessage(this);
                    msg.SpatialReference = currentItem;
                    // Handled by the constructor's subscription, which applies the system and
                    // closes the screen.
                    MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Publish(msg);
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }
    }
}
