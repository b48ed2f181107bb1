/*
 * Shows a dialog view model, either from an untyped object or from a view model paired with a
 * dialog view model.
 */
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Framework
{
    public interface IMvxExtensions
    {
        void ShowDialogViewModel(object objInstance);

        void ShowDialogViewModel(IMvxViewModel viewModel, MvxViewModel dialogViewModel);
    }
}
