using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    ///   A list row with a title line and a description line; tapping it raises ItemClick.
    /// </summary>
    public class TwoLineListViewItem : BaseViewModel
    {
        public delegate void ItemClickHandler(TwoLineListViewItem context);

        public event ItemClickHandler ItemClick;

        private string m_strTitle;
        private string m_strDesc;
        private bool m_bIsSelected;

        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; RaisePropertyChanged(() => Title); }
        }

        public string Description
        {
            get { return m_strDesc; }
            set { m_strDesc = value; RaisePropertyChanged(() => Description); }
        }

        public bool IsSelected
        {
            get { return m_bIsSelected; }
            set { m_bIsSelected = value; RaisePropertyChanged(() => IsSelected); }
        }

        public ICommand ItemClickCommand
        {
            get { return new MvxCommand(OnItemClick); }
        }

        /// <summary>The command the row template (CommonResources "TwoLineListItem") binds its tap to.</summary>
        public ICommand ClickCommand => ItemClickCommand;

        public void OnItemClick()
        {
            ItemClick?.Invoke(this);
        }
    }
}
