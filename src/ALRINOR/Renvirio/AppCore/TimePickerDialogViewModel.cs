/*
 * Backs a time-picker dialog whose chosen TimeSpan is held in Time. Each menubar command raises
 * OnPreClosing first and then OnClosed with the same result, so subscribers get a notice before
 * the final close notification. Handler exceptions are logged and swallowed; if an OnPreClosing
 * handler throws, OnClosed is not raised for that press. The dialog neither writes settings nor
 * closes itself.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.AppCore
{
    public class TimePickerDialogViewModel : MvxViewModel, IDialogViewModel, IDialogEvents
    {
        #region Fields

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private TimeSpan m_time;
        private OkCancelMenubarViewModel m_acceptCancelMenubarViewModel;

        #endregion Fields

        #region Constructors

        public TimePickerDialogViewModel() : base()
        {
            // The title comes from the DatePickerDialogTitle resource.
            Title = Strings.DatePickerDialogTitle;


            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();

            AcceptCancelMenubarViewModel.Apply = new MvxCommand(() =>
            {
                // OnPreClosing must be raised before OnClosed; both sit in one try block, so an
                // exception in the first skips the second.
                try
                {
                    if (OnPreClosing != null)
                    {
                        OnPreClosing(DialogViewResult.OK);
                    }

                    if (OnClosed != null)
                    {
                        OnClosed(DialogViewResult.OK);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });

            AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() =>
            {
                // Same order and exception handling as Apply, with Cancel as the result.
                try
                {
                    if (OnPreClosing != null)
                    {
                        OnPreClosing(DialogViewResult.Cancel);
                    }

                    if (OnClosed != null)
                    {
                        OnClosed(DialogViewResult.Cancel);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });
        }

        #endregion Constructors

        #region Properties

        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel
        {
            get { return m_acceptCancelMenubarViewModel; }
            set
            {
                m_acceptCancelMenubarViewModel = value;
                RaisePropertyChanged(() => AcceptCancelMenubarViewModel);
            }
        }


        /// <summary>
        /// Defaults to TimeSpan.Zero until a caller or the view sets it, and the result type does
        /// not change it.
        /// </summary>
        public TimeSpan Time
        {
            get
            {
                return m_time;
            }
            set
            {
                m_time = value;
                RaisePropertyChanged(() => Time);
            }
        }

        public ICommand Apply { get; private set; }

        public ICommand Cancel { get; private set; }

        /// <summary>
        /// Message and Title are plain auto-properties with no change notification, so they should
        /// be set before the view binds.
        /// </summary>
        public string Message { get; set; }

        public string Title { get; set; }

        #endregion

        #region Events

        public event DialogEvents.OnClosedEventHandler OnClosed;
        /// <summary>
        /// Raised before OnClosed by both commands with the same result.
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnPreClosing;

        #endregion Events
    }
}
