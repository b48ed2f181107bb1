/*
 * Progress dialog state that also serves as an IProgressTracker. The tracker's Message1 and
 * Message2 write through to BeforeProgressInfo and AfterProgressInfo, which raise change
 * notification for the view. Min, Max and Progress are plain auto-properties that raise nothing.
 * Cancel clears a flag that CanProgress reports.
 */
using MvvmCross.Core.ViewModels;
using ALRINOR.SystemUtilities;
using System;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Class for ProgressDialogViewModel ViewModel.
    /// </summary>
    public class ProgressDialogViewModel : MvxViewModel, IProgressTracker
	{
		public ProgressDialogViewModel()
		{

		}
        private string m_strTitle;
        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; RaisePropertyChanged(() => Title); }
        }
        private bool m_bProgressVisible = true;
        public bool ProgressVisible
        {
            set
            {
                m_bProgressVisible = value;
                RaisePropertyChanged(() => ProgressVisible);
            }
            get
            {
                return m_bProgressVisible;
            }
        }

        private string m_strBeforeProgressInfo;
        public string BeforeProgressInfo
        {
            get { return m_strBeforeProgressInfo; }
            set { m_strBeforeProgressInfo = value; RaisePropertyChanged(() => BeforeProgressInfo); }
        }

        private string m_strAfterProgressInfo;
        public string AfterProgressInfo
        {
            get { return m_strAfterProgressInfo; }
            set { m_strAfterProgressInfo = value; RaisePropertyChanged(() => AfterProgressInfo); }
        }

        /// <summary>
        /// Starts true; Cancel sets it false and nothing here sets it back, so CanProgress stays
        /// false for the rest of this instance's life.
        /// </summary>
        private bool m_bCanProgress=true;
        #region "IProgressTracker Implemetation Ext"
        public int Min
        {
            get;
            set;
        }

        public int Max
        {
            get;
            set;
        }

        public float Progress
        {
            get;
            set;
        }

        public string Message1 
        {
            get
            {
                return BeforeProgressInfo;
            }
            set
            {
                BeforeProgressInfo = value;
            }
        }

        public string Message2
        {
            get
            {
                return AfterProgressInfo;
            }
            set
            {
                AfterProgressInfo = value;
            }
        }

        public void Cancel()
        {
            m_bCanProgress = false;
        }

        public bool CanProgress()
        {
            return m_bCanProgress;
        }
        #endregion
    }
}
