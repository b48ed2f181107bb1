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
    internal class DistoControlOrientationViewModel : MvxViewModel, IWizardPage
    {
        /// <summary>
        ///
        /// </summary>
        private bool m_HideAssistant;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistoControlOrientationViewModel"/> class.
        /// </summary>
        public DistoControlOrientationViewModel()
        {
            Title = Strings.DistoOrientationTitle;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hide assistant].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [hide assistant]; otherwise, <c>false</c>.
        /// </value>
        public bool HideAssistant
        {
            get
            {
                return m_HideAssistant;
            }
            set
            {
                m_HideAssistant = value;
                RaisePropertyChanged(() => HideAssistant);
            }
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
            if (eType == PageNavigationType.Forward)
            {
                ALRINOR.Renvirio.GNSS.GNSSMeasurementEngine.Settings.Save();
                return true;
            }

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
