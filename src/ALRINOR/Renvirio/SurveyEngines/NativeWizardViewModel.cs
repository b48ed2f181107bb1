using System;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// View model of a wizard shown by native views: the wizard, the index of the page shown, and
    /// the close request the wizard raises when it leaves its first page backwards.
    /// </summary>
    internal class NativeWizardViewModel : MvxViewModel
    {
        private int m_iCurrentPageIndex;

        public IWizard Wizard { get; set; }

        public int CurrentPageIndex
        {
            get { return m_iCurrentPageIndex; }
            set { m_iCurrentPageIndex = value; RaisePropertyChanged(() => CurrentPageIndex); }
        }

        public Action RequestClose;
    }
}
