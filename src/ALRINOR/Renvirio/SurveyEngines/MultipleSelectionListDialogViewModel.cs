using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Whether a selection list lets the user pick one item or several.
    /// </summary>
    internal enum SelectionMode
    {
        Single,
        Multiple
    }

    /// <summary>
    /// The selection list dialog of the native views: the list dialog's items and title, shown as a
    /// single or a multiple selection list.
    /// </summary>
    internal class MultipleSelectionListDialogViewModel : MultiSelectionListDialogViewModel
    {
        public SelectionMode Mode { get; set; } = SelectionMode.Multiple;
    }
}
