/*
 * Runs one ITaskTracker task behind a dialog with a progress bar, a warning and a message, and
 * turns its outcome into an OK or Cancel close. The constructor hooks the tracker's events and
 * starts the task on a pool thread, which also arms a one-shot 40 second timeout. Each event
 * handler writes m_state and m_strMsg on the calling thread and then refreshes the bound
 * properties on the main thread. The timeout and the Cancel command stop the task and mark it
 * aborted. The OK command reports OK only when m_state is Finished.
 */
using System;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using System.Windows.Input;
using Xamarin.Forms;
using System.Threading.Tasks;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// View model for the task tracker dialog.
    /// It shows a dialog that has a progress bar and a message area. This view takes an ITaskTracker object
    /// track the status of the task in the progress bar and show messages returned by the ITaskTracker
    /// object.
    /// </summary>
    class TaskTrackerViewModel : BaseViewModel, IDialogViewModel, IDialogEvents
    {
        #region Class Data
        static ILog log = LogManager.GetLogger(typeof(TaskTrackerViewModel));
        /// <summary>
        /// Timeout in milliseconds (40 s), armed once for each task start.
        /// </summary>
        const int c_nTimeOut = 40000;
        private string m_strMsg = Strings.Starting;
        private bool m_bSuccess;
        private string m_strTitle = Strings.RTKStatus;
        private string m_strBtnText = Strings.Cancel;
        private bool m_bAutoClose = false;
        /// <summary>
        /// Written by the tracker's event handlers, the timeout and Cancel, and read to decide
        /// whether the timeout still applies and which result closing reports.
        /// </summary>
        TaskState m_state;
        private bool m_bShowWarning;
        private bool m_bShowProgress;
        private ITaskTracker m_tasker;
        MvxCommand m_cmdOkBtnClicked;
        MvxCommand m_cmdCancelBtnClicked;
        #endregion

        #region Constructor
        public TaskTrackerViewModel(ITaskTracker tasker)
        {
            try
            {
                m_tasker = tasker;

                // The tracker must also implement ITaskTrackerEvents; if not, the cast throws, the
                // outer catch logs it, and the task is never started.
                ITaskTrackerEvents tevents = (ITaskTrackerEvents)m_tasker;
                tevents.OnFinished += (succeeded) =>
                {
                    try
                    {
                        m_state = TaskState.Finished;
                        m_strMsg = m_tasker.Message;
                        // The state is set off the main thread, but the view properties that raise
                        // change notifications are set only on it.
                        InvokeOnMainThread(OnFinished);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };
                tevents.OnAborted += () =>
                {
                    try
                    {
                        m_state = TaskState.Aborted;
                        m_strMsg = m_tasker.Message;
                        InvokeOnMainThread(OnAbort);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };
                tevents.OnStarted += () =>
                {
                    try
                    {
                        m_state = TaskState.Starting;
                        m_strMsg = m_tasker.Message;
                        InvokeOnMainThread(OnStatusChanged);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };
                // The completed fraction is not used; only the message reaches the dialog.
                tevents.OnProgress += (double completed, string message) =>
                {
                    try
                    {
                        m_state = TaskState.Busy;
                        m_strMsg = message;
                        InvokeOnMainThread(OnStatusChanged);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };

                IsProgressBarVisible = true;
                IsWarningVisible = false;
                // Starting is set before the task runs, so a timeout that fires before OnStarted
                // still counts as unfinished.
                m_state = TaskState.Starting;
                TaskFactory factory = new TaskFactory();
                // The task is not awaited; StartTask catches and logs its own exceptions.
                Task task = factory.StartNew(() =>
                    {
                        StartTask();
                    });
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        private void StartTask()
        {
            try
            {
                // Start a forms timer to enforce the time out!
                Xamarin.Forms.Device.StartTimer(TimeSpan.FromMilliseconds(c_nTimeOut), OnTimeOut);
                // The timer is armed before Start, so the timeout also covers a Start call that
                // blocks.
                m_tasker.Start(null);
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
        }
        private void StopTask()
        {
            try
            {
                m_tasker.Stop(null);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #region Dialog Handling
        public bool IsProgressBarVisible
        {
            get { return m_bShowProgress; }
            set
            {
                m_bShowProgress = value;
                RaisePropertyChanged(() => IsProgressBarVisible); 
            }
        }
        public bool IsWarningVisible
        {
            get { return m_bShowWarning; }
            set 
            {
                m_bShowWarning = value;
                RaisePropertyChanged(() => IsWarningVisible); 
            }
        }
        /// <summary>
        /// Has no change notification and is read only when the task finishes, so it must be set
        /// before that.
        /// </summary>
        public bool AutoCloseOnFinish
        {
            get { return m_bAutoClose; }
            set { m_bAutoClose = value; }
        }
        public string OKButtonText
        {
            get { return m_strBtnText; }
            set 
            { 
                m_strBtnText = value;
                RaisePropertyChanged(() => OKButtonText);
            }
        }
        /// <summary>
        /// Returning false keeps the timer from repeating. For example, a task that finishes after
        /// 10 s leaves m_state at Finished, so the check at 40 s does nothing.
        /// </summary>
        private bool OnTimeOut()
        {
            bool bContinue = false;
            try
            {
                if (m_state != TaskState.Finished && m_state != TaskState.Aborted)
                {
                    m_state = TaskState.Aborted;
                    m_strMsg = String.Format(Strings.TaskTimedOut, m_tasker.Name);
                    StopTask();
                    InvokeOnMainThread(OnAbort);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return bContinue;
        }
        private void OnOkButtonClicked()
        {
            try
            {
                Close();
                if (OnClosed != null)
                {
                    // Only a finished task gives OK. An aborted or timed-out task, or one still
                    // running when OK is pressed, gives Cancel.
                    DialogViewResult res = m_state == TaskState.Finished ? DialogViewResult.OK : DialogViewResult.Cancel;
                    if (res != DialogViewResult.OK)
                    {
                        OnAbort(); // shut down anything that is left.
                    }
                    // Subscribers are told only after the dialog has been closed.
                    OnClosed(res);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Stops the task first and then marks it aborted, so a later timeout finds nothing to do.
        /// Subscribers get Cancel before Close(this).
        /// </summary>
        private void OnCancelButtonClicked()
        {
            try
            {
                StopTask();
                m_state = TaskState.Aborted;
                if (OnClosed != null)
                {
                    OnClosed(DialogViewResult.Cancel);
                }
                Close(this); // For some reason, this is needed to close the dialog properly.
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region UI Handling 
        /// <summary>
        /// Runs on the main thread. The field already holds the text, so assigning Message again is
        /// what raises the change notification.
        /// </summary>
        private void OnStatusChanged()
        {
            Message = m_strMsg;
        }
        /// <summary>
        /// The aborted look: the progress bar is hidden, the warning is shown, and only OK is left
        /// to press.
        /// </summary>
        private void OnAbort()
        {
            try
            {
                IsProgressBarVisible = false;
                IsWarningVisible = true;
                OKButtonText = Strings.Ok; // only OK applies here now!
                Message = m_strMsg;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// The warning stays hidden. With auto-close on, the dialog closes through the OK path,
        /// which reports OK because m_state is already Finished.
        /// </summary>
        private void OnFinished()
        {
            try
            {
                OKButtonText = Strings.Ok;
                IsProgressBarVisible = false;
                Message = m_strMsg;
                if (m_bAutoClose)
                {
                    OnOkButtonClicked();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region public properties
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }
        /// <summary>
        /// The event handlers write m_strMsg directly off the main thread. This setter is what
        /// notifies the view.
        /// </summary>
        public string Message
        {
            get { return m_strMsg; }
            set {
                m_strMsg = value;
                RaisePropertyChanged(() => Message);
            }
        }
        /// <summary>
        /// Built on first read; every later read returns the same command.
        /// </summary>
        public ICommand Apply
        {
            get 
            {
                m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? 
                    new MvxCommand(OnOkButtonClicked);
                return m_cmdOkBtnClicked;
            }
        }
        public ICommand Cancel
        {
            get 
            {
                m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? 
                    new MvxCommand(OnCancelButtonClicked);
                return m_cmdCancelBtnClicked;
            }
        }
        #endregion

        #region IDialogEvents Implementation
        /// <summary>
        /// Raised with OK or Cancel when the dialog is closed by its own buttons or by auto-close.
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnClosed;
        #endregion
    }
}
