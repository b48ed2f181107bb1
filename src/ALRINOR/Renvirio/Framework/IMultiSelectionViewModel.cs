/*
 * Four get-only commands acting on a multi-selection: select items, clear, delete and share the
 * selection.
 */
using System.Windows.Input;

namespace ALRINOR.Renvirio.Framework
{
    public interface IMultiSelectionViewModel
    {
        ICommand SelectItems
        {
            get;
        }

        ICommand ClearSelection
        {
            get;
        }

        ICommand DeleteSelection
        {
            get;
        }

        ICommand ShareSelection
        {
            get;
        }
    }
}
