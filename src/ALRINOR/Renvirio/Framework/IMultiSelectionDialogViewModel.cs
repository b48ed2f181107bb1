using System.Collections.Generic;
using System.Windows.Input;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// The interface for the single or multi-selection dialog
    /// </summary>
    public interface IMultiSelectionDialogViewModel : IDialogViewModel 
    {
        List<SelectableListViewItem> Items { get; set; }

        ICommand SelectItem { get; }

        List<SelectableListViewItem> SelectedItems { get; set; }
    }
}
