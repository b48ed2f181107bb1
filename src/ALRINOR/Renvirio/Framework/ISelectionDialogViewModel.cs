using System.Collections.Generic;
using System.Windows.Input;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// The interface for the single or multi-selection dialog
    /// </summary>
    public interface ISelectionDialogViewModel : IDialogViewModel 
    {

        List<SelectableListViewItem> Items { get; set; }

        SelectableListViewItem SelectedItem { get; set; }

        ICommand SelectItem { get; }
    }
}
