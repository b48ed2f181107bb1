/*
 * Dialog contract built on IMvxViewModel, with OK, Cancel and custom commands, close-on-click
 * flags, and Close taking a hint that defaults to DialogAutoClose.NoCommand.
 */
using MvvmCross.Core.ViewModels;
using System.Windows.Input;


namespace ALRINOR.Renvirio.Framework
{
    public interface IDialog : IMvxViewModel
    {
        bool CloseOnBackgroundClick { get; set; }
        bool CloseOnBackClick { get; set; }
        ICommand OkCommand { get; }
        ICommand CancelCommand { get; }
        ICommand CustomCommand { get; }
        void OnExit();
        void Close(string hint = DialogAutoClose.NoCommand);
    }
}
