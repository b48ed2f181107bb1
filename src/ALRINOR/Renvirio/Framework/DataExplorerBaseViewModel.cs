/*
 * Backs a browsable list of data items with single-tap and multi-select behavior, and delegates
 * toolbar actions, back handling and the item collection to an IDataExplorerManager. The nested
 * DataItem carries its tree position, a container flag and an icon name derived from its file
 * suffix. Selection state lives in two places, each item's IsSelected flag and the
 * m_lstSelectedItems list. SelectItems (start), SelectItem (toggle) and ClearSelection keep the
 * two in step and raise OnSelectionStarted and OnSelectionChanged with the current count. Property
 * changes on the manager are re-raised here under the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using log4net;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Framework
{
    public class DataExplorerBaseViewModel : BaseViewModel, IMultiSelectionViewModel, IMultiSelectionViewModelEvents
    {
        /// <summary>
        /// A list entry that can nest: Level and Parent place it in a hierarchy, SubItems holds its
        /// children, and IsContainer switches its default icon to a folder.
        /// </summary>
        public class DataItem : SelectableListViewItem
        {
            public DataItem()
            {
                NotifyIsActiveChangedProperty = true;
            }

            public int Level
            {
                get { return m_level; }
                set { SetProperty(ref m_level, value); }
            }

            public object Parent
            {
                get { return m_parent; }
                set{ m_parent = value; }
            }

            public bool IsContainer
            {
                get { return m_isContainer; }
                set { SetProperty(ref m_isContainer, value); }
            }

            /// <summary>
            /// The getter returns true whatever was assigned; the setter still forwards the value
            /// to the base class.
            /// </summary>
            override public bool NotifyIsActiveChangedProperty
            {
                get { return true; }
                set
                {
                    base.NotifyIsActiveChangedProperty = value;
                }
            }

            /// <summary>
            /// Empty means the icon is derived from the item. Any non-empty value set through Image
            /// overrides the derivation, and setting it back to empty restores it.
            /// </summary>
            private string m_image = "";
            override public string Image
            {
                get 
                {
                    // Checks run in a fixed order and the first match wins: containers first, then
                    // each suffix tested against Name or Description, ignoring case. For example,
                    // Name "roads.SHP" gives "SHP_b" when Description ends in none of the earlier
                    // suffixes. The suffix is matched without a dot, so a Name ending in "mytxt"
                    // also yields "TXT_b". Name and Description must be non-null here, since
                    // EndsWith is called on both.
                    if (m_image == "")
                    {
                        if (IsContainer)
                        {
                            return "Folder_General";
                        }
                        else if (Name.EndsWith("prj", StringComparison.CurrentCultureIgnoreCase) ||
                                Description.EndsWith("prj", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "PRJ";
                        }
                        else if (Name.EndsWith("asc", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("asc", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "ASC_b";
                        }
                        else if (Name.EndsWith("cad", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("cad", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "CAD_b";
                        }
                        else if (Name.EndsWith("kml", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("kml", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "KML_b";
                        }
                        else if (Name.EndsWith("gtif", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("gtif", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "raster_data";
                        }
                        else if (Name.EndsWith("shp", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("shp", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "SHP_b";
                        }
                        else if (Name.EndsWith("txt", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("txt", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "TXT_b";
                        }
                        else if (Name.EndsWith("zdm", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("zdm", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "ZDM";
                        }
                        else if (Name.EndsWith("zip", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("zip", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "ZIP_b";
                        }
                        else if (Name.EndsWith("gml", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("gml", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "GML_b";
                        }
                        else if (Name.EndsWith("xsd", StringComparison.CurrentCultureIgnoreCase) ||
                            Description.EndsWith("xsd", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "XSD_b";
                        }
                        else
                        {
                            // Anything unmatched falls back to the generic file icon name.
                            return "File";
                        }
                    }

                    return m_image; 
                }
                set { SetProperty(ref m_image, value); }
            }


            public bool IsLoading
            {
                get { return m_isLoading; }
                set { SetProperty(ref m_isLoading, value); }
            }

            private string m_sPath = "";
            public string Path
            {
                get { return m_sPath; }
                set { SetProperty(ref m_sPath, value); }
            }

            private bool m_isValid = true;
            public bool IsValid
            {
                get { return m_isValid; }
                set { SetProperty(ref m_isValid, value); }
            }

            /// <summary>
            /// Run by the outer view model's SelectItem command when no multi-selection is in
            /// progress, with the item itself as parameter.
            /// </summary>
            public ICommand SelectCommand
            {
                get;
                set;
            }

            public ICommand LongPressedCommand
            {
                get;
                set;
            }

            #region "Privates"
            private bool m_isLoading;
            private bool m_isContainer;
            private List<DataItem> m_dataItems;
            private int m_level;
            private object m_parent;
            #endregion

            /// <summary>
            /// A plain List, so adding or removing children raises nothing; only assigning a new
            /// list goes through SetProperty.
            /// </summary>
            public List<DataItem> SubItems
            {
                get { return m_dataItems; }
                set
                {
                     SetProperty(ref m_dataItems,value);
                }
            }

        }

        private static ILog log = LogManager.GetLogger(typeof(DataExplorerBaseViewModel));

        /// <summary>
        /// OnSelectionStarted fires each time SelectItems starts a selection. OnSelectionChanged
        /// receives the number of selected items after every change, including 0 on clear.
        /// </summary>
        public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;
        public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;

        /// <summary>
        /// Selects the item transfer item.
        /// </summary>
        /// <value>The select item transfer item.</value>
        public Command SelectItem
        {
            get
            {
                return m_cmdSelectItem;
            }
        }

        /// <summary>
        /// Selects the items.
        /// </summary>
        /// <value>The select transfer items.</value>
        public ICommand SelectItems
        {
            get
            {
                return m_cmdSelectItems;
            }
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        /// <value>The clear selection.</value>
        public ICommand ClearSelection
        {
            get
            {
                return m_cmdClearSelection;
            }
        }

        /// <summary>
        /// Deletes the selection.
        /// </summary>
        /// <value>The delete selection.</value>
        public ICommand DeleteSelection
        {
            get
            {
                return m_cmdDeleteSelection;
            }
        }

		/// <summary>
		/// Shares the selection.
		/// </summary>
		/// <value>The share selection.</value>
		public ICommand ShareSelection
		{
			get
			{
				return m_cmdShareSelection;
			}
		}

		#region "Methods"
		/// <summary>
		/// Manager must be non-null and must derive from BaseViewModel, or the cast below throws
		/// InvalidCastException. ShouldShowToolbarItems is copied once here; a later notification
		/// from the manager re-raises that name, but the getter here still returns this copy.
		/// </summary>
		public DataExplorerBaseViewModel(IDataExplorerManager mngr)
        {
            m_lstSelectedItems = new List<DataItem>();
            Manager = mngr;
            ShouldShowToolbarItems = Manager.ShouldShowToolbarItems;
            m_cmdDone = new Command(() =>
            {
                Manager.DoneToolbarItemSelected();
            });
            m_cmdAddCommand = new Command(() =>
            {
                Manager.AddToolbarItemSelected();
            });
            m_cmdSelectItem = new Command<DataItem>(SelectItemCommand);
            m_cmdSelectItems = new Command<DataItem>(SelectItemsCommand);
            m_cmdClearSelection = new Command(ClearItemsSelection);
            m_cmdDeleteSelection = new Command(() =>
            {
                Manager.RemoveToolbarItemSelected();
            });
			
			m_cmdShareSelection = new Command(() =>
			{
				
			});
			((BaseViewModel)Manager).PropertyChanged += (sender, e) =>
            {
                RaisePropertyChanged(e.PropertyName);
            };
        }
        private Command m_cmdDone;
        public Command DoneCommand
        {
            get { return m_cmdDone; }
            set { m_cmdDone = value; }
        }

        private Command m_cmdAddCommand;
        public Command AddCommand
        {
            get { return m_cmdAddCommand; }
            set { m_cmdAddCommand = value; }
        }

        private Command m_cmdSelectItems;
        private Command m_cmdShareSelection;
        private Command m_cmdClearSelection;
        private Command m_cmdDeleteSelection;
        private IDataExplorerManager m_manager;
        public IDataExplorerManager Manager
        {
            get { return m_manager; }
            set { m_manager = value; }
        }
        #endregion

        Command m_cmdSelectItem;
        #region Properties
        private bool m_bShowToolbar;
        public bool ShouldShowToolbarItems
        {
            get
            {
                return m_bShowToolbar;
            }
            set
            {
                SetProperty(ref m_bShowToolbar, value);
            }
        }

        public bool BackButtonPressed()
        {
            return Manager.BackButtonPressed();
        }

        private bool m_bSelectionStarted;
        /// <summary>
        /// Selected items in the order they were picked; the three selection handlers keep this
        /// list in step with each item's IsSelected.
        /// </summary>
        private List<DataItem> m_lstSelectedItems;
        /// <summary>
        /// Reads false whenever the manager disallows multi-select, even if the backing flag is
        /// still true; the setter only stores the flag.
        /// </summary>
        public bool SelectionStarted
        {
            get
            {
                return Manager.IsMultiselectPossible && m_bSelectionStarted;
            }
            set
            {
                m_bSelectionStarted = value;
                RaisePropertyChanged(() => SelectionStarted);
            }
        }
        #endregion

        /// <summary>
        /// Starts a new multi-selection at item. Locked or active items, and a manager without
        /// multi-select, are ignored. A running selection is discarded first, then item is added,
        /// OnSelectionStarted fires and OnSelectionChanged reports the list count. A null item
        /// throws inside the try and is only logged.
        /// </summary>
        private void SelectItemsCommand(DataItem item)
        {
            try
            {
                if (item.IsLocked || item.IsActive || !Manager.IsMultiselectPossible)
                {
                    return;
                }

                if (SelectionStarted)
                {
                    foreach (var selectedItem in m_lstSelectedItems)
                    {
                        selectedItem.IsSelected = false;
                    }
                    m_lstSelectedItems.Clear();
                }


                SelectionStarted = true;
                item.IsSelected = true;
                m_lstSelectedItems.Add(item);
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
        /// Passes the current list count, for example 0 right after ClearSelection.
        /// </summary>
        private void FireOnSelectionChangedEvent()
        {
            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(m_lstSelectedItems.Count);
            }
        }

        /// <summary>
        /// Leaves selection mode and empties the list, and reports a count of 0 before any item is
        /// touched. IsSelected is then reset on every item in Manager.DataItems, not only on those
        /// that were in the list.
        /// </summary>
        private void ClearItemsSelection()
        {
            try
            {
                SelectionStarted = false;
                m_lstSelectedItems.Clear();

                FireOnSelectionChangedEvent();

                foreach (var item in Manager.DataItems)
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
        /// Tap handler. During a selection it toggles item: deselecting a selected item always
        /// proceeds, but selecting a locked or active item is refused with no event. After a
        /// toggle, OnSelectionChanged reports the new count, and when that count reaches 0
        /// selection mode ends. Example: with two items selected, tapping each in turn reports 1,
        /// then 0, and turns SelectionStarted off. Outside a selection, the item's own
        /// SelectCommand runs if one is set.
        /// </summary>
        private void SelectItemCommand(DataItem item)
        {
            try
            {
                if (SelectionStarted)
                {
                    if (item.IsSelected)
                    {
                        item.IsSelected = false;
                        m_lstSelectedItems.Remove(item);
                    }
                    else
                    {
                        if (item.IsLocked || item.IsActive)
                        {
                            return;
                        }

                        item.IsSelected = true;
                        m_lstSelectedItems.Add(item);
                    }

                    FireOnSelectionChangedEvent();

                    if (m_lstSelectedItems.Count == 0)
                    {
                        // Cleared after the event, so handlers of the 0-count change still see the
                        // flag set.
                        SelectionStarted = false;
                    }
                }
                else
                {
                    item.SelectCommand?.Execute(item);
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }
    }
}
