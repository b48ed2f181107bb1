/*
 * Two dialog contracts: IAcceptCancelButtonViewModel holds the two button captions, and
 * IDialogViewModel holds a title, a message and get-only Apply and Cancel commands for the two
 * buttons.
 */
using System.Windows.Input;


namespace ALRINOR.Renvirio.Framework
{
    public interface IAcceptCancelButtonViewModel
    {
        string AcceptButtonText
        {
            get;
            set;
        }

        string CancelButtonText
        {
            get;
            set;
        }
    }

    public interface IDialogViewModel
    {
        string Title
        {
            get;
            set;
        }

        string Message
        {
            get;
            set;
        }

        ICommand Apply
        {
            get;
        }

        ICommand Cancel
        {
            get;
        }
    }
}
