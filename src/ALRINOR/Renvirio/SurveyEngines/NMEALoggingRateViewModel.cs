/*
 * Dialog model for choosing the interval between NMEA outputs, in seconds. The constructor fills
 * the list: 1 s always comes first, then faster rates only for GGA, GST, PZGSV, RMC, VTG and GSA
 * messages and only up to what the device supports, then 2, 5 and 10 s. LoggingRate and
 * SelectedRate keep the list selection and the numeric rate in step. Apply and Cancel raise
 * OnClosed with Accept or Cancel, and the caller reads LoggingRate after Accept.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using ALRINOR.Renvirio.Framework;
using log4net;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class NMEALoggingRateViewModel : BaseViewModel, IDialogViewModel, IAcceptCancelButtonViewModel
    {
        #region Fields

        static ILog log = LogManager.GetLogger(typeof(NMEALoggingRateViewModel));

        private string m_strAcceptButtonText = Strings.Ok;
        private string m_strCancelButtonText = Strings.Cancel;
        private string m_strTitle = Strings.NMEALoggingRateSettingTitle;
        private ListItem m_itemLoggingRate;
        private ObservableCollection<ListItem> m_lstLoggingRates;
        /// <summary>
        /// Seconds between outputs, so 0.2 means five messages per second.
        /// </summary>
        private double m_dLoggingRate;

        #endregion

        #region Constructors

        public NMEALoggingRateViewModel(OutputDataRate eSupportedDataRate, NMEASettingsViewModel.LoggingRateItemViewModel item)
        {
            try
            {
                m_lstLoggingRates = new ObservableCollection<ListItem>();
                // The 1-second entry is always first, which makes it the default selection set at
                // the end of the constructor.
                m_lstLoggingRates.Add(new ListItem { DisplayText = ConvertLoggingRateToText(1.0), Value = 1.0 });
                if (item.MessageType == NMEAMessageType.GGA ||
                    item.MessageType == NMEAMessageType.GST ||
                    item.MessageType == NMEAMessageType.PZGSV ||
                    item.MessageType == NMEAMessageType.RMC ||
                    item.MessageType == NMEAMessageType.VTG ||
                    item.MessageType == NMEAMessageType.GSA)
                {
                // The >= checks depend on the OutputDataRate values being declared from slowest to
                // fastest. For example, with 10 Hz support and a GGA item the list becomes 1.0,
                // 0.2, 0.1, 2.0, 5.0, 10.0.
                if (eSupportedDataRate >= OutputDataRate.OutputDataRate_v5Hz)
                {
                    m_lstLoggingRates.Add(new ListItem { DisplayText = ConvertLoggingRateToText(0.2), Value = 0.2 });
                }
                if (eSupportedDataRate >= OutputDataRate.OutputDataRate_v10Hz)
                {
                    m_lstLoggingRates.Add(new ListItem { DisplayText = ConvertLoggingRateToText(0.1), Value = 0.1 });
                }
                if (eSupportedDataRate >= OutputDataRate.OutputDataRate_v20Hz)
                {
                    m_lstLoggingRates.Add(new ListItem { DisplayText = ConvertLoggingRateToText(0.05), Value = 0.05 });
                }
                }
                m_lstLoggingRates.Add(new ListItem { DisplayText = ConvertLoggingRateToText(2.0), Value = 2.0 });
                m_lstLoggingRates.Add(new ListItem { DisplayText = ConvertLoggingRateToText(5.0), Value = 5.0 });
                m_lstLoggingRates.Add(new ListItem { DisplayText = ConvertLoggingRateToText(10.0), Value = 10.0 });
                
                // The default is set on the field, so no change notification is raised for it.
                m_itemLoggingRate = m_lstLoggingRates[0];
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        #endregion


        #region Properties

        public string LoggingRateLabel
        {

            get { return Strings.LoggingRateLabel; }
        }

        public double LoggingRate
        {
            get
            {
                return m_dLoggingRate;
            }
            set
            {
                try
                {
                    // find the correct position
                    m_dLoggingRate = value;
                    // The match uses exact double equality, so the value has to be one of the
                    // literals used to build the list.
                    var item = m_lstLoggingRates.FirstOrDefault(x => (double)x.Value == m_dLoggingRate);
                    if (item.Value == null)
                    { // rate defined by GNSS
                        item.Value = m_dLoggingRate;
                        item.DisplayText = Strings.DataRateUnknown;
                    }
                    // Going through SelectedRate raises the change notification and stores the
                    // rate again from the chosen item.
                    SelectedRate = item;
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }

        public ListItem SelectedRate
        {
            get { return m_itemLoggingRate; }
            set
            {
                m_itemLoggingRate = value;
                // Keeps the numeric rate in step with whatever the view selects.
                m_dLoggingRate = (double)m_itemLoggingRate.Value;
                RaisePropertyChanged(() => SelectedRate);
            }
        }

        public ObservableCollection<ListItem> LoggingRates
        {
            get { return m_lstLoggingRates; }
        }

        #endregion Properties

        #region Resource-Conversion

        /// <summary>
        /// Uses exact comparisons against the same literals the list is built from. NaN gives an
        /// empty string and any other value gives the "unknown" text; 0.02 and 0.01 have labels
        /// even though the constructor never offers them.
        /// </summary>
        public static string ConvertLoggingRateToText(double dLoggingRate)
        {
            if (double.IsNaN(dLoggingRate)) return "";
            else if (dLoggingRate == 10.0) return Strings.DataRateEveryTenSeconds;
            else if (dLoggingRate == 5.0) return Strings.DataRateEveryFiveSeconds;
            else if (dLoggingRate == 2.0) return Strings.DataRateEveryTwoSeconds;
            else if (dLoggingRate == 1.0) return Strings.DataRateEverySecond;
            else if (dLoggingRate == 0.2) return Strings.DataRateFivePerSecond;
            else if (dLoggingRate == 0.1) return Strings.DataRateTenPerSecond;
            else if (dLoggingRate == 0.05) return Strings.DataRateTwentyPerSecond;
            else if (dLoggingRate == 0.02) return Strings.DataRateFiftyPerSecond;
            else if (dLoggingRate == 0.01) return Strings.DataRateHundertPerSecond;
            return Strings.DataRateUnknown;

        }
        #endregion

        #region Event-Handlers

        #region Ok-Button

        private void OnOkButtonClicked()
        {
            try
            {
                // Re-reads the rate from the selection before raising Accept, so a handler reading
                // LoggingRate sees the chosen value.
                m_dLoggingRate = (double)SelectedRate.Value;
                OnClosed?.Invoke(DialogViewResult.Accept);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion Ok-Button

        #region Cancel-Button

        private void OnCancelButtonClicked()
        {
            try
            {
                OnClosed?.Invoke(DialogViewResult.Cancel);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion Cancel-Button

        #endregion Event-Handlers

        #region IAcceptCancelButtonViewModel

        public event DialogEvents.OnClosedEventHandler OnClosed;

        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Message
        {
            // This dialog has no message, so reads return an empty string and writes are ignored.
            get { return ""; }
            set {}
        }

        public System.Windows.Input.ICommand Apply
        {
            // Each read creates a new command that is bound to the OK handler.
            get { return new MvvmCross.Core.ViewModels.MvxCommand(OnOkButtonClicked); }
        }

        public System.Windows.Input.ICommand Cancel
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(OnCancelButtonClicked); }
        }

        public string AcceptButtonText
        {
            get { return m_strAcceptButtonText; }
            set
            {
                m_strAcceptButtonText = value;
                RaisePropertyChanged(() => AcceptButtonText);
            }

        }
        public string CancelButtonText
        {
            get { return m_strCancelButtonText; }
            set
            {
                m_strCancelButtonText = value;
                RaisePropertyChanged(() => CancelButtonText);
            }
        }

        #endregion IAcceptCancelButtonViewModel
    }
}
