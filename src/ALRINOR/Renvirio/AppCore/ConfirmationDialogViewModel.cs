/*
 * View model for a confirmation dialog with a title, a message, button texts and button
 * visibilities; each setter raises a property change for binding. The base class's OnOk and
 * OnCancel run through Callback. Callback publishes a DialogMessage carrying the choice, raises
 * OnClosed with OK or Cancel, and closes with the "DialogAutoClose_NoCommand" tag. The Apply and
 * Cancel commands call the click handlers directly, so they raise OnClosed and close the dialog
 * but publish no DialogMessage.
 */
using System;
using System.Windows.Input;
using log4net;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;


namespace ALRINOR.Renvirio.AppCore
{
    public class ConfirmationDialogViewModel : DialogViewModelBase, IDialogViewModel, IAcceptCancelButtonViewModel, IDialogEvents, IPageValidationEvents
    {
        private static readonly ILog log = LogManager.GetLogger(typeof (ConfirmationDialogViewModel));
        
        private string m_strMsg;
        private string m_strTitle;

        private RenvirioVisibility m_okVisibility;
        private RenvirioVisibility m_cancelVisibility;

        private MvxCommand m_cmdOkBtnClicked;
        private MvxCommand m_cmdCancelBtnClicked;

        private string m_acceptButtonText;
        private string m_cancelButtonText;

        /// <summary>
        /// The buttons start with the localized Ok and Cancel texts, and Init then sets the title
        /// and message.
        /// </summary>
        public ConfirmationDialogViewModel()
            : base()
        {
            m_acceptButtonText = Strings.Ok;
            m_cancelButtonText = Strings.Cancel;
        }

		public void Init(string title, string message)
        {
            Title = title;
            Message = message;
        }

        public override void OnOk()
        {
            Callback(true);
        }

        protected override void OnCancel()
        {
            Callback(false);
        }

        /// <summary>
        /// The message is published before OnClosed is raised, so messenger subscribers get the
        /// choice before event handlers run.
        /// </summary>
        private void Callback(bool confirm) {
            Messenger.Publish(new DialogMessage(this, confirm, 0));
            if (confirm)
            {
                OnOkButtonClicked();
            }
            else
            {
                OnCancelButtonClicked();
            }
            Close("DialogAutoClose_NoCommand");
        }

        public string AcceptButtonText
        {
            get
            {
                return m_acceptButtonText;
            }

            set
            {
                m_acceptButtonText = value;
                RaisePropertyChanged(() => AcceptButtonText);
            }
        }

        public string CancelButtonText
        {
            get
            {
                return m_cancelButtonText;
            }

            set
            {
                m_cancelButtonText = value;
                RaisePropertyChanged(() => CancelButtonText);
            }
        }

        public RenvirioVisibility OkVisibility
        {
            get
            {
                return m_okVisibility;
            }
            set
            {
                m_okVisibility = value;
                RaisePropertyChanged(() => OkVisibility);
            }
        }

        public RenvirioVisibility CancelVisibility
        {
            get
            {
                return m_cancelVisibility;
            }
            set
            {
                m_cancelVisibility = value;
                RaisePropertyChanged(() => CancelVisibility);
            }
        }

        /// <summary>
        /// True only for RenvirioVisibility.Visible. The CancelVisibility setter raises no change
        /// for this property, so a binding to it is not told when the visibility changes.
        /// </summary>
        public bool IsCancelVisible
        {
            get
            {
                if (m_cancelVisibility != RenvirioVisibility.Visible)
                {
                    return false;
                }
                return true;
            }
        }

        private void OnOkButtonClicked()
        {
            //set default return action
            try
            {
                // Exceptions from OnClosed subscribers are logged and swallowed, so the dialog
                // still closes.
                if (OnClosed != null)
                {
                    OnClosed(DialogViewResult.OK);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }            

            Close("DialogAutoClose_NoCommand");  //do not invoke Cancel()
        }        

        /// <summary>
        /// Works like OnOkButtonClicked but reports DialogViewResult.Cancel.
        /// </summary>
        private void OnCancelButtonClicked()
        {
            //set default return action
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

            Close("DialogAutoClose_NoCommand");
        }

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
            get { return m_strMsg; }
            set
            {
                m_strMsg = value;
                RaisePropertyChanged (() => Message);
            }
        }

        public ICommand Apply
        {
            get
            {
                // The command is created on first read and then reused, so every binding gets the
                // same instance.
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

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event DialogEvents.OnClosedEventHandler OnClosed;
        // ReSharper disable once EventNeverSubscribedTo.Global
        public event PageValidationEvents.OnErrorEventHandler OnError;
    }
}
