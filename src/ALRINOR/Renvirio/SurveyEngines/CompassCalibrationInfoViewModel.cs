/*
 * Prompts the user to calibrate the compass and dismisses itself once the accuracy is good enough.
 * Show opens the dialog only when the current accuracy is below MinimalAccuracy, which is
 * HighAccuracy by default, and it subscribes to accuracy changes before opening. Each Close or
 * Cancel raises its own event and unsubscribes.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.Windows.Input;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class CompassCalibrationInfoViewModel: MvxViewModel
    {
        #region Members
        private readonly ICompass m_Compass;
        private ICommand m_cancelCommand;
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        #endregion

        #region Events
        public event EventHandler<EventArgs> OnCancel;
        public event EventHandler<EventArgs> OnClose;
        #endregion

        #region Constructor

        public CompassCalibrationInfoViewModel()
        {
            // Runs Close and then Cancel, so a cancel raises OnClose followed by OnCancel; the
            // second unsubscribe finds nothing to remove and has no effect.
            CancelCommand = new MvxCommand(()=>
                {
                    try
                    {
                        Close();
                        Cancel();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }); 

            // The shared menubar shows only a cancel button, wired to the same command.
            AcceptCancelMenubarViewModel = new ALRINOR.Renvirio.AppCore.OkCancelMenubarViewModel();
            AcceptCancelMenubarViewModel.Cancel = CancelCommand;
            AcceptCancelMenubarViewModel.IsOkVisible = false;
            // Resolved from the MvvmCross container, so an ICompass must be registered before this
            // view model is created.
            m_Compass = MvvmCross.Platform.Mvx.Resolve<ICompass>();
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
        }
        #endregion

        /// <summary>
        /// Gets or sets the accept cancel menubar view model.
        /// </summary>
        /// <value>
        /// The accept cancel menubar view model.
        /// </value>
        public ALRINOR.Renvirio.AppCore.OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }

        /// <summary>
        /// Cancel command
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return m_cancelCommand;
            }
            set
            {
                m_cancelCommand = value;
                RaisePropertyChanged(()=>CancelCommand);
            }
            
        }

        #region Functions
        public void Cancel()
        {
            if (OnCancel != null)
            {
                OnCancel(this, EventArgs.Empty);
            }
            StopCalibration();
        }


        public void Close()
        {
            if (OnClose != null)
            {
                OnClose(this, EventArgs.Empty);
            }
            StopCalibration();
        }

        public void Show()
        {
            // Compares the enum values by their underlying order, so anything ordered below
            // MinimalAccuracy counts as too low; otherwise no dialog is shown and nothing is
            // subscribed.
            if (m_Compass.Accuracy < MinimalAccuracy)
            {
                // Subscribing before the dialog appears means that even an accuracy change
                // arriving at once still closes it.
                StartCalibration();
                ALRINOR.Renvirio.Framework.MvxExtensions.ShowDialogViewModel(this, this);
            }
        }

        #endregion

        #region Properties

        private SensorAccuracy m_minimalAccuracy = SensorAccuracy.HighAccuracy;

        /// <summary>
        /// Gets or sets the minimal accuracy.
        /// </summary>
        /// <value>
        /// The minimal accuracy.
        /// </value>
        public SensorAccuracy MinimalAccuracy
        {
            get { return m_minimalAccuracy; }
            set { m_minimalAccuracy = value; }
        }
        #endregion

        #region Compass Sensor

        /// <summary>
        /// compassses the service on on accuracy changed event.
        /// </summary>
        /// <param name="accurancy">The accurancy.</param>
        private void CompassServiceOnOnAccuracyChangedEvent(SensorAccuracy accurancy)
        {
            // Any reported accuracy at or above the threshold closes the dialog, which raises
            // OnClose and removes this handler.
            if (accurancy >= MinimalAccuracy)
            {
                Close();
            }
        }

        /// <summary>
        /// Starts the calibration.
        /// </summary>
        private void StartCalibration()
        {
            m_Compass.OnAccuracyChanged += CompassServiceOnOnAccuracyChangedEvent;
        }

        /// <summary>
        /// Stops the calibration.
        /// </summary>
        private void StopCalibration()
        {
            m_Compass.OnAccuracyChanged -= CompassServiceOnOnAccuracyChangedEvent;  
        }
        
        #endregion
    }
}
