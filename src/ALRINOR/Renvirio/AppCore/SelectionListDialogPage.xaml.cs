/*
 * Single-choice list popup that, each time it appears, asks a SelectionListDialogViewModel context
 * to hook its handlers after the base subscribes.
 */
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;

namespace ALRINOR.Renvirio.AppCore
{
    public partial class SelectionListDialogPage : PopupDialogPage
    {
        public SelectionListDialogPage()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            (BindingContext as SelectionListDialogViewModel)?.HookHandlers();
        }
    }
}
