/*
 * Popup in which the user types a licence key (LicenseKeyEditViewModel); the dialog base runs Ok and Cancel.
 */
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class LicenseKeyEditPage : PopupDialogPage
    {
        public LicenseKeyEditPage()
        {
            InitializeComponent();
        }
    }
}
