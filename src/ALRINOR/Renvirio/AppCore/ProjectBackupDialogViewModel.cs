/*
 * Shows a project-backup notice with a single button. The constructor hides Cancel on the menubar
 * and sets the title from the string resources, so the visible way out is OK, which raises
 * OnClosed. DoNotShowAgain is a bound checkbox value that this class only stores and announces;
 * nothing here saves it.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using System;
using System.Reflection;

namespace ALRINOR.Renvirio.AppCore
{
    public class ProjectBackupDialogViewModel : MvxViewModel, IDialogEvents
    {
        #region Fields

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_title;
        private bool m_DoNotShowAgain;

        #endregion

        #region Constructors

        public ProjectBackupDialogViewModel() : base()
        {
            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();

            AcceptCancelMenubarViewModel.Apply = new MvxCommand(() =>
            {
                InvokeOnClosed(DialogViewResult.OK);
            });

            // The Cancel command stays wired although its button is hidden, so executing it still
            // raises OnClosed with Cancel.
            AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() => 
            {
                InvokeOnClosed(DialogViewResult.Cancel);
            });

            // Set after both commands exist, on the menubar this instance owns.
            AcceptCancelMenubarViewModel.IsCancelVisible = false;
            Title = AppCore.Strings.ProjectBackUp;
        }

        #endregion Constructors

        #region Properties

        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }
        public string Title
        {
            get { return m_title; }
            set
            {
                m_title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// Starts as false for every new instance because no saved value is read here.
        /// </summary>
        public bool DoNotShowAgain
        {
            get { return m_DoNotShowAgain; }
            set
            {
                m_DoNotShowAgain = value;
                RaisePropertyChanged(() => DoNotShowAgain);
            }
        }

        #endregion

        #region Events

        public event DialogEvents.OnClosedEventHandler OnClosed;
        /// <summary>
        /// A handler exception is logged and swallowed, so the OK command never throws.
        /// </summary>
        protected virtual void InvokeOnClosed(DialogViewResult result)
        {
            try
            {
                DialogEvents.OnClosedEventHandler handler = OnClosed;
                if (handler != null)
                {
                    // Event will be null if there are no subscribers
                    handler(result);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion Events
    }
}
