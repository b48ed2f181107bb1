/*
 * Feeds the data explorer a title, a level, a loading flag and an item list. It turns off the
 * toolbar, the Done item and multi-select, offers no back command, and its toolbar handlers do
 * nothing. Picking an item stores it and runs that item's SelectCommand with the item itself.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ALRINOR.Renvirio.Framework;
using System.Windows.Input;
using Xamarin.Forms;
using ALRINOR.Renvirio.SurveyDevices;
using log4net;
using ALRINOR.Renvirio.AppCore;
using log4net.Core;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class CoordinateSystemSourceSelectionDataListManager : BaseViewModel, IDataExplorerManager
    {
        string m_strTitle = Strings.SelectCoordinateSystem;

        public string Title
        {
            get { return m_strTitle; }
            set { this.SetProperty(ref this.m_strTitle, value); }
        }

        /// <summary>
        /// Always null; assigned values are discarded.
        /// </summary>
        public ICommand GoBack
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        int i_level;

        public int Level
        {
            get { return i_level; }
            set { SetProperty(ref i_level, value); }
        }

        bool m_bIsLoading;

        static ILog log = LogManager.GetLogger(typeof(CoordinateSystemSourceSelectionDataListManager));

        public bool IsLoading
        {
            get { return m_bIsLoading; }
            set { SetProperty(ref m_bIsLoading, value); }
        }

        IList<DataExplorerBaseViewModel.DataItem> m_items;
        public IList<DataExplorerBaseViewModel.DataItem> DataItems
        {
            get { return m_items; }
            set { SetProperty(ref m_items, value); }
        }

        /// <summary>
        /// Fixed at false; the setter ignores its value, as do the two flags below.
        /// </summary>
        public bool ShouldShowToolbarItems
        {
            get
            {
                return false;
            }
            set
            {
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
            }
        }

        public void AddToolbarItemSelected()
        {
        }

        public void DoneToolbarItemSelected()
        {
        }

        public void RemoveToolbarItemSelected()
        {
        }

        DataExplorerBaseViewModel.DataItem _selectedItem;

        public DataExplorerBaseViewModel.DataItem SelectedItem
        {
            get { return _selectedItem; }
            // Stores the item and then runs its SelectCommand, if it has one, with the item as
            // argument. Clearing the selection to null runs nothing.
            set
            {
                SetProperty(ref _selectedItem, value);
                if (_selectedItem != null)
                    _selectedItem.SelectCommand?.Execute(_selectedItem);
            }
        }

        /// <summary>
        /// Always returns true; nothing else happens here.
        /// </summary>
        public bool BackButtonPressed()
        {
            return true;
        }
    }
}
