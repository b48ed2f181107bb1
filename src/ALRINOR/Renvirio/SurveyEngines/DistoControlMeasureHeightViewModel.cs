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
    internal class DistoControlMeasureHeightViewModel : MvxViewModel, IWizardPage
    {
        /// <summary>
        ///
        /// </summary>
        private double m_height;

        /// <summary>
        ///
        /// </summary>
        private string m_unit;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistoControlMeasureHeightViewModel"/> class.
        /// </summary>
        public DistoControlMeasureHeightViewModel()
        {
            Title = Strings.DistoMeasureHeightTitle;
            Unit = (RenvirioApp.GetInstance().SystemSettings.Get(UnitSettings.Name) as UnitSettings).UnitOfLength.Abbreviation;
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public double Height
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
                RaisePropertyChanged(() => Height);
            }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit
        {
            get
            {
                return m_unit;
            }
            set
            {
                m_unit = value;
                RaisePropertyChanged(() => Unit);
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
            if (DistoMeasurementEngine.Settings.General == null)
            {
                Height = 0;
            }
            else
            {
                Height = DistoMeasurementEngine.Settings.General.InstrumentHeight;
            }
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
                Disto.DistoSettings ds = DistoMeasurementEngine.Settings;
                ds.General.InstrumentHeight = Height;
                ds.Save();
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
