/*
 * Backs a single-choice list dialog over SelectableListViewItem entries. The caller assigns Items,
 * calls Init to pre-select an index and set the title, and may call HookHandlers. After that,
 * checking any item through its IsActive property selects it exclusively and closes the dialog. OK
 * stores the active item in SelectedItem and raises this class's OnClosed. On exit the handlers
 * are removed, and a DialogMessage carrying the confirmed flag and the selected index is published
 * through the messenger.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// dialog view model when a list of items is presented.
    /// you can then select one of the items
    /// </summary>
    public class SelectionListDialogViewModel : DialogViewModelBase, ISelectionDialogViewModel, IDialogEvents
    {
        private string m_strMsg;
        private string m_strTitle;
        private List<SelectableListViewItem> m_lstItems;
        /// <summary>
        /// Set by OnOk and OnCustom and reported in the DialogMessage that OnExit publishes. It
        /// stays false if the dialog closes by any other path.
        /// </summary>
        private bool m_Confirmed = false;
        private IMvxMessenger m_Messenger;
        private static readonly ILog log = LogManager.GetLogger(typeof(SelectableListViewItem));

        public SelectionListDialogViewModel()
        {
            m_Messenger = Mvx.Resolve<IMvxMessenger>();
        }

        /// <summary>
        /// The title is set before the index check, so it survives a null Items. An index of -1, as
        /// sent when no current value matches, just leaves every item unchecked.
        /// </summary>
        public void Init(int selectedIndex, string title)
        {
            try
            {
                base.Title = title;
                if (selectedIndex >= 0 && selectedIndex < Items.Count)
                    Items[selectedIndex].IsActive = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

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
            // SingleOrDefault throws if more than one item is active, so this relies on the
            // exclusive selection kept by OnCustom. No active item yields index -1.
            SelectableListViewItem selected = Items.SingleOrDefault(i => i.IsActive);
            int selectedIndex = selected == null ? -1 : Items.IndexOf(selected);

            // since the items collection is bound to after this page has been deactivated (e.g. into 'setup' or 'main')
            // there will be a 'world of pain' re: binding removal, addition, processing etc.
            // 
            // we're using MvvmCross messaging to let the originating page may take care of all that silly business
            // especially once we've disposed of this page.

            foreach (SelectableListViewItem item in Items)
            {
                item.PropertyChanged -= ActiveChanged;
            }

            m_Messenger.Publish<DialogMessage>(new DialogMessage(this, m_Confirmed, selectedIndex));
         }

        public override void OnOk()
        {
            m_Confirmed = true;
            base.OnOk();

            // A SelectedItem set earlier is kept when no item is active; otherwise the active item
            // replaces it.
            if (SelectedItem == null || Items.SingleOrDefault(i => i.IsActive) != null)
            {
                SelectedItem = Items.SingleOrDefault(i => i.IsActive);
            }

            OnClosed?.Invoke(DialogViewResult.OK);
        }

        /// <summary>
        /// Example: with items A, B and C and o being B, B becomes active while A and C become
        /// inactive. An argument that is not a SelectableListViewItem compares against null, so
        /// every item ends up inactive. Close is then called with 'DialogAutoClose_Ok'.
        /// </summary>
        protected override void OnCustom(object o)
        {
            m_Confirmed = true;
            // simulate checkbox behaviour by selecting the clicked item and deselecting all others
            foreach (SelectableListViewItem item in Items)
            {
                item.IsActive = (item == (o as SelectableListViewItem));
            }
           Close("DialogAutoClose_Ok");
        }
        #endregion

        /// <summary>
        /// Guards ActiveChanged against re-entry while OnCustom is resetting the other items.
        /// </summary>
        private bool m_IsActiveChanging = false;

        /// <summary>
        /// Removing the handler before adding it keeps each item at one subscription, even when
        /// this method is called repeatedly.
        /// </summary>
        public void HookHandlers()
        {
            foreach (SelectableListViewItem item in Items)
            {
                item.PropertyChanged -= ActiveChanged;
                item.PropertyChanged += ActiveChanged;
            }
        }

        /// <summary>
        /// Only a switch to active acts; turning an item off is ignored. OnCustom then sets
        /// IsActive on every item, which raises this handler again for each one, and the flag makes
        /// those calls return at once.
        /// </summary>
        void ActiveChanged(object sender, PropertyChangedEventArgs e)
        {
            SelectableListViewItem item = sender as SelectableListViewItem;
            if (null == item || e.PropertyName != "IsActive" || m_IsActiveChanging)
                return;

            if (item.IsActive)
            {
                m_IsActiveChanging = true;
                OnCustom(item);
                m_IsActiveChanging = false;
            }
        }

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
        /// Clears the first active item and activates the first item whose Name matches. An
        /// unmatched name throws, and the exception is logged.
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

        public SelectableListViewItem SelectedItem { get; set; }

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
