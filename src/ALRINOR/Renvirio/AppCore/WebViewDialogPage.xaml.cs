/*
 * Popup showing web content that relies entirely on the shared dialog base.
 */
using Xamarin.Forms;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    public partial class WebViewDialogPage : PopupDialogPage
    {
        public WebViewDialogPage()
        {
            InitializeComponent();
        }
    }
}
