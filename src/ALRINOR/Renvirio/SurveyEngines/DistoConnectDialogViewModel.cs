/*
 * Holds the text and visibility state for the connection progress dialog and turns its cancel
 * action into two events. Each text or visibility setter stores the value and raises a property
 * change so a bound view can update. The cancel command raises OnClose first and then
 * OnCancelButtonClick, and an exception from either handler is logged, not rethrown. The nested
 * OK/cancel menu bar gets the same cancel command and has its OK button hidden, so the dialog
 * offers only cancel.
 */
using System;
using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class DistoConnectDialogViewModel : MvxViewModel
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raised by Cancel, which the cancel command calls only after the dialog has been asked to
        /// close.
        /// </summary>
        public event EventHandler<EventArgs> OnCancelButtonClick;

        public event EventHandler<EventArgs> OnClose;

        private string m_afterProgressInfo;
        private RenvirioVisibility m_afterProgressInfoVisibility;

        private string m_beforeProgessInfo;
        private RenvirioVisibility m_beforeProgessInfoVisibility;

        private MvxCommand m_cancelClickCommand;
        private ICommand m_cancelCommand;

        private RenvirioVisibility m_progressBarVisibilty;

        private string m_topInfo;
        private RenvirioVisibility m_topInfoVisibility;

        public DistoConnectDialogViewModel()
        {
            // Close runs before Cancel, so close listeners see the dialog go away before cancel
            // listeners start shutting anything down. If a close handler throws, the cancel
            // listeners are skipped and the error is only logged.
            CancelCommand = new MvxCommand(() =>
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

            // The bar gets the command object that exists at construction time, and a later
            // assignment to CancelCommand is not passed on to it.
            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
            AcceptCancelMenubarViewModel.Cancel = CancelCommand;
                AcceptCancelMenubarViewModel.IsOkVisible = false;
        }

        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }

        public string AfterProgressInfo
        {
            get { return m_afterProgressInfo; }
            set
            {
                m_afterProgressInfo = value;
                RaisePropertyChanged(() => AfterProgressInfo);
            }
        }

        public RenvirioVisibility AfterProgressInfoVisibility
        {
            get { return m_afterProgressInfoVisibility; }
            set
            {
                m_afterProgressInfoVisibility = value;
                RaisePropertyChanged(() => AfterProgressInfoVisibility);
            }
        }

        public string BeforeProgessInfo
        {
            get { return m_beforeProgessInfo; }
            set
            {
                m_beforeProgessInfo = value;
                RaisePropertyChanged(() => BeforeProgessInfo);
            }
        }

        public RenvirioVisibility BeforeProgessInfoVisibility
        {
            get { return m_beforeProgessInfoVisibility; }
            set
            {
                m_beforeProgessInfoVisibility = value;
                RaisePropertyChanged(() => BeforeProgessInfoVisibility);
            }
        }

        public ICommand CancelCommand
        {
            get { return m_cancelCommand; }
            set
            {
                m_cancelCommand = value;
                RaisePropertyChanged(() => CancelCommand);
            }
        }

        public RenvirioVisibility ProgressBarVisibilty
        {
            get { return m_progressBarVisibilty; }
            set
            {
                m_progressBarVisibilty = value;
                RaisePropertyChanged(() => ProgressBarVisibilty);
            }
        }

        public string TopInfo
        {
            get { return m_topInfo; }
            set
            {
                m_topInfo = value;
                RaisePropertyChanged(() => TopInfo);
            }
        }

        public RenvirioVisibility TopInfoVisibility
        {
            get { return m_topInfoVisibility; }
            set
            {
                m_topInfoVisibility = value;
                RaisePropertyChanged(() => TopInfoVisibility);
            }
        }

        /// <summary>
        /// Raises OnCancelButtonClick only when a subscriber exists; with none it does nothing.
        /// </summary>
        public void Cancel()
        {
            if(OnCancelButtonClick != null)
                OnCancelButtonClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises OnClose for whoever hosts the dialog. It resets none of the text or visibility
        /// values, so they carry over to the next showing.
        /// </summary>
        public void Close()
        {
            if (OnClose != null)
                OnClose(this, EventArgs.Empty);
        }
    }
}
