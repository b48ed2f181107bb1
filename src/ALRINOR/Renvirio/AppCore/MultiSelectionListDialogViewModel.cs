/*
 * Backs a dialog that lists SelectableListViewItem entries and reports the set of checked ones. A
 * caller assigns Items, then calls Init to pre-check entries by index and set the title. OnCustom
 * toggles one item. OnOk gathers every active item into SelectedItems, closes the dialog and
 * raises this class's OnClosed with OK. SelectItem instead moves the check onto the tapped item
 * and confirms through Apply.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// dialog view model when a list of items is presented.
    /// you can then select several of the items
    /// </summary>
    public class MultiSelectionListDialogViewModel : DialogViewModelBase, IMultiSelectionDialogViewModel
    {
        private string m_strMsg;
        private string m_strTitle;
        private List<SelectableListViewItem> m_lstItems;
        private bool m_Confirmed = false;
        private IMvxMessenger m_Messenger;
        private static readonly ILog log = LogManager.GetLogger(typeof(SelectableListViewItem));

        public MultiSelectionListDialogViewModel()
        {
            m_Messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
        }

        /// <summary>
        /// Items must be assigned first. Indexes outside 0..Count-1 are skipped, so {0, 5} with
        /// three items checks only the first. A null Items throws before the title is set, which
        /// leaves only a log entry.
        /// </summary>
        public void Init(List<int> selectedIndexes, string title)
        {
            try
            {
                foreach (int index in selectedIndexes)
                {
                    if (index >= 0 && index < Items.Count)
                        Items[index].IsActive = true;
                }
                base.Title = title;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base event; OnOk raises this one, not the base class
        /// event.
        /// </summary>
        public new event DialogEvents.OnClosedEventHandler OnClosed;
        public new event PageValidationEvents.OnErrorEventHandler OnError;

        public string Message
        {
            get { return m_strMsg; }
            set
            {
                m_strMsg = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public List<SelectableListViewItem> Items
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

        #region IDialogViewModel Members

        public override void OnExit()
        {
        }

        public override void OnOk()
        {
            // Captured before Close, so the selection is ready when OnClosed handlers run.
            SelectedItems = Items.Where(x => x.IsActive).ToList();
            Close("DialogAutoClose_NoCommand");
            OnClosed?.Invoke(DialogViewResult.OK);
        }

        protected override void OnCustom(object o)
        {
            (o as SelectableListViewItem).IsActive = !(o as SelectableListViewItem).IsActive;
        }
        #endregion
        
        /// <summary>
        /// Builds a new command on every read. Executing it runs ActivateItem and then the OK
        /// command exposed by Apply.
        /// </summary>
        public ICommand SelectItem
        {
            get
            {
                return new MvxCommand<SelectableListViewItem>(
                delegate (SelectableListViewItem item)
                {
                    ActivateItem(item);
                    Apply.Execute(null);
                });
            }
        }

        /// <summary>
        /// Unchecks only the first active item, then checks the first item whose Name equals the
        /// tapped one's. If no name matches or Items is null, the exception is logged and the
        /// checks stay as they are at that point.
        /// </summary>
        private void ActivateItem(SelectableListViewItem itemSelected)
        {
            try
            {
                if (Items.Where(x => x.IsActive).Count() > 0)
                    Items.Where(x => x.IsActive).FirstOrDefault().IsActive = false;

                RaisePropertyChanged(() => Items);
                Items.Where(x => x.Name.Equals(itemSelected.Name)).FirstOrDefault().IsActive = true;
                RaisePropertyChanged(() => Items);

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public List<SelectableListViewItem> SelectedItems { get; set; }

        /// <summary>
        /// Exposes the base class OkCommand; SelectItem runs it after moving the check.
        /// </summary>
        public ICommand Apply
        {
            get
            {
                return OkCommand;
            }
        }

        public ICommand Cancel
        {
            get
            {
                return new MvxCommand(
                
                delegate
                {
					
                });
            }
        }
        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }
    }
}
