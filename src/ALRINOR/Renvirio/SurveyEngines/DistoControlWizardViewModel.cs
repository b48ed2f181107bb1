using MvvmCross.Platform.Droid.Views;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Disto;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    ///
    /// </summary>
    /// <seealso cref="NativeWizardViewModel" />
    internal class DistoControlWizardViewModel : NativeWizardViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistoControlWizardViewModel"/> class.
        /// </summary>
        public DistoControlWizardViewModel() : base()
        {
            Wizard = new DistoControlSetupWizard();
            Wizard.Parameters = new object[] { this, null };
        }
    }
}
