/*
 * Holds a validation message and its visibility for binding. Both setters raise change
 * notifications, and the message starts hidden until Visibility is set.
 */
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Framework
{
    public class ValidationMessageViewModel : MvxViewModel
    {
        private string m_message;
        private RenvirioVisibility m_visibility;

        public ValidationMessageViewModel()
        {
            m_visibility = RenvirioVisibility.Hidden;
        }

        public string Message
        {
            get { return m_message; }
            set
            {
                m_message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public RenvirioVisibility Visibility
        {
            get { return m_visibility; }
            set
            {
                m_visibility = value;
                RaisePropertyChanged(() => Visibility);
            }
        }
    }
}
