/*
 * Final wizard page for an internet RTK correction profile. Parameters hands it the wizard dialog
 * and the profile, and the base class then loads that profile's correction settings. Moving
 * forward takes two passes, controlled by m_bShowStatusPage. While the flag is set, Deactivate
 * shows a task tracker for the profile's device and blocks navigation. When the tracker closes,
 * the flag is cleared and Deactivate runs again; this time it saves the profile, makes it the
 * manager's current profile, publishes a profiles-changed message and lets the wizard finish.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;
using Xamarin.Forms;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using ALRINOR.Renvirio.AppCore;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// The view model for RTK Base Setup details page.
    /// </summary>
    internal class InternetRTKDetailsViewModel : InternetRTKPropertiesViewModel, IWizardPage
    {
        private string m_strTitle = Strings.RTKCorrectionDetails;
        private object[] m_arrParams;
        /// <summary>
        /// Set by Activate. While true, the next forward Deactivate shows the device tracker
        /// instead of committing the profile; it is cleared when the tracker closes so that the
        /// follow-up Deactivate commits.
        /// </summary>
        private bool m_bShowStatusPage;
        /// <summary>
        /// Taken from Parameters; its Finish command closes the wizard once the profile has been
        /// committed.
        /// </summary>
        private IWizardDialog m_wizDlg;
        /// <summary>
        /// Resolved once, when the view model is created. Its SurveyEngine is cast to
        /// IGNSSSurveyEngine2 to reach the profile manager.
        /// </summary>
        private IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();

        #region Constructor(s)
        public InternetRTKDetailsViewModel()
        {
        }
        #endregion Constructor(s)

        #region private method(s)

        /// <summary>
        /// Runs when the tracker dialog closes. A Cancel result leads to a save confirmation. Any
        /// other result saves the profile here and then calls Deactivate, which, with the flag now
        /// cleared, saves again and publishes the change before the wizard finishes.
        /// </summary>
        private async void vmStatusIndicator_OnClosed(DialogViewResult result)
        {
            try
            {
                m_bShowStatusPage = false;
                if (result == DialogViewResult.Cancel)
                {
                    ConfirmationDialogViewModel m_dlgConfirmReset = new ConfirmationDialogViewModel();
                    m_dlgConfirmReset.Title = Strings.SaveProfile;
                    m_dlgConfirmReset.Message = Strings.RTKFailSaveProfile;
                    ((IDialogEvents)m_dlgConfirmReset).OnClosed += DlgConfirmSave_OnClosed;
                    // This timer is workaround for view not closing properly problem
                    await Task.Delay(1500).ContinueWith((obj) =>
                    {
                        ShowPopup<ConfirmationDialogViewModel>(m_dlgConfirmReset);
                    });
                }
                else
                {
                    // An empty description falls back to the generic internet profile name, so the
                    // saved profile has a name.
                    if (string.IsNullOrEmpty(Profile.Description))
                    {
                        Profile.Description = Strings.InternetProfile;
                    }
                    Profile.Active = true;
                    Profile.Save();
                    IRealtimeProfileManager oProfileManager = (m_zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
                    // The profile is inserted at index 0 only when the manager does not know its
                    // ID yet, so revisiting the page does not add it twice.
                    if (oProfileManager.QueryProfile(Profile.ID) == null)
                        oProfileManager.InsertProfile(0, Profile);
                    oProfileManager.CurrentProfile = Profile;

                    Deactivate(PageNavigationType.Forward);
                    m_wizDlg.Finish.Execute();
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// OK on the save confirmation commits through Deactivate (the flag is already false) and
        /// finishes the wizard. Any other answer re-arms the flag, so the next forward attempt
        /// shows the tracker again.
        /// </summary>
        private void DlgConfirmSave_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    Deactivate(PageNavigationType.Forward);
                    m_wizDlg.Finish.Execute();
                }
                else
                {
                    m_bShowStatusPage = true;
                }
            }
            catch(Exception ex)
            {
                log.Error(null, ex);
            }
        }
        #endregion

        #region IWizardPage Members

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
        /// Each activation re-arms the tracker step for the next forward navigation.
        /// </summary>
        public void Activate()
        {
            m_bShowStatusPage = true;
        }

        /// <summary>
        /// Returns whether navigation may proceed. Navigation that isn't Forward returns true with
        /// no changes, and an exception is logged and blocks navigation.
        /// </summary>
        public bool Deactivate(PageNavigationType eType)
        {
            try
            {
                if (eType == PageNavigationType.Forward)
                {
                    if (m_bShowStatusPage)
                    {
                        // The profile's device is followed as an ITaskTracker. AutoCloseOnFinish
                        // lets the tracker close itself, and so raise OnClosed, once the task
                        // ends.
                        TaskTrackerViewModel vmStatusIndicator = new TaskTrackerViewModel(Profile.Device as ITaskTracker);
                        vmStatusIndicator.AutoCloseOnFinish = true;
                        vmStatusIndicator.OnClosed += vmStatusIndicator_OnClosed;

                        CompositeDialogViewModel dlgCompositeView = new CompositeDialogViewModel();
                        dlgCompositeView.CloseOnBackgroundClick = false;
                        dlgCompositeView.Content = vmStatusIndicator;
                        // The outer dialog's buttons are forwarded to the tracker: OK applies and
                        // any other result cancels.
                        dlgCompositeView.OnClosed += (DialogViewResult result) =>
                        {
                            if (result == DialogViewResult.OK)
                            {
                                vmStatusIndicator.Apply.Execute(null);
                            }
                            else
                            {
                                vmStatusIndicator.Cancel.Execute(null);
                            }
                        };
                        ShowPopup<CompositeDialogViewModel>(dlgCompositeView);
                        // Navigation is blocked here; the page is left later from
                        // vmStatusIndicator_OnClosed.
                        return false;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(Profile.Description))
                        {
                            Profile.Description = Strings.InternetProfile;
                        }
                        Profile.Active = true;
                        Profile.Save();
                        IRealtimeProfileManager oProfileManager = (m_zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
                        if (oProfileManager.QueryProfile(Profile.ID) == null)
                            oProfileManager.InsertProfile(0, Profile);
                        oProfileManager.CurrentProfile = Profile;

                        // Tells messenger subscribers that the set of RTK profiles has changed.
                        Mvx.Resolve<IMvxMessenger>().Publish(new MvxNotificationMessage(this, MvxNotificationMessage.MessageId.RTKProfilesHasChanged));

                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                log.Error(null, ex);
                return false;
            }

            return true;
        }

        public bool HasWizard()
        {
            return false;
        }

        /// <summary>
        /// The array is scanned by type, and if several items match, the last one of each type
        /// wins. A null array throws inside the loop, and the error is only logged.
        /// </summary>
        public object[] Parameters
        {
            get { return m_arrParams; }
            set
            {
                m_arrParams = value;

                try
                {
                    foreach (var item in m_arrParams)
                    {
                        if (item is IWizardDialog)
                        {
                            m_wizDlg = item as IWizardDialog;
                        }

                        if (item is IRealtimeProfile)
                        {
                            Profile = item as IRealtimeProfile;
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(null, ex );
                }
            }
        }

        public IWizard Wizard
        {
            get { return null; }
        }

        #endregion
    }
}
