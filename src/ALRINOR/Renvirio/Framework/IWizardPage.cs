/*
 * Wizard page view model with its own title, parameters and activation hooks.
 */
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Framework
{
    public interface IWizardPage : IMvxViewModel
    {
        string Title { get; set; }
        IWizard Wizard { get; }

        object[] Parameters { get; set; }

        void Activate();
        bool HasWizard();
        /// <summary>
        /// Next, Forward and Last share one enum value, so a page cannot tell them apart.
        /// </summary>
        bool Deactivate(PageNavigationType eType);
    }
}
