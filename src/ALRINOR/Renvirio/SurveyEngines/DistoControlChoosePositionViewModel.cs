using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Disto;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    ///
    /// </summary>
    /// <seealso cref="MvvmCross.Core.ViewModels.MvxViewModel" />
    /// <seealso cref="ALRINOR.Renvirio.Framework.IWizardPage" />
    internal class DistoControlChoosePositionViewModel : MvxViewModel, IWizardPage
    {
        /// <summary>
        ///
        /// </summary>
        private ObservableCollection<DistoPositionViewModel> m_deviceSetups;

        /// <summary>
        ///
        /// </summary>
        private DistoPositionViewModel m_selectedDeviceSetup;

        /// <summary>
        ///
        /// </summary>
        private string m_infoText;

        /// <summary>
        ///
        /// </summary>
        private int m_infoImageId;

        /// <summary>
        ///
        /// </summary>
        private Android.Graphics.Bitmap m_infoImage;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistoControlChoosePositionViewModel"/> class.
        /// </summary>
        public DistoControlChoosePositionViewModel()
        {
            Title = Strings.DistoChoosePositionTitle;

            DeviceSetups = new ObservableCollection<DistoPositionViewModel>()
            {
                new DistoPositionViewModel(DistoSetupConfig.DistoOnLeftSide, Strings.DistoChoosePositionLeftDescription, Strings.DistoChoosePositionInfoText, Resource.Drawable.disto_s910_and_renvirio20_in_holder),
                new DistoPositionViewModel(DistoSetupConfig.DistoOnRightSide, Strings.DistoChoosePositionRightDescription, Strings.DistoChoosePositionInfoText, Resource.Drawable.disto_s910_and_renvirio20_in_holder)
            };
        }

        /// <summary>
        /// Gets or sets the device setups.
        /// </summary>
        /// <value>
        /// The device setups.
        /// </value>
        public ObservableCollection<DistoPositionViewModel> DeviceSetups
        {
            get
            {
                return m_deviceSetups;
            }
            set
            {
                m_deviceSetups = value;
                RaisePropertyChanged(() => DeviceSetups);
            }
        }

        /// <summary>
        /// Gets or sets the selected device setup.
        /// </summary>
        /// <value>
        /// The selected device setup.
        /// </value>
        public DistoPositionViewModel SelectedDeviceSetup
        {
            get
            {
                return m_selectedDeviceSetup;
            }
            set
            {
                m_selectedDeviceSetup = value;
                RaisePropertyChanged(() => SelectedDeviceSetup);
                SelectedDeviceSetup.RaiseAllPropertiesChanged();
            }
        }

        private string _title;
        /// <summary>
        ///
        /// </summary>
        public string Title { get { return _title; } set { _title = value; RaisePropertyChanged(() => Title); } }

        /// <summary>
        /// Activates this page.
        /// </summary>
        public void Activate()
        {
            if (DistoMeasurementEngine.Settings.General == null)
            {
                SelectedDeviceSetup = DeviceSetups.First();
            }
            else
            {
                SelectedDeviceSetup = DeviceSetups.First(item => item.Configuration == DistoMeasurementEngine.Settings.General.SetupConfiguration);
            }
        }

        /// <summary>
        /// Deactivates this page.
        /// </summary>
        /// <param name="eType">Type of the e.</param>
        /// <returns></returns>
        public bool Deactivate(PageNavigationType eType)
        {
            if (eType == PageNavigationType.Forward)
            {
                if (m_selectedDeviceSetup == null)
                {
                    return false;
                }
                else
                {
                    Disto.DistoSettings ds = DistoMeasurementEngine.Settings;
                    ds.General.SetupConfiguration = SelectedDeviceSetup.Configuration;
                    ds.Save();
                }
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
