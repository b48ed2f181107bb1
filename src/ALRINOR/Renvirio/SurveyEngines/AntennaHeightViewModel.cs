/*
 * Edits the survey antenna height in a dialog, showing it in the user's configured length unit
 * while the survey settings keep it in meters. The constructor reads the stored meter value and
 * converts it to the current unit, and the view then edits Height directly or through
 * StringHeight. The Apply command converts the edited value back to meters, saves the settings,
 * raises OnClosed with Ok and closes. Cancel raises OnClosed with Cancel and closes without
 * writing anything.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using MvvmCross.Core.ViewModels;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using log4net;
using System.Globalization;


namespace ALRINOR.Renvirio.SurveyEngines
{
    internal class AntennaHeightViewModel : BaseViewModel, IDialogViewModel, IDialogEvents, IAcceptCancelButtonViewModel
    {
        //--------------------attributes---------------
        private const string c_strNumFormat = "F3";
        private static ILog log = LogManager.GetLogger(typeof(AntennaHeightViewModel));
        private double m_dAntennaHt;
        private MvxCommand m_cmdOkBtnClicked;
        private IScalarReference m_scalarRefMeter;
        private MvxCommand m_cmdCancelBtnClicked;
        private IScalarReference m_scalarRefCurrentUnit;

        private IApplication RenvirioApp = DependencyService.Get<IApplication>();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AntennaHeightViewModel()
        {
            try
            {
                //get the current unit type
                ISystemSettings systemSetting = RenvirioApp.SystemSettings;
                // The unit is read once here, so a unit change made while the dialog is open is
                // not reflected in Unit or in the conversion on Apply.
                m_scalarRefCurrentUnit = ((IUnitSettings)systemSetting.Get("ALRINOR.Renvirio.Framework.UnitSettings")).UnitOfLength;
                //create the refrence to meter
                IScalarReferenceFactory scalarRefFactory = new ScalarReferenceFactoryClass();
                m_scalarRefMeter = scalarRefFactory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);

                //get the antenna height
                double dAntHN = ((ISurveySettings)(systemSetting.Get("ALRINOR.Renvirio.Framework.SurveySettings"))).AntennaHeight;
                //get the antenna height in user's current unit type
                m_dAntennaHt = m_scalarRefMeter.Convert(dAntHN, m_scalarRefCurrentUnit);
            }
            catch(Exception e)
            {
                log.Error(e);
            }
        }
        //-------------------Methods------------------------

        #region IDialogViewModel Members

        public string Unit
        {
            get
            {
                return m_scalarRefCurrentUnit.Abbreviation;
            }
        }
            public double Height
        {
            get { return m_dAntennaHt; }
            set
            {
                m_dAntennaHt = value;
                RaisePropertyChanged(() => Height);
            }
        }

        public string StringHeight
        {
            // The getter formats with the current culture, while the setter parses with the
            // invariant culture after mapping commas to dots.
            get { return Height.ToString(); }
            set {
                double number;
                // Mapping ',' to '.' lets "1,5" parse as 1.5. Text such as "1,234.5" becomes
                // "1.234.5" and fails to parse, and that input, like any other unparsable text,
                // leaves Height unchanged.
                value = value.Replace(",", ".");
                if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                {
                    Height= number;
                }
            }
        }

        private void OnOkButtonClicked()
        {
            try
            {
                // A NaN height returns before Close, so nothing is saved, OnClosed is not raised
                // and the dialog stays open.
                if (double.IsNaN(m_dAntennaHt))
                {
                    return;
                }
                //convert the user set antenna height to meter
                double ndAntHn = m_scalarRefCurrentUnit.Convert( m_dAntennaHt,m_scalarRefMeter);
                //save the antenna height to the system setting
                ISystemSettings systemSettings = RenvirioApp.SystemSettings;
                ((ISurveySettings)(systemSettings.Get("ALRINOR.Renvirio.Framework.SurveySettings"))).AntennaHeight = ndAntHn;
                // Saving happens before OnClosed, so handlers see the new height. If anything here
                // throws, it is logged, OnClosed may not fire, and Close below still runs.
                systemSettings.Save();

                if (OnClosed != null)
                {
                    OnClosed(DialogViewResult.Ok);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            Close(this);
        }

        private void OnCancelButtonClicked()
        {
            try
            {
                // Nothing is written to the settings, so edits made to Height are discarded.
                if (OnClosed != null)
                {
                    OnClosed(DialogViewResult.Cancel);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            Close(this);
        }

        private string m_strTitle = Strings.AntennaHt;
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string m_strMsg = Strings.SetAntennaHt;
        public string Message
        {
            get { return m_strMsg; }
            set
            {
                m_strMsg = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public ICommand Apply
        {
            get
            {
                // The command is created on first read and cached, so every read of Apply returns
                // the same instance.
                m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnOkButtonClicked);
                return m_cmdOkBtnClicked;
            }
        }

        public ICommand Cancel
        {
            get
            {
                m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked);
                return m_cmdCancelBtnClicked;
            }
        }

        public event DialogEvents.OnClosedEventHandler OnClosed;

        private string m_strAcceptButtonText = Strings.Ok;
        public string AcceptButtonText
        {
            get { return m_strAcceptButtonText; }
            set
            {
                m_strAcceptButtonText = value;
                RaisePropertyChanged(() => AcceptButtonText);
            }
        }

        private string m_strCancelButtonText = Strings.Cancel;
        public string CancelButtonText
        {
            get { return m_strCancelButtonText; }
            set
            {
                m_strCancelButtonText = value;
                RaisePropertyChanged(() => CancelButtonText);
            }
        }

        #endregion
    }
}
