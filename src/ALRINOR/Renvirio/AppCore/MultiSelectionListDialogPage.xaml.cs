/*
 * Popup for picking several list entries, built on the shared dialog base with its own custom
 * command.
 */
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    public partial class MultiSelectionListDialogPage : PopupDialogPage
    {
        public MultiSelectionListDialogPage()
        {
            // This replaces the base command, which removes the popup after running, so a
            // selection here leaves the dialog open.
            CustomCommand = new Command(
                   async (o) =>
                   {
                       (BindingContext as IDialog)?.CustomCommand?.Execute(o);
                   });

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
