/*
 * View model for a progress dialog that also acts as an IProgressTracker. Worker code sets
 * Progress, Max and the two messages, and bound views read the matching properties, the visibility
 * flags and the indeterminate state. A Cancel button sits on an embedded OkCancelMenubarViewModel
 * whose OK button is hidden. Pressing it runs Cancel, which marks the tracker canceled so that
 * CanProgress returns false, and then raises OnCancelButtonClick. Close marks the dialog closed at
 * once and raises OnClose on the main thread. Exceptions thrown by event handlers are logged
 * rather than rethrown.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.Messenger;
using system = System;
using ALRINOR.SystemUtilities;
using log4net;

namespace ALRINOR.Renvirio.AppCore
{
    public class ProgressIndicatorDialogViewModel : MvxViewModel, IProgressTracker
    {
        /// <summary>
        /// Button bar shown with the indicator; the constructor builds it with OK hidden and Cancel
        /// bound to CancelCommand.
        /// </summary>
        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }

        public ProgressIndicatorDialogViewModel()
        {
            Canceled = false;
            CancelCommand = new MvxCommand(Cancel);
            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
            // CancelCommand was assigned before the menubar existed, so its setter's null check
            // skipped the copy; without this line the Cancel button would have no command.
            AcceptCancelMenubarViewModel.Cancel = CancelCommand;
            AcceptCancelMenubarViewModel.IsOkVisible = false;
            ShowMenuBar = true;
        }

        private static readonly ILog log  = LogManager.GetLogger(
         typeof(ProgressIndicatorDialogViewModel));

        /// <summary>
        /// Starts as Bar, but the Type setter, which sets the bar and circle visibilities, does not
        /// run for this initial value.
        /// </summary>
        IndicatorType m_type = IndicatorType.Bar;
        public enum IndicatorType
        {
            Circle,
            Bar,
            /// <summary>
            /// Alias sharing Circle's value, so setting Type to Loading takes the Circle branch of
            /// the Type setter.
            /// </summary>
            Loading = Circle
        }

        public event System.EventHandler<System.EventArgs> OnClose;

        public event System.EventHandler<System.EventArgs> OnCancelButtonClick;

        string m_strTitle;

        ICommand m_CmdCancel;

        string m_strBeforeProgessInfo;

        string m_strAfterProgressInfo;

        RenvirioVisibility m_eTopInfoVisibility;

        RenvirioVisibility m_eProgressBarVisibilty;

        RenvirioVisibility m_eProgressCircleVisibilty;

        RenvirioVisibility m_eAfterProgressInfoVisibility;

        RenvirioVisibility m_eBeforeProgessInfoVisibility;


        bool m_showMenuBar;

        public string AfterProgressInfo
        {
            get { return m_strAfterProgressInfo; }
            set
            {
                m_strAfterProgressInfo = value;
                this.RaisePropertyChanged(() => AfterProgressInfo);
            }
        }

        public RenvirioVisibility AfterProgressInfoVisibility
        {
            get { return m_eAfterProgressInfoVisibility; }
            set
            {
                m_eAfterProgressInfoVisibility = value;
                this.RaisePropertyChanged(() => AfterProgressInfoVisibility);
            }
        }

        public string BeforeProgessInfo
        {
            get { return m_strBeforeProgessInfo; }
            set
            {
                m_strBeforeProgessInfo = value;
                this.RaisePropertyChanged(() => BeforeProgessInfo);
            }
        }

        public RenvirioVisibility BeforeProgessInfoVisibility
        {
            get { return m_eBeforeProgessInfoVisibility; }
            set
            {
                m_eBeforeProgessInfoVisibility = value;
                this.RaisePropertyChanged(() => BeforeProgessInfoVisibility);
            }
        }

        /// <summary>
        /// Private; its setter also hands the command to the menubar's Cancel button once the
        /// menubar exists.
        /// </summary>
        ICommand CancelCommand
        {
            get { return m_CmdCancel; }
            set
            {
                m_CmdCancel = value;
                if (AcceptCancelMenubarViewModel != null)
                {
                   AcceptCancelMenubarViewModel.Cancel = m_CmdCancel;
                }
                this.RaisePropertyChanged(() => CancelCommand);
            }
        }

        public RenvirioVisibility ProgressBarVisibilty
        {
            get { return m_eProgressBarVisibilty; }
            set
            {
                m_eProgressBarVisibilty = value;
                this.RaisePropertyChanged(() => ProgressBarVisibilty);
                this.RaisePropertyChanged(() => IsBarVisible);


            }
        }

        public RenvirioVisibility ProgressCircleVisibilty
        {
            get
            {
                return m_eProgressCircleVisibilty;
            }
            set
            {
                m_eProgressCircleVisibilty = value;
                this.RaisePropertyChanged(() => ProgressCircleVisibilty);
                this.RaisePropertyChanged(() => IsCircleVisible);
            }
        }

        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                this.RaisePropertyChanged(() => Title);
            }
        }

        public RenvirioVisibility TitleVisibility
        {
            get { return m_eTopInfoVisibility; }
            set
            {
                m_eTopInfoVisibility = value;
                this.RaisePropertyChanged(() => TitleVisibility);
            }
        }

        public bool ShowMenuBar
        {
            get { return m_showMenuBar; }
            set
            {
                m_showMenuBar = value;
                this.RaisePropertyChanged(() => ShowMenuBar);
            }
        }

        int m_nMax = 100;

        int m_nMin;

        float m_fProgress;

        /// <summary>
        /// True until Progress is first set, so the indicator starts out indeterminate.
        /// </summary>
        bool m_indeterminate = true;

        /// <summary>
        /// Cleared by Cancel and never set back in this class, so CanProgress stays false once
        /// canceled.
        /// </summary>
        bool m_bCanProgress = true;

        public bool Indeterminate
        {
            get { return m_indeterminate; }
            set
            {
                m_indeterminate = value;
                this.RaisePropertyChanged(() => Indeterminate);
            }
        }

        public IndicatorType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
                // Circle shows only the circle, and every other value, here Bar, shows only the
                // bar; each visibility setter also raises its own Is...Visible change.
                if (m_type == IndicatorType.Circle)
                {
                    ProgressBarVisibilty = RenvirioVisibility.Invisible;
                    ProgressCircleVisibilty = RenvirioVisibility.Visible;
                }
                else
                {
                    ProgressBarVisibilty = RenvirioVisibility.Visible;
                    ProgressCircleVisibilty = RenvirioVisibility.Invisible;
                }
                this.RaisePropertyChanged(() => Type);
                this.RaisePropertyChanged(() => IsCircleVisible);
            }
        }



        public bool Canceled { get; set; }

        public bool IsClosed { get; set; }

        public bool IsCircleVisible
        {
            // True only when the type is Circle and the circle visibility is Visible; for example,
            // Type Bar with a visible circle still yields false.
            get { return m_type == IndicatorType.Circle && m_eProgressCircleVisibilty == RenvirioVisibility.Visible; }
        }

        public bool IsBarVisible
        {
            get { return m_type == IndicatorType.Bar && m_eProgressBarVisibilty == RenvirioVisibility.Visible; }
        }

        /// <summary>
        /// Closes the dialog, as Close does.
        /// </summary>
        public IMvxCommand TryCloseCommand
        {
            // Created on first read and then cached, so bindings get the same command instance
            // each time.
            get { return m_CmdTryClose ?? (m_CmdTryClose = new MvxCommand(Close)); }
        }

        IMvxCommand m_CmdTryClose;

        public void Close()
        {
            // Set on the calling thread before the dispatch, so IsClosed is already true while
            // OnClose is still queued for the main thread.
            IsClosed = true;
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    if (OnClose != null)
                    {
                        OnClose(this, System.EventArgs.Empty);
                    }
                }
                catch (system.Exception e)
                {
                    // Exceptions from OnClose handlers are logged here instead of propagating out
                    // of the dispatched action.
                    log.Error(e);
                } });
        }

        #region IProgressTracker
        /// <summary>
        /// Stored only: no change notification is raised, and Progress checks its range against 0,
        /// not against Min.
        /// </summary>
        public int Min
        {
            get { return m_nMin; }
            set { m_nMin = value; }
        }

        public int Max
        {
            get { return m_nMax; }
            set
            {
                m_nMax = value;
                this.RaisePropertyChanged(() => Max);
            }
        }

        /// <summary>
        /// Message1 and Message2 forward to BeforeProgessInfo and AfterProgressInfo, so change
        /// notifications are raised under those names, not under Message1 or Message2.
        /// </summary>
        public string Message1
        {
            get { return BeforeProgessInfo; }
            set { BeforeProgessInfo = value; }
        }

        public string Message2
        {
            get { return AfterProgressInfo; }
            set { AfterProgressInfo = value; }
        }

        public float Progress
        {
            get { return m_fProgress; }
            set
            {
                m_fProgress = value;
                // Outside 0..Max the progress counts as indeterminate; with Max 100, values of 50
                // or 100 are determinate, while 150 or -1 switch Indeterminate on.
                Indeterminate = (m_fProgress > Max || m_fProgress < 0);
                this.RaisePropertyChanged(() => Progress);
            }
        }

        public void Cancel()
        {
            try
            {
                this.Canceled = true;
                // Both flags are set before the event is raised, so handlers already see Canceled
                // true and CanProgress false.
                m_bCanProgress = false;
                if (OnCancelButtonClick != null)
                {
                    OnCancelButtonClick(this, EventArgs.Empty);
                }
            }
            catch (Exception e)
            {
                log.Error(e);

            }
        }

        /// <summary>
        /// Returns false once Cancel has run, and true otherwise.
        /// </summary>
        public bool CanProgress()
        {
            return m_bCanProgress;
        }

        #endregion
    }
}
