using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// Backs EnterCoordinatesDialog: whether the coordinates may be typed in, and the event that
    /// closes the dialog.
    /// </summary>
    public class EnterCoordinatesViewModel : MvxViewModel, IDialogEvents
    {
        public bool IsEditable { get; set; }

        public event DialogEvents.OnClosedEventHandler OnClosed;
    }
}
