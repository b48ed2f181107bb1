/*
 * Lets the user browse a tree of spatial-reference sets as a flat list of data items and pick one
 * coordinate system from it. The field m_spatialRefSet holds the set being shown, and it is shared
 * by the loader, the item select commands and GoToPrevious. Each of them changes that set and
 * calls LoadSpatialReferences. That method builds the items on a background task and uses a
 * version counter to drop stale results. Picking a leaf opens it, awaits Close, and then publishes
 * a SpatialReferenceSelectedMessage through the MvvmCross messenger.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;
using ALRINOR.Renvirio.SpatialReferences;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System.Collections.ObjectModel;

namespace ALRINOR.Renvirio.SurveyEngines.DataListManagers
{
    public class CoordinateSystemSelectionDataListManager : BaseViewModel, IDataExplorerManager
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(CoordinateSystemSelectionDataListManager));
        private int i_level;
        /// <summary>
        /// Incremented at the start of each load, so only the newest load may replace DataItems
        /// when its items arrive.
        /// </summary>
        private int m_loadVersion;
        private bool m_bIsLoading;
        /// <summary>
        /// True once the user has entered a subset, and false again when GoToPrevious reaches the
        /// top-level set.
        /// </summary>
        private bool m_eOkVisibility;
        private ISpatialReference m_spatialRef;
        /// <summary>
        /// The set whose contents are listed; select commands and GoToPrevious replace it, and each
        /// load reads it.
        /// </summary>
        private ISpatialReferenceSet m_spatialRefSet;
        private ISpatialReferenceFactory m_spatialRefFactory;
        private string m_strTitle = Strings.SelectCoordinateSystem;
        private IList<DataExplorerBaseViewModel.DataItem> m_items;

        public event EventHandler<bool> ButtonVisibilityChangedEvent;

        public CoordinateSystemSelectionDataListManager()
        {
            try
            {
                // Starts hidden because the first list shown is the starting set's folders.
                OkVisibility = false;
                m_items = new ObservableCollection<DataExplorerBaseViewModel.DataItem>();
                m_spatialRefFactory = new ALRINOR.Renvirio.SpatialReferences.SpatialReferenceFactoryClass();
                m_spatialRefSet = m_spatialRefFactory.GetSpatialReferenceSet("");
                // Not awaited, so the constructor returns before any items exist and DataItems
                // stays the empty collection until the load finishes.
                LoadSpatialReferences();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Being async void, nothing can await or catch from it, so all failures end in the log
        /// here.
        /// </summary>
        private async void LoadSpatialReferences()
        {
            try
            {
                // Example: the user taps subset A (version 1) and then B (version 2); if A's items
                // arrive last, 1 != 2 and they are discarded.
                int lVersion = ++m_loadVersion;
                List<DataExplorerBaseViewModel.DataItem> lItems = await GetItems();
                if (lVersion == m_loadVersion)
                {
                    // Assigns a new collection instead of editing the old one, so the DataItems
                    // property change reaches the binding.
                    DataItems = new ObservableCollection<DataExplorerBaseViewModel.DataItem>(lItems);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        private async Task<List<DataExplorerBaseViewModel.DataItem>> GetItems()
        {
            // The lambda reads m_spatialRefSet when the task runs, not when GetItems is called;
            // exceptions are caught inside, so a partial list can still be returned.
            return await new TaskFactory().StartNew<List<DataExplorerBaseViewModel.DataItem>>(() =>
            {
                List<DataExplorerBaseViewModel.DataItem> items = new List<DataExplorerBaseViewModel.DataItem>();
                try
                {
                    // Subsets are added first, as container items with no radio button and no
                    // clickable button.
                    IEnumSpatialReferenceSet lSetEnum = m_spatialRefSet.GetSubSets();
                    ISpatialReferenceSet lSet = null;
                    while ((lSet = lSetEnum.Next()) != null)
                    {
                        items.Add(new DataExplorerBaseViewModel.DataItem()
                        {
                            Name = lSet.Name,
                            Image = "Folder_General",
                            IsContainer = true,
                            Value = lSet,
                            RadioButtonVisibility = RenvirioVisibility.Hidden,
                            IsButtonClickable = false,
                            IsButtonVisible = false,
                            SelectCommand = new Command<DataExplorerBaseViewModel.DataItem>((itemCoordSys) =>
                            {
                                // Entering a folder makes it the current set, shows its name as
                                // the title, reveals OK and reloads the list.
                                itemCoordSys.IsSelected = true;
                                m_spatialRefSet = itemCoordSys.Value as ISpatialReferenceSet;
                                Title = itemCoordSys.Name;
                                OkVisibility = true;
                                LoadSpatialReferences();
                            })
                        });
                    }

                    // Leaf references are listed only below the top level, so the set with no
                    // parent shows folders alone.
                    if (m_spatialRefSet.ParentSet != null)
                    {
                        IEnumName lEnum = m_spatialRefSet.GetSpatialReferences();
                        IName lName = null;
                        while ((lName = lEnum.Next()) != null)
                        {
                            items.Add(new DataExplorerBaseViewModel.DataItem() 
                            { 
                                Name = lName.Name, 
                                Image = "ic_globe_light",
                                Value = lName, 
                                IsButtonVisible = false,
                                IsButtonClickable = true,
                                SelectCommand = new Command<DataExplorerBaseViewModel.DataItem>(async (itemCoordSys) =>
                                {
                                    itemCoordSys.IsSelected = true;
                                    try
                                    {                
                                        // The list keeps only the IName, and Open is called just
                                        // for the item picked, not for every listed reference.
                                        m_spatialRef = (itemCoordSys.Value as ALRINOR.Renvirio.SpatialReferences.IName).Open() as ISpatialReference;                            
                                        // Because Close is awaited first, the selection message is
                                        // published only after it completes.
                                        await Close();
                                        SpatialReferenceSelectedMessage lMessage = new SpatialReferenceSelectedMessage(this);
                                        lMessage.SpatialReference = m_spatialRef;
                                        MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Publish(lMessage);
                                    }
                                    catch (Exception e)
                                    {
                                        log.Error(e);
                                    }
                                })
                            });
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
                // Any items collected before an enumeration error are still returned.
                return items;
            });
        }

        public bool OkVisibility
        {
            get
            {
                return this.m_eOkVisibility;
            }
            set
            {
                this.m_eOkVisibility = value;
                // Notifies bindings first and then event subscribers, with the new value.
                RaisePropertyChanged(() => OkVisibility);
                ButtonVisibilityChangedEvent?.Invoke(this, this.m_eOkVisibility);
            }
        }

        public string Title
        {
            get
            {
                return m_strTitle;
            }
            set
            {
                SetProperty(ref m_strTitle, value, "Title");
            }
        }

        public System.Windows.Input.ICommand GoBack
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Moves up one level and returns true only when a parent set existed and a reload began.
        /// Example: showing B under A under the top set, it moves to A, titles the page A and keeps
        /// OK. Called again, it moves to the top set (no parent), restores the default title and
        /// hides OK. Called from the top, the current set becomes null and the method returns
        /// false, and every later call also returns false.
        /// </summary>
        public bool GoToPrevious()
        {
            bool lRetVal = false;
            try
            {
                if (m_spatialRefSet != null)
                {
                    m_spatialRefSet = m_spatialRefSet.ParentSet;
                    if (m_spatialRefSet != null)
                    {
                        lRetVal = true;
                        // Only a set below the top level has its own name as the title.
                        Title = m_spatialRefSet.ParentSet != null ? m_spatialRefSet.Name : Strings.SelectCoordinateSystem;
                        LoadSpatialReferences();
                    }

                    // Also covers the case where the current set has just become null.
                    if (m_spatialRefSet == null || m_spatialRefSet.ParentSet == null)
                    {
                        OkVisibility = false;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return lRetVal;
        }

        public bool BackButtonPressed()
        {
            // Always reports the back press as handled.
            return true;
        }

        public int Level
        {
            get
            {
                return this.i_level;
            }
            set
            {
                SetProperty(ref i_level, value, "Level");
            }
        }

        public bool IsLoading
        {
            get
            {
                return m_bIsLoading;
            }
            set
            {
                SetProperty(ref m_bIsLoading, value, "IsLoading");
            }
        }

        /// <summary>
        /// The loader replaces this list as a whole rather than editing it.
        /// </summary>
        public IList<DataExplorerBaseViewModel.DataItem> DataItems
        {
            get
            {
                return m_items;
            }
            set
            {
                SetProperty(ref m_items, value, "DataItems");
            }
        }

        public bool ShouldShowToolbarItems
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool ShouldShowDoneToolbarItem
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsMultiselectPossible
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public void AddToolbarItemSelected()
        {
            throw new NotImplementedException();
        }

        public void DoneToolbarItemSelected()
        {
            throw new NotImplementedException();
        }

        public void RemoveToolbarItemSelected()
        {
            throw new NotImplementedException();
        }

        private DataExplorerBaseViewModel.DataItem _yourSelectedItem;
        public DataExplorerBaseViewModel.DataItem SelectedItem
        {
            get
            {
                return _yourSelectedItem;
            }
            set
            {
                // Any non-null value runs the item's SelectCommand, even if the same item is set
                // again; setting null only stores it.
                SetProperty(ref _yourSelectedItem, value, "SelectedItem");
                if (_yourSelectedItem != null)
                {
                    _yourSelectedItem.SelectCommand?.Execute(_yourSelectedItem);
                }
            }
        }        
    }
}
