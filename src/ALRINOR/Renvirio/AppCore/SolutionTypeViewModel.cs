/*
 * Carries a solution type's text, icon and selection state for binding; only selection changes
 * notify views.
 */
using MvvmCross.Core.ViewModels;
namespace ALRINOR.Renvirio.AppCore
{
    public class SolutionTypeViewModel :  MvxNotifyPropertyChanged
    {
        public string Text { get; set; }

        public string Icon { get; set; }
        private bool m_isSelected;

        public bool IsSelected
        {
            get { return m_isSelected; }
            // Raises the notification on every assignment, even when the value is unchanged.
            set { m_isSelected = value; RaisePropertyChanged(() => IsSelected); }
        }
    }
}
