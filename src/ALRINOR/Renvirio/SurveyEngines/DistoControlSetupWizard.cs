using System.Collections.Generic;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Disto;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using WizardNavigationType = ALRINOR.Renvirio.Framework.PageNavigationType;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    ///
    /// </summary>
    /// <seealso cref="ALRINOR.Renvirio.Framework.IWizard" />
    internal class DistoControlSetupWizard : IWizard
    {
        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public object[] Parameters { get; set; }

        public string Title { get; set; }

        public List<IWizardPage> Pages { get; } = new List<IWizardPage>();

        public int Count { get { return Pages.Count; } }

        /// <summary>
        /// Navigates this wizard.
        /// </summary>
        /// <param name="eType">Type of the e.</param>
        /// <returns></returns>
        public bool Navigate(WizardNavigationType eType)
        {
            return Navigate(eType, -1);
        }

        /// <summary>
        /// Navigates this wizard.
        /// </summary>
        /// <param name="eNavigationType">Type of the e navigation.</param>
        /// <param name="iPageIndex">Index of the i page.</param>
        /// <returns></returns>
        public bool Navigate(WizardNavigationType eNavigationType, int iPageIndex)
        {
            DistoControlWizardViewModel wizardViewModel = Parameters[0] as DistoControlWizardViewModel;

            if (eNavigationType == WizardNavigationType.Next)
            {
                switch (wizardViewModel.CurrentPageIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        wizardViewModel.CurrentPageIndex += 1;
                        break;
                    case 4:
                        wizardViewModel.RequestClose?.Invoke();
                        break;
                }
            }
            else if (eNavigationType == WizardNavigationType.Previous)
            {
                switch (wizardViewModel.CurrentPageIndex)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        wizardViewModel.CurrentPageIndex -= 1;
                        break;
                }
            }
            else if (eNavigationType == WizardNavigationType.Goto)
            {
                wizardViewModel.CurrentPageIndex = iPageIndex;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance has error.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has error; otherwise, <c>false</c>.
        /// </returns>
        public bool HasError()
        {
            return false;
        }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public Framework.IErrorCollection Errors
        {
            get
            {
                return null;
            }
        }
    }
}
