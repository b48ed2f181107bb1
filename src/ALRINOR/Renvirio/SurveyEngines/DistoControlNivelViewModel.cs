using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Disto;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    ///
    /// </summary>
    /// <seealso cref="MvvmCross.Core.ViewModels.MvxViewModel" />
    /// <seealso cref="ALRINOR.Renvirio.Framework.IWizardPage" />
    internal class DistoControlNivelViewModel : MvxViewModel, IWizardPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistoControlNivelViewModel"/> class.
        /// </summary>
        public DistoControlNivelViewModel()
        {
            Title = Strings.DistoNivelTitle;
        }

        private string _title;
        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get { return _title; } set { _title = value; RaisePropertyChanged(() => Title); } }

        /// <summary>
        /// Activates this page.
        /// </summary>
        public void Activate()
        {
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        /// <param name="eType">Type of the e.</param>
        /// <returns></returns>
        public bool Deactivate(PageNavigationType eType)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance has wizard.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has wizard; otherwise, <c>false</c>.
        /// </returns>
        public bool HasWizard()
        {
            return false;
        }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public object[] Parameters
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets the wizard.
        /// </summary>
        /// <value>
        /// The wizard.
        /// </value>
        public IWizard Wizard
        {
            get { return null; }
        }

        /// <summary>
        ///
        /// </summary>
        public event PageValidationEvents.OnErrorEventHandler OnError;
    }
}
