/*
 * Runs the laser meter mode. Enable shows the connection dialog, asks whether to reuse a stored
 * setup and starts a device search; the search result connects the first device found or turns the
 * mode off. A controller and a reference station object hold the shared state. The view model
 * exposes the controller's orientation, azimuth and last point, and the station's position, GNSS
 * fix and map image, and raises property changes around them. Survey engine events drive the rest:
 * a connection opens the setup wizard, a lost connection reopens the dialog and searches again,
 * and each measurement becomes a point or a short warning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Disto;
using ALRINOR.Renvirio.Disto.Devices;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.Map;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.SurveyComputations;
using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class ToggleDistoModeViewModel : MvxViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Forwards subscriptions to the connect dialog's event, so outside handlers run after the
        /// Disable handler that the constructor attached there.
        /// </summary>
        public event EventHandler<EventArgs> OnCancelButtonClick
        {
            add { m_connectDialog.OnCancelButtonClick += value; }
            remove { m_connectDialog.OnCancelButtonClick -= value; }
        }
        public const int DistoStationMiddlePointXOffset=-15;
        public const int DistoStationMiddlePointYOffset= -22;

        public const int SnapperEndpointMiddlePointXOffset= -5;
        public const int SnapperEndpointMiddlePointYOffset =  15; 

        // Dialog View Models
        private readonly DistoConnectDialogViewModel m_connectDialog;
        private readonly ToggleDistoModeController m_distoModeController;
        private readonly INotificationManager m_notificationManager;
        private readonly ToggleDistoModeController.ReferenceStation m_referenceStation;
        private float m_bServiceStopped;
        private float m_fAverageAzimuth;
        /// <summary>
        /// Token from the subscription made in Enable. Disable uses it to unsubscribe, so wizard
        /// back messages are ignored while the mode is off.
        /// </summary>
        private MvxSubscriptionToken m_handleDistoWizardBackToken;
        
        private bool m_isActive;
        private bool m_isValidReferenceStationPosition;
        private IPoint m_selectedOrientationPoint;
        private ICommand m_startWizardCommand;
        private SensorAccuracy m_lastAccuracy;
        //collects the last accuracy information, which not necessarilly triggers an ui update, like 'lastAccuracy'
        private SensorAccuracy m_lastSensorAccuracy;
        /// <summary>
        /// Compass calibration prompt; cancelling it turns the mode off only while the latest raw
        /// sensor reading is still unreliable.
        /// </summary>
        CompassCalibrationInfoViewModel m_calibrationVm = null;

        public ToggleDistoModeViewModel(INotificationManager manager, ISurveyEngineDisto distoEngine)
        {
            // Created once and reused for every connection attempt and after each lost connection,
            // so its text and visibility values carry over between showings.
            m_connectDialog = new DistoConnectDialogViewModel();
            m_connectDialog.OnCancelButtonClick += (sender, args) => Disable();

            m_notificationManager = manager;
            // The station starts with the red image and is handed to the controller, so the
            // controller and this class both work on this one object.
            m_referenceStation = new ToggleDistoModeController.ReferenceStation();
            m_referenceStation.m_strGreenRefereneStationImage = RenvirioUtil.GetImageFile(Resource.Drawable.disto_s910_on_map_green_handSized, "Icons/disto_s910_on_map_green_handSized.png");
            m_referenceStation.m_strRedReferenceStationImage = RenvirioUtil.GetImageFile(Resource.Drawable.disto_s910_on_map_red_hand, "Icons/disto_s910_on_map_red_hand.png");
            m_referenceStation.m_strRedGnssReferenceStationImage = RenvirioUtil.GetImageFile(Resource.Drawable.disto_s910_on_map_red_handSized, "Icons/disto_s910_on_map_red_handSized.png");
            m_referenceStation.m_strReferenceStationImage = m_referenceStation.m_strRedReferenceStationImage;
            m_distoModeController = new ToggleDistoModeController(distoEngine, m_referenceStation);
            m_distoModeController.OnSearchCompleted += DistoSearchCompleted;
            m_calibrationVm = new CompassCalibrationInfoViewModel();
            // Checks the raw accuracy recorded by AddSensorMeasurment, not LastAccuracy, so a
            // compass that has since improved lets the user dismiss the prompt and stay in the
            // mode.
            m_calibrationVm.OnCancel += (sender, args) =>
            {
                if (m_lastSensorAccuracy == SensorAccuracy.Unreliable)
                    Disable();
            };
        }

        /// <summary>
        /// Handles the controller's search result. An empty list ends the mode; otherwise only the
        /// first device is connected and the rest are ignored. Any exception, including one from a
        /// null list, is logged at debug level and ends the mode, as an empty list does.
        /// </summary>
        private void DistoSearchCompleted(List<IDistoDevice> devices)
        {
            try
            {
                if (devices.Count > 0)
                {
                        m_distoModeController.ConnectDevice(devices[0]);
                }
                else //no Device found
                {
                    Disable();
                }
            }
            catch (Exception e)
            {
                log.Debug("was not able to connect", e);
                Disable();
            }
        }

        /// <summary>
        /// Setting a fix also stores the current azimuth as the GNSS azimuth, and a non-null fix
        /// switches a station that is not oriented to the red GNSS image.
        /// </summary>
        public IGNSSPosition GNSSPosition
        {
            get { return m_referenceStation.m_gnssPosition; }
            set
            {
                m_referenceStation.m_gnssPosition = value;
                m_referenceStation.m_gnssAzimuth = LastAzimuth;
                RefreshReferenceStationImage();
                RaisePropertyChanged(() => GNSSPosition);
            }
        }

        public bool IsActive
        {
            get { return m_isActive; }
            private set
            {
                m_isActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// Setting true shows the success message every time, even when the value was already true.
        /// The controller is updated before the image refresh, but the image choice reads the
        /// shared station's own orientation flag, not this value.
        /// </summary>
        public bool IsReferenceStationOrientated
        {
            get { return m_distoModeController.IsReferenceStationOrientated; }
            set
            {
                if (value)
                {
                    m_notificationManager.ShowShort(Strings.DistoSetupSuccessfullyMsg);
                }

                m_distoModeController.IsReferenceStationOrientated = value;
                RefreshReferenceStationImage();
                RaisePropertyChanged(() => IsReferenceStationOrientated);
            }
        }

        /// <summary>
        /// Stored on the shared station, where OnReferenceStationTrackingStopped reads it.
        /// </summary>
        public bool IsValidReferenceStationPosition
        {
            get { return m_referenceStation.m_isValid; }
            set
            {
                m_referenceStation.m_isValid = value;
                RaisePropertyChanged(() => IsValidReferenceStationPosition);
            }
        }

        /// <summary>
        /// Set only through AddSensorMeasurment; the value is stored in the controller.
        /// </summary>
        public float LastAzimuth
        {
            get { return m_distoModeController.LastAzimuth; }
            private set
            {
                m_distoModeController.LastAzimuth = value;

                RaisePropertyChanged(() => LastAzimuth);
            }
        }

        /// <summary>
        /// Acts only on a change, so an equal value raises nothing. While the station is not
        /// oriented, every change opens the compass calibration prompt, so Enable's reset to
        /// Unreliable shows it whenever the previous value was different.
        /// </summary>
        public SensorAccuracy LastAccuracy
        {
            get { return m_lastAccuracy; }
            set
            {
                if (m_lastAccuracy != value)
                {
                    m_lastAccuracy = value;
                    if (!IsReferenceStationOrientated)
                    {
                        CheckCompassAccuracy();
                    }
                    RaisePropertyChanged(() => LastAccuracy);
                }
            }
        }

        /// <summary>
        /// AddedMeasurement assigns the controller's own point back through this setter, which
        /// leaves the value unchanged but raises the change for bound views.
        /// </summary>
        public IPoint LastTargetMeasurement
        {
            get { return m_distoModeController.LastTargetMeasurement; }
            set
            {
                m_distoModeController.LastTargetMeasurement = value;
                RaisePropertyChanged(() => LastTargetMeasurement);
            }
        }

        public string ReferenceStationImage
        {
            get { return m_referenceStation.m_strReferenceStationImage; }
            set
            {
                m_referenceStation.m_strReferenceStationImage = value;
                RaisePropertyChanged(() => ReferenceStationImage);
            }
        }

        /// <summary>
        /// The image is refreshed before the position is stored, because the image choice depends
        /// on orientation and the GNSS fix, not on the position.
        /// </summary>
        public IPoint ReferenceStationPosition
        {
            get { return m_referenceStation.m_position; }
            set
            {
                RefreshReferenceStationImage();
                m_referenceStation.m_position = value;
                RaisePropertyChanged(() => ReferenceStationPosition);
            }
        }

        /// <summary>
        /// Kept both here and in the controller; setting null clears the choice in both, as Disable
        /// does.
        /// </summary>
        public IPoint SelectedOrientationPoint
        {
            get { return m_selectedOrientationPoint; }
            set
            {
                m_distoModeController.SelectedOrientationPoint = value;
                m_selectedOrientationPoint = value;
                RaisePropertyChanged(() => SelectedOrientationPoint);
            }
        }

        /// <summary>
        /// Feeds the compass. The azimuth goes to the controller with a property change, while the
        /// accuracy is only recorded and never triggers the calibration prompt.
        /// </summary>
        public void AddSensorMeasurment(float value, SensorAccuracy accuracy)
        {
            LastAzimuth = value;
            m_lastSensorAccuracy = accuracy;
        }

        /// <summary>
        /// Guarded so that a second call does nothing, since several paths can end the mode.
        /// Clearing the image to null hides the station icon; after that the dialog is closed and
        /// wizard back messages are no longer handled.
        /// </summary>
        public void Disable()
        {
            if (!IsActive)
            {
                log.Debug("already disabled");
                return;
            }

            SelectedOrientationPoint = null;
            IsActive = false;
            m_distoModeController.Disable();

            m_referenceStation.m_strReferenceStationImage = null;

            RaisePropertyChanged(() => ReferenceStationImage);
            if (m_connectDialog != null)
            {
                m_connectDialog.Close();
            }

            var messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Unsubscribe<MvxNotificationMessage>(m_handleDistoWizardBackToken);
        }

        /// <summary>
        /// The order of these steps matters. Accuracy is reset to Unreliable first, so the
        /// calibration cancel rule applies until a real reading arrives. IsActive is set before the
        /// search, so the measurement and connection lost handlers act on events. The dialog is
        /// shown before the reuse question and the search start.
        /// </summary>
        public void Enable()
        {
            if (IsActive)
            {
                log.Debug("already enabled");

                return;
            }

            LastAccuracy = SensorAccuracy.Unreliable;
            m_lastSensorAccuracy = SensorAccuracy.Unreliable;
            IsActive = true;

            EnableWirelessConnection();
            // No extra handler is passed; the answer only sets orientation and position validity.
            UseExistingSetup(null);
            m_distoModeController.SearchForDisto();

            var messenger = Mvx.Resolve<IMvxMessenger>();
            // Listens for the wizard's back notification, which turns the mode off.
            m_handleDistoWizardBackToken = messenger
                .Subscribe<MvxNotificationMessage>(HandleDistoWizardBack);
        }

        /// <summary>
        /// Converts the centre pixel to a map point; a 1080 by 1920 resolution gives pixel 540,
        /// 960. Integer division rounds odd sizes down, so a width of 1081 also gives 540.
        /// </summary>
        public IPoint GetScreenMidPoint(IMapView mapView, int xFallBackResolution, int yFallBackResolution)
        {
            var midPoint = mapView.ToMapPoint(xFallBackResolution / 2, yFallBackResolution / 2);
            midPoint.Type = alrinorPointType.CoordinateSurveyPoint;

            return midPoint;
        }

        /// <summary>
        /// Opens the pole height screen only when the station position is valid and there is no
        /// GNSS fix; with a fix or an invalid position nothing happens.
        /// </summary>
        public void OnReferenceStationTrackingStopped()
        {
            if (m_referenceStation.m_isValid && m_referenceStation.m_gnssPosition == null)
            {
                ShowViewModel<DistoControlPoleMeasureHeightViewModel>();
            }
        }

        /// <summary>
        /// Attaches handlers only for the event interfaces the engine implements; calling this
        /// twice attaches every handler twice.
        /// </summary>
        public void RegisterSurveyEvents(ISurveyEngine engine)
        {
            if (engine is ISurveyEngineEvents)
            {
                (engine as ISurveyEngineEvents).OnSurveyDeviceConnected += () =>
                {
                    log.Debug("On Disto connected");
                    m_connectDialog.TopInfo = Strings.DistoConnected;
                    m_connectDialog.ProgressBarVisibilty = RenvirioVisibility.Invisible;
                    m_connectDialog.Close();

                    m_notificationManager.Add(new Notification(Strings.NfDistoConnectedTitle
                                                               , Strings.NfDistoConnectedMsg));


                    // The setup wizard opens only while no orientation exists, for example after
                    // the reuse question was declined or never asked.
                    if (!IsReferenceStationOrientated)
                    {
                        ShowDistoSetupWizard();
                    }
                    try
                    {
                       // Both casts throw when the device lacks the interface, and the catch then
                       // logs at debug level, so connection lost handling exists only for devices
                       // that implement both.
                       var device = (IDistoDevice) engine.Device;

                        device.IsDeviceLeveled();

                        var deviceEvent = (IDistoDeviceEvents) engine.Device;
                            deviceEvent.OnConnectionLost += result =>
                            {
                                // Ignored once the mode is off, so a later loss does not reopen
                                // the dialog.
                                if (IsActive)
                                {
                                    string info = "";
                                    switch (result)
                                    {
                                        case DistoPingResult.NoResponse:
                                            {
                                                info = Strings.NfDistoConnectionNoResponseMsg;
                                                break;
                                            }
                                        case DistoPingResult.Timeout:
                                            {
                                                info = Strings.NfDistoConnectionTimeoutMsg;
                                                break;
                                            }
                                        // Success leaves info empty, so no notification is added,
                                        // but the dialog still reopens and a new search starts.
                                        case DistoPingResult.Success:
                                            {
                                                //Here it worked after some retries - So lets refresh the connected dialog!
                                                break;
                                            }
                                        default:
                                            {
                                                info = Strings.NfDistoConnectionErrorMsg;
                                                break;
                                            }
                                    }
                                    if (!string.IsNullOrEmpty(info))
                                        m_notificationManager.Add(new Notification(Strings.NfDistoConnectionLostTitle
                                                                                   , info));

                                    //Here we lost the connection - Show the "No found" dialog
                                    m_connectDialog.BeforeProgessInfo = Strings.DistoWaitingFor;
                                    m_connectDialog.BeforeProgessInfoVisibility = RenvirioVisibility.Visible;
                                    m_connectDialog.AfterProgressInfoVisibility = RenvirioVisibility.Visible;
                                    m_connectDialog.ProgressBarVisibilty =  RenvirioVisibility.Visible;
                                    m_connectDialog.TopInfo = string.Format(Strings.DistoConnectToNetwork,
                                                                            m_distoModeController.GetCurrentNetwork());
                                    // Reopens the shared dialog; the search result then reconnects
                                    // to the first device found or ends the mode when none is
                                    // found.
                                    ShowConnectedDialog(m_connectDialog);

                                    //start next probeing cycle
                                    m_distoModeController.SearchForDisto();
                                }
                            };
                    }
                    catch (Exception e)
                    {
                        log.Debug("error new feature" + e.Message,e);
                    }

                };
                (engine as ISurveyEngineEvents).OnSurveyDeviceDisconnected += () =>
                {
                    // Disconnection only adds a notification with an empty message; it does not
                    // end the mode or reopen the dialog.
                    m_notificationManager.Add(new Notification(Strings.NfDistoDisconnectedTitle
                                                               , ""));
                };
            }

            // Measurements are handled only for engines that raise these events, and
            // OnPointMeasured drops them while the mode is inactive.
            if (engine is ISurveyEngineDistoEvents)
            {
                (engine as ISurveyEngineDistoEvents).OnPointMeasured += OnPointMeasured;
            }
        }

        public void ShowConnectedDialog(DistoConnectDialogViewModel model)
        {
            log.Debug("opening DistoConnectDialogViewModel");
            MvxExtensions.ShowDialogViewModel(null, model);
        }

        public void ShowDistoSetupWizard()
        {
            log.Debug("opening DistoControlWizardViewModel");
            MvxExtensions.ShowViewModel<DistoControlWizardViewModel>(null);

        }

        /// <summary>
        /// Returns true when a stored setup exists and the question is shown; the answer comes
        /// later, so orientation is still undecided on return. The caller's handler is added first,
        /// so it runs before the one that sets state. OK sets both position validity and
        /// orientation to true, and any other result sets both to false. With no stored setup, only
        /// orientation is set to false and the method returns false.
        /// </summary>
        public bool UseExistingSetup(DialogEvents.OnClosedEventHandler handler)
        {
            if (m_distoModeController.UseExistingSetup())
            {
                var confirmVm =new ConfirmationDialogViewModel();
                confirmVm.Title=Strings.DistoUseLastSetupTitle;
                confirmVm.Message=Strings.DistoUseLastSetupDescription;
                confirmVm.AcceptButtonText = Strings.Yes;
                confirmVm.CancelButtonText = Strings.No;
                confirmVm.OnClosed += handler;
                confirmVm.OnClosed += result =>
                {
                    // The chained assignment sets position validity first and then orientation
                    // from the same result, so an OK also shows the success message.
                    IsReferenceStationOrientated =
                        IsValidReferenceStationPosition = result == DialogViewResult.OK;
                };
                MvxExtensions.ShowDialogViewModel(null, confirmVm);
                return true;
            }
            IsReferenceStationOrientated = false;
            return false;
        }

        #region InternalStuff

        /// <summary>
        /// Called from LastAccuracy while the station is not oriented, so each accuracy change
        /// reopens the prompt with the same minimum.
        /// </summary>
        internal void CheckCompassAccuracy()
        {
            //default is SensorAccuracy Minimum, below it is not relevant accurate.
            m_calibrationVm.MinimalAccuracy = SensorAccuracy.Minimum;
            m_calibrationVm.Show();
        }

        /// <summary>
        /// Shows the connect dialog for the current wireless mode. A newly started access point
        /// replaces the network name with the hosted network's SSID. An already started access
        /// point keeps the current network name, and both access point cases show the restart hint.
        /// A joined network shows only the waiting text and keeps any earlier hint text. Any other
        /// mode throws before the dialog appears.
        /// </summary>
        internal void EnableWirelessConnection()
        {
            var strNetwork = m_distoModeController.GetCurrentNetwork();

            m_connectDialog.BeforeProgessInfoVisibility = RenvirioVisibility.Visible;
            m_connectDialog.AfterProgressInfoVisibility = RenvirioVisibility.Visible;
            m_connectDialog.ProgressBarVisibilty = RenvirioVisibility.Visible;

            switch (m_distoModeController.EnableWirelessConnection())
            {
                case ToggleDistoModeController.WifiMode.ApStarted:
                    {
                        m_connectDialog.BeforeProgessInfo = Strings.DistoWaitingFor;
                        m_connectDialog.AfterProgressInfo = Strings.DistoConnectToRestartWifiHint;
                        strNetwork = m_distoModeController.HostedNetworkSSID;
                        break;
                    }
                case ToggleDistoModeController.WifiMode.ApAlreadyStarted:
                    {
                        m_connectDialog.BeforeProgessInfo = Strings.DistoWaitingFor;
                        m_connectDialog.AfterProgressInfo = Strings.DistoConnectToRestartWifiHint;
                        break;
                    }
                case ToggleDistoModeController.WifiMode.ConnectedToNetwork:
                    {
                        m_connectDialog.BeforeProgessInfo = Strings.DistoWaitingFor;
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
            m_connectDialog.TopInfo = string.Format(Strings.DistoConnectToNetwork, strNetwork);
            // A connection error logs the hosted network exception and ends the mode; this handler
            // is added again on each call.
            m_distoModeController.OnConnectionError += args =>
            {
                log.Debug((args as HostedNetworkErrorEventArgs).Exception.Message,
                    (args as HostedNetworkErrorEventArgs).Exception);
                Disable();
            };
            ShowConnectedDialog(m_connectDialog);
        }

        /// <summary>
        /// Matches only the exact wizard type, not subclasses, and only the back id; other
        /// notifications are ignored.
        /// </summary>
        private void HandleDistoWizardBack(MvxNotificationMessage message)
        {
            if (message.Sender.GetType() == typeof (DistoControlWizardViewModel) &&
                message.Id == MvxNotificationMessage.MessageId.DistoWizardBack)
            {
                Disable();
            }
        }

        /// <summary>
        /// Turns the controller's verdict on each measurement into UI feedback. Setup problems and
        /// errors become short messages, and an orientation marks the station oriented, which shows
        /// the success message and refreshes the image. A new measurement publishes the new point,
        /// and an unknown result throws.
        /// </summary>
        private void OnPointMeasured(ITPSMeasurement tpsMeas, byte[] bytes)
        {
            if (!IsActive)
            {
                return;
            }

            switch (m_distoModeController.HandleMeasurement(tpsMeas, bytes))
            {
                case ToggleDistoModeController.MeasurmentInfo.NoOrientationTarget:
                    m_notificationManager.ShowShort(Strings.DistoSetupNotOrientatedMsg);
                    break;
                case ToggleDistoModeController.MeasurmentInfo.ReferenceStationNotPositionedCorrectly:
                    m_notificationManager.ShowShort(Strings.DistoSetupPointPosNotValidMsg);
                    break;
                case ToggleDistoModeController.MeasurmentInfo.AddedOrientation:
                    IsReferenceStationOrientated = true;
                    break;
                case ToggleDistoModeController.MeasurmentInfo.AddedMeasurement:
                    LastTargetMeasurement = m_distoModeController.LastTargetMeasurement;
                    break;
                case ToggleDistoModeController.MeasurmentInfo.Error:
                    m_notificationManager.ShowShort(Strings.DistoMeasurementInvalidMsg);
                    break;
                case ToggleDistoModeController.MeasurmentInfo.ErrorNoAnglesMeasured:
                    m_notificationManager.ShowShort(Strings.DistoMeasurmentNoAnglesMsg);
                    break;
                case ToggleDistoModeController.MeasurmentInfo.DuplicateMeasurment:
                    m_notificationManager.ShowShort(Strings.DistoMeasurementDuplicate);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Orientation takes priority over a GNSS fix. An oriented station gets green, otherwise a
        /// fix gives the red GNSS image, and otherwise the plain red image is used. Assigning
        /// through ReferenceStationImage raises the change.
        /// </summary>
        private void RefreshReferenceStationImage()
        {
            if (m_referenceStation.m_bIsOrientated)
            {
                ReferenceStationImage = m_referenceStation.m_strGreenRefereneStationImage;
            }
            else if (m_referenceStation.m_gnssPosition != null)
            {
                ReferenceStationImage = m_referenceStation.m_strRedGnssReferenceStationImage;
            }
            else
            {
                ReferenceStationImage = m_referenceStation.m_strRedReferenceStationImage;
            }
        }

        #endregion
    }
}
