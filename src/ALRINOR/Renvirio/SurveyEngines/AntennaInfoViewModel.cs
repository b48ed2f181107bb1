/*
 * Shows read-only information about the current survey GNSS device in a dialog: name, serial
 * number, firmware, channel configuration, antenna frequency type and, when the device offers it,
 * precise point positioning details. The constructor fills the static fields synchronously from
 * the device, using the localized unknown text as a fallback. It then starts a background task
 * that probes PPP support and, if support is found, raises change notifications for the five
 * PPP-related properties. Each display item has a caption property and a matching ...Value
 * property holding the gathered data. Apply and Cancel only raise OnClosed with the matching
 * result and close.
 */
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using System.Threading.Tasks;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
    internal class AntennaInfoViewModel : BaseViewModel, IDialogViewModel, IDialogEvents, IPageValidationEvents
    {
        private static ILog log = LogManager.GetLogger(typeof(AntennaInfoViewModel));
        private IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();
        private MvxCommand m_cmdOkBtnClicked;
        private MvxCommand m_cmdCancelBtnClicked;
        private string m_strName;
        private string m_strType;
        private string m_strFirmware;
        private string m_strSerialNumber;  
        private string m_strConfiguration;
        private string m_strSubscriptionEnd;  
        private PrecisePointPositioningType m_pppServiceType;
        /// <summary>
        /// This flag stays false until the background task confirms PPP support. While it is false,
        /// the PPP getters below return empty or not-available text.
        /// </summary>
        private bool m_bIsPPPAvailable;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AntennaInfoViewModel()
        {
            try
            {
                // The cast assumes the survey engine's device is a GNSS device. If it is not, or
                // if anything else here throws, the error is logged and the remaining fields keep
                // their defaults or whatever values were set before the failure.
                IGNSSDevice device = (IGNSSDevice)m_zcApp.SurveyEngine.Device;
                m_strName = device.Name;
                // Serial number and firmware start as unknown and are replaced only when the
                // device also exposes the device-info interface.
                m_strSerialNumber = Strings.InfoUnknown;
                m_strFirmware = Strings.InfoUnknown;
                ISurveyDeviceInfo deviceInfo = device as ISurveyDeviceInfo;
                if (deviceInfo != null)
                {
                    m_strSerialNumber = deviceInfo.SerialNumber;
                    m_strFirmware = deviceInfo.FirmwareVersion;
                }

                IGNSSAntenna antenna = device.RoverAntenna;
                IGNSSDeviceConfiguration configuration = device as IGNSSDeviceConfiguration;

                m_strConfiguration = Strings.InfoUnknown;
                if (configuration != null)
                {
                    // A known channel configuration is preferred; otherwise the text is derived
                    // from the satellite systems the device supports. Devices without the
                    // configuration interface stay unknown.
                    if (configuration.ChannelConfiguration != GNSSChannelConfig.Unknown)
                    {
                        m_strConfiguration = BaseUtilities.GetChannelConfigDisplayText(configuration.ChannelConfiguration);
                    }
                    else
                    {
                        m_strConfiguration = BaseUtilities.GetAntennaTypeDisplayText(device.SupportedSatelliteSystems);
                    }
                }

                GNSSAntennaType antennatype = antenna.Type;
                m_strType = Strings.InfoUnknown;
                // Each test asks whether the type has no bits outside the given flag. The first
                // flag, in the order single, dual, multi, that covers all of the type's bits
                // decides the text. A type covered by none of them stays unknown, and a zero value
                // matches the first test.
                if ((antennatype & GNSSAntennaType.SingleFrequency) == antennatype)
                {
                    m_strType = Strings.SingleFrequency;
                }
                else if ((antennatype & GNSSAntennaType.DualFrequency) == antennatype)
                {
                    m_strType = Strings.DualFrequency;
                }
                else if ((antennatype & GNSSAntennaType.MultiFrequency) == antennatype)
                {
                    m_strType = Strings.MultiFrequency;
                }

                // The PPP probe runs on a task, so the constructor does not wait for the device
                // query. The PPP properties show their not-available state until the task
                // finishes.
                TaskFactory tf = new TaskFactory();
                tf.StartNew(() =>
                    {
                        IPrecisePointPositioning pppService = m_zcApp.SurveyEngine.Device as IPrecisePointPositioning;
                        if (pppService != null && pppService.IsSupported())
                        {
                            m_bIsPPPAvailable = true;
                            m_pppServiceType = pppService.Type;
                            if (pppService.IsSupported() == false)
                            {
                                m_strSubscriptionEnd = Strings.NotAvailable;
                            }
                            else
                            {
                                // The expiry date is formatted with the current culture's "d"
                                // short-date pattern.
                                m_strSubscriptionEnd = pppService.ExpiryDate.ToString("d");
                            }
                            // Every property raised here depends on m_bIsPPPAvailable or the
                            // fields just set, and the view may still hold their earlier empty or
                            // not-available values.
                            RaisePropertyChanged(()=>ServiceTypeValue);
                            RaisePropertyChanged(() => SubscriptionValidValue);
                            RaisePropertyChanged(() => IsPPPSupported);
                            RaisePropertyChanged(() => ServiceType);
                            RaisePropertyChanged(() => SubscriptionEnd);
                        }
                    });
            }
            catch(Exception exc)
            {
                log.Error(null, exc);
            }
        }

        #region IDialogViewModel Members

        /// <summary>
        /// Name, Type, Firmware, SerialNumber and Configuration return localized captions, and the
        /// matching ...Value properties return the data collected in the constructor.
        /// </summary>
        public string Name
        {
            get { return Strings.Name; }
        }

        public string NameValue
        {
            get { return m_strName; }
        }

        public string Type
        {
            get { return Strings.Type; }
        }

        public string TypeValue
        {
            get { return m_strType; }
        }

        public string Firmware
        {
            get { return Strings.Firmware; }
        }

        public string FirmwareValue
        {
            get { return m_strFirmware; }
        }

        public string SerialNumber
        {
            get { return Strings.SerialNumber; }
        }

        public string SerialNumberValue
        {
            get { return m_strSerialNumber; }
        }

        public string Configuration
        {
            get { return Strings.Configuration; }
        }

        public string ConfigurationValue
        {
            get { return m_strConfiguration; }
        }

        public string ServiceType
        {
            // Unlike the other captions, this one switches to the not-available text when PPP is
            // unsupported. In that case the service value, the subscription caption and the
            // subscription value are all empty.
            get 
            {
                if (!m_bIsPPPAvailable)
                {
                    return Strings.NotAvailable;
                }
                return Strings.ServiceType;
            }
        }

        public string ServiceTypeValue
        {
            get 
            {
                if (!m_bIsPPPAvailable)
                {
                    return string.Empty;
                }
                // The PPP type is turned into display text only after support has been confirmed.
                return BaseUtilities.ConvertPPPTypeToString(m_pppServiceType);
            }
        }

        public bool IsPPPSupported
        {
            get
            {
                return m_bIsPPPAvailable;
            }
        }

        public string SubscriptionEnd
        {
            get 
            {
                if (!m_bIsPPPAvailable)
                {
                    return string.Empty;
                }
                return Strings.SubscriptionEnd; 
            }
        }

        public string SubscriptionValidValue
        {
            get { 
                if (!m_bIsPPPAvailable)
                {
                    return string.Empty;
                }
                return m_strSubscriptionEnd; 
            }
        }

        public string OKButtonText
        {
            get { return Strings.Ok; }
        }

        private void OnOkButtonClicked()
        {
            try
            {
                // Nothing is saved. Both commands only report their result to OnClosed
                // subscribers, log any exception a handler throws, and then close the dialog.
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

        private string m_strTitle = Strings.Info;
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string m_strMsg = Strings.Info;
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
                // Commands are created on first read and reused afterwards.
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

        #endregion
        #region IPageValidationEvents Members

        public event PageValidationEvents.OnErrorEventHandler OnError;
        #endregion
    }
}
