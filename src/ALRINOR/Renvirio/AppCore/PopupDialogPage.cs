/*
 * Base popup for dialogs whose binding context is an IDialog view model. The Ok, Cancel and custom
 * paths each run the matching view-model command and then remove the popup, and OnDisappearing
 * then calls OnExit. The view model can also close the dialog itself by raising specially named
 * property changes, which this page listens for once it appears.
 */
using System;
using Rg.Plugins.Popup.Pages;
using System.ComponentModel;
using Rg.Plugins.Popup.Services;
using System.Windows.Input;
using Xamarin.Forms;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    public class PopupDialogPage : PopupPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription is made each time the page appears, and this handler is what lets
            // the view model close the popup.
            if (BindingContext is INotifyPropertyChanged context)
            {
                context.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (BindingContext is INotifyPropertyChanged context)
            {
                context.PropertyChanged -= ViewModel_PropertyChanged;
            }
            if (BindingContext is IDialog viewModel)
            {
                viewModel.OnExit();
            }
        }

        private async void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any name containing the prefix closes the popup. For example, "DialogAutoClose_Ok"
            // runs OkCommand and then removes the page, while any other suffix removes it without
            // running a command.
            if (e.PropertyName.Contains("DialogAutoClose_"))
            {
                if (e.PropertyName == "DialogAutoClose_Ok")
                {
                    (BindingContext as IDialog)?.OkCommand?.Execute(null);
                }
                else if (e.PropertyName == "DialogAutoClose_Cancel")
                {
                    (BindingContext as IDialog)?.CancelCommand?.Execute(null);
                }
                await PopupNavigation.Instance.RemovePageAsync(this, true);
            }
        }

        /// <summary>
        /// These are XAML button handlers, and the command runs before removal starts, so the view
        /// model gets the choice while the page is still open.
        /// </summary>
        protected async void OkClicked(object sender, EventArgs e)
        {
            (BindingContext as IDialog)?.OkCommand?.Execute(null);
            await PopupNavigation.Instance.RemovePageAsync(this, true);
        }

        protected async void CancelClicked(object sender, EventArgs e)
        {
            (BindingContext as IDialog)?.CancelCommand?.Execute(null);
            await PopupNavigation.Instance.RemovePageAsync(this, true);
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning true lets a background tap close the popup, and a context that is not an
            // IDialog always allows it.
            return (!(BindingContext is IDialog) || (BindingContext as IDialog).CloseOnBackgroundClick);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled so the popup closes; returning true
            // swallows it.
            if (BindingContext is IDialog && (BindingContext as IDialog).CloseOnBackClick)
            {
                return false;
            }
            else
                return true;
        }

        private ICommand customCommand;
        public ICommand CustomCommand
        {
            get
            {
                // The command is created lazily once, and a subclass can replace it through the
                // setter.
                return customCommand ?? (customCommand = new Command(async (o) =>
                {
                    (BindingContext as IDialog)?.CustomCommand?.Execute(o);
                    await PopupNavigation.RemovePageAsync(this, true);
                }));
            }
            set { customCommand = value; }
        }
    }
}
