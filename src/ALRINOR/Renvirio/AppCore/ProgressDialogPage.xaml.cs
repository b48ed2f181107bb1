/*
 * Progress popup whose behaviour comes entirely from the shared dialog base.
 */
using Xamarin.Forms;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    public partial class ProgressDialogPage : PopupDialogPage
    {
        public ProgressDialogPage()
        {
            InitializeComponent();
        }
    }
}
