/*
 * Drives a multi-page wizard dialog in which a page may open its own nested wizard, so one
 * Next/Previous flow runs through a tree of wizards. Each wizard in play is tracked in a list,
 * with its current page and its parent's list index, while a stack records every page shown so
 * that Previous can retrace the exact path. Next walks forward through the current wizard, then
 * climbs to parent wizards when one runs out. Previous pops the stack and drops a nested wizard
 * when its first page is left. The button text and visibility are recomputed on each move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;

using log4net;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio.SurveyEngines
{
    class WizardViewModel: BaseViewModel, IWizardDialog
    {
        IRealtimeProfileManager m_ProfileManager;

        /// <summary>
        /// One visited page: which wizard it belongs to (index into m_lstWizardInfo) and its
        /// position in that wizard's Pages.
        /// </summary>
        private class PageInfo
        {
            public int nInfoIndex;
            public int nPageIndex;
            public IWizardPage Page;

            public PageInfo()
            { }

            public PageInfo(int nInfo, int nPage, IWizardPage wp)
            {
                Page = wp;
                nInfoIndex = nInfo;
                nPageIndex = nPage;
            }
        }

        /// <summary>
        /// Navigation state for one wizard in the tree. nParentInfoIndex stays -1 only for the
        /// root, which is what ends the upward search in GetNextPage.
        /// </summary>
        private class WizardInfo
        {
            public IWizard wiz;
            /// <summary>
            /// Position of the page last reached in wiz.Pages; GetPreviousPage moves it back as
            /// pages are popped.
            /// </summary>
            public int nCurrentPageIndex;
            public int nParentInfoIndex = -1;

            private WizardInfo()
            { }

            public WizardInfo(IWizard wz)
            {
                wiz = wz;
            }

            public WizardInfo(int index, IWizard wz)
            {
                wiz = wz;
                nParentInfoIndex = index;
            }
        }

        /// <summary>
        /// History of shown pages, top is the page on screen; its count decides whether Previous
        /// stays visible.
        /// </summary>
        private Stack<PageInfo> m_stkPageInfo = new Stack<PageInfo>();
        /// <summary>
        /// Index 0 is always the root wizard set through Wizard; nested wizards are appended as
        /// their owning page is passed with Next.
        /// </summary>
        private List<WizardInfo> m_lstWizardInfo = new List<WizardInfo>();

        /// <summary>
        /// Field initializers run before this body, so m_zcApp is already resolved when the survey
        /// engine is read. Any failure is only logged, which leaves the dialog with whatever state
        /// was set up to that point.
        /// </summary>
        public WizardViewModel()
        {
            try
            {
                m_ProfileManager = (m_zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
                Wizard = new NewProfileWizard();
                // The new wizard receives this dialog and a fresh profile as its parameters;
                // assigning Wizard first resets the wizard list to that single root.
                Wizard.Parameters = new object[2] { this, m_ProfileManager.CreateProfile() };

                PreviousViewText = PreviousButtonText;
                NextViewText = NextButtonText;

                // Shows the root's first page and seeds the history stack with it.
                RunWizard();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #region Public properties

        string m_strTitle = null;
        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; RaisePropertyChanged(() => Title); }
        }

        bool m_bIsNextEnabled = false;
        public bool IsNextEnabled
        {
            get { return m_bIsNextEnabled; }
            set { m_bIsNextEnabled = value; RaisePropertyChanged(() => IsNextEnabled); }
        }

        bool m_bIsPreviousEnabled = false;
        public bool IsPreviousEnabled
        {
            get { return m_bIsPreviousEnabled; }
            set { m_bIsPreviousEnabled = value; RaisePropertyChanged(() => IsPreviousEnabled); }
        }

        bool m_bIsPreviousVisible = false;
        public bool IsPreviousVisible
        {
            get { return m_bIsPreviousVisible; }
            set { m_bIsPreviousVisible = value; RaisePropertyChanged(() => IsPreviousVisible); }
        }

        string m_strPreviousBtnText = null;
        public string PreviousViewText
        {
            get { return m_strPreviousBtnText; }
            set { m_strPreviousBtnText = value; RaisePropertyChanged(() => PreviousViewText); }
        }

        string m_strNextBtnText = null;
        public string NextViewText
        {
            get { return m_strNextBtnText; }
            set { m_strNextBtnText = value; RaisePropertyChanged(() => NextViewText); }
        }

        IWizardPage m_wizPageCurrent = null;
        public IWizardPage CurrentWizardPage
        {
            get { return m_wizPageCurrent; }
            set
            {
                m_wizPageCurrent = value;
                RaisePropertyChanged(() => CurrentWizardPage);
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Does nothing here; it is virtual so a derived class can display the view for the given
        /// page type.
        /// </summary>
        public virtual void ShowPage(Type type)
        {
        }

        private string PreviousButtonText
        {
            get { return @"< " + Strings.PreviousButtonText; }
        }

        private string NextButtonText
        {
            get { return Strings.NextButtonText + @" >"; }
        }

        /// <summary>
        /// Returns the top of the history without removing it, or null when nothing has been shown
        /// yet.
        /// </summary>
        private PageInfo GetCurrentPage()
        {
            if (m_stkPageInfo.Count == 0)
                return null;

            return m_stkPageInfo.Peek();
        }

        /// <summary>
        /// Advances within the given wizard if it has pages left; otherwise asks its parent,
        /// recursing up to -1 and returning null. Example: root with 3 pages, sub-wizard with 2
        /// opened from root page 1. From sub page 1, GetNextPage(1) finds no page left, recurses to
        /// GetNextPage(0), and root goes from page 1 to page 2. From root page 2 the search reaches
        /// -1 and returns null.
        /// </summary>
        private PageInfo GetNextPage(int nInfoIndex)
        {
            if (nInfoIndex < 0)
                return null;

            // if not top package, goto next package to check next page
            if (m_lstWizardInfo[nInfoIndex].nCurrentPageIndex < (m_lstWizardInfo[nInfoIndex].wiz.Pages.Count-1))
            {
                m_lstWizardInfo[nInfoIndex].nCurrentPageIndex++;
                IWizardPage wp = m_lstWizardInfo[nInfoIndex].wiz.Pages[m_lstWizardInfo[nInfoIndex].nCurrentPageIndex];
                return new PageInfo(nInfoIndex, m_lstWizardInfo[nInfoIndex].nCurrentPageIndex, wp);
            }

            return GetNextPage(m_lstWizardInfo[nInfoIndex].nParentInfoIndex);
        }

        /// <summary>
        /// Removes the current page, steps its wizard's index back, then resyncs the page now on
        /// top so that its wizard's index matches where it was shown.
        /// </summary>
        private PageInfo GetPreviousPage()
        {
            if (m_stkPageInfo.Count == 0)
                return null;

            PageInfo pi = m_stkPageInfo.Pop();
            if (pi != null)
            {
                // this page is not first page of this package
                if (m_lstWizardInfo[pi.nInfoIndex].nCurrentPageIndex > 0)
                    m_lstWizardInfo[pi.nInfoIndex].nCurrentPageIndex--;
            }

            if (m_stkPageInfo.Count == 0)
                return null;

            PageInfo ppi = m_stkPageInfo.Peek();
            // Needed because the wizard may have been advanced past this page before, and
            // GetNextPage continues from nCurrentPageIndex.
            m_lstWizardInfo[ppi.nInfoIndex].nCurrentPageIndex = ppi.nPageIndex;

            return ppi;
        }

        /// <summary>
        /// True only when every wizard in the list sits on its last page, so a nested wizard that
        /// is not finished keeps the Finish text hidden.
        /// </summary>
        private bool IsFinishButtonActive()
        {
            for (int i = 0; i < m_lstWizardInfo.Count; ++i)
            {
                // if wizard's page is not at last page
                // then not enable finish button
                if (m_lstWizardInfo[i].nCurrentPageIndex < (m_lstWizardInfo[i].wiz.Pages.Count-1))
                    return false;
            }

            return true;
        }
        #endregion
        #region Command methods
        private void CancelWizard()
        {
        }

        private async void FinishWizard()
        {
          await Close().ContinueWith(async (t) =>{
            await Task.Delay(1000);
            InvokeOnMainThread(async () => {
              await this.Close();
            }
            )
            ;
          });
        }

        private void GoToNextPage()
        {
            try
            {
                PageInfo ppi = GetCurrentPage();
                if (ppi == null)
                    return;

                // will not go next page if user does not have specific actions
                if (!m_wizPageCurrent.Deactivate(PageNavigationType.Forward))
                    return;

                PageInfo pi = null;
                object[] objParams = Wizard.Parameters;

                // A page without its own wizard continues the normal sequence; one with a wizard
                // enters that wizard's first page instead.
                if (!ppi.Page.HasWizard())
                {
                    pi = GetNextPage(ppi.nInfoIndex);
                }
                else
                {
                    IWizard iww = ppi.Page.Wizard;
                    // for organized wizard packages infomation later
                    m_lstWizardInfo.Add(new WizardInfo(ppi.nInfoIndex, iww));

                    // start the newest wizard
                    pi = new PageInfo(m_lstWizardInfo.Count-1, 0,
                        m_lstWizardInfo[m_lstWizardInfo.Count-1].wiz.Pages[0]);

                    // Pages of the nested wizard get that wizard's parameters, not the root's.
                    objParams = iww.Parameters;
                }

                // No page is left anywhere in the tree, so the dialog closes instead of moving.
                if (pi == null)
                {
                    // hide itself(close)
                    Close(this);
                    return;
                }

                CurrentWizardPage = pi.Page;

                Title = m_wizPageCurrent.Title;
                m_wizPageCurrent.Parameters = objParams;
                m_wizPageCurrent.Activate();
                // Pushed only after activation, so the stack top and CurrentWizardPage agree when
                // Previous runs.
                m_stkPageInfo.Push(pi);
                ShowPage(m_wizPageCurrent.GetType());

                IsPreviousVisible = true;

                // check this wizard no more package and it comes to last page
                // or the last page of top package
                if (!m_wizPageCurrent.HasWizard() && IsFinishButtonActive())
                {
                    //first Page and last Page
                    if (Wizard.Count == 1)
                    {
                        NextViewText = Strings.Ok;
                    }
                    else
                    {
                        NextViewText = Strings.FinishButtonText;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void GoToPreviousPage()
        {
            try
            {
                PageInfo ppi = GetCurrentPage();
                if (ppi == null)
                    return;

                // when return back, should undo something
                if (!m_wizPageCurrent.Deactivate(PageNavigationType.Backward))
                    return;
                     
                // Null when no earlier page remains, in which case the current page stays
                // displayed.
                PageInfo pi = GetPreviousPage();
                if (pi == null)
                    return;

                CurrentWizardPage = pi.Page;

                Title = m_wizPageCurrent.Title;
                m_wizPageCurrent.Parameters = Wizard.Parameters;
                //previous page no need to remount
                ShowPage(m_wizPageCurrent.GetType());

                // Leaving page 0 of the newest nested wizard for a page of another wizard drops
                // that wizard's entry. Example: from sub page 0 (info 1) back to root page 1 (info
                // 0), entry 1 is removed, so the next Next appends a fresh one instead of a second
                // copy.
                if (ppi.nInfoIndex != pi.nInfoIndex &&
                    ppi.nInfoIndex == (m_lstWizardInfo.Count-1) &&
                    ppi.nPageIndex == 0)
                {
                    m_lstWizardInfo.RemoveAt(m_lstWizardInfo.Count-1);
                }

                // Any backward move leaves at least one page ahead, so Next is re-enabled and
                // reset from Ok/Finish to its normal text.
                IsNextEnabled = true;
                NextViewText = NextButtonText;

                if (m_stkPageInfo.Count == 1)
                    IsPreviousVisible = false;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Displays the root wizard's first page and records it as the bottom of the history; it
        /// needs Wizard to have been set first.
        /// </summary>
        private void RunWizard()
        {
            try
            {
                CurrentWizardPage = m_lstWizardInfo[0].wiz.Pages[0];

                IsPreviousVisible = false;

                // A single-page root whose page opens no nested wizard can finish at once, so the
                // first button already shows Ok or Finish.
                if (m_lstWizardInfo == null ||
                    (m_lstWizardInfo[0].wiz.Pages.Count <= 1 && !m_wizPageCurrent.HasWizard()))
                {
                    if (Wizard.Count == 1)
                    {
                        NextViewText = Strings.Ok;
                    }
                    else
                    {
                        NextViewText = Strings.FinishButtonText;
                    }
                }
                else
                {
                    NextViewText = NextButtonText;
                }

                Title = CurrentWizardPage.Title;
                m_wizPageCurrent.Parameters = Wizard.Parameters;
                ShowPage(m_wizPageCurrent.GetType());

                // Info index 0 and page index 0 mark the root's first page.
                m_stkPageInfo.Push(new PageInfo(0, 0, m_wizPageCurrent));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
         
        #endregion
        #region Commands
        private IMvxCommand m_cmdCancel;
        public IMvxCommand Cancel
        {
            get
            {
                // Each command is created on first read and reused on later reads.
                m_cmdCancel = m_cmdCancel ?? new MvxCommand(CancelWizard);
                return m_cmdCancel;
            }
        }

        private IMvxCommand m_cmdFinish;
        public IMvxCommand Finish
        {
            get
            {
                m_cmdFinish = m_cmdFinish ?? new MvxCommand(FinishWizard);
                return m_cmdFinish;
            }
        }

        private IMvxCommand m_cmdGoToNext = null;
        public IMvxCommand GoToNext
        {
            get
            {
                m_cmdGoToNext = m_cmdGoToNext ?? new MvxCommand(GoToNextPage);
                return m_cmdGoToNext;
            }
        }

        private IMvxCommand m_cmdGoToPrevious = null;
        public IMvxCommand GoToPrevious
        {
            get
            {
                m_cmdGoToPrevious = m_cmdGoToPrevious ?? new MvxCommand(GoToPreviousPage);
                return m_cmdGoToPrevious;
            }
        }

        private IMvxCommand m_cmdRun = null;
        public IMvxCommand Run
        {
            get
            {
                m_cmdRun = m_cmdRun ?? new MvxCommand(RunWizard);
                return m_cmdRun;
            }
        }

        #endregion

        #region IWizardDialog
        public IWizard Wizard
        {
            get
            {
                // Reading this before any assignment throws, since the list starts empty.
                return m_lstWizardInfo[0].wiz;
            }
            set
            {
                // Assigning a wizard discards all nested wizards and their positions.
                m_lstWizardInfo.Clear();
                m_lstWizardInfo.Add(new WizardInfo(value));
            }
        }

        #endregion

        private static ILog log = LogManager.GetLogger(typeof(WizardViewModel));

        IRenvirioApplication m_zcApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();
    }
}
