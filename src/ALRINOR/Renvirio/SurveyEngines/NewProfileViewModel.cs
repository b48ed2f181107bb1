/*
 * Supplies the profile-details step of a realtime profile wizard. It edits the name and
 * description of an IRealtimeProfile handed in through Parameters and checks them when the user
 * moves forward. Parameters must be set before Name or Description is bound, since both read and
 * write straight through to the held profile. On forward navigation Deactivate rejects an empty or
 * already used name with a popup. Otherwise it starts a background disconnect of realtime
 * corrections on the survey engine and lets the wizard advance. The page has no sub-wizard of its
 * own.
 */
using log4net;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.GNSS.Realtime;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
        internal class NewProfileViewModel : BaseViewModel, IWizardPage
        {
                // Field
                string m_strName;
                string m_strTitle = Strings.ProfileDetails;
                object[] m_arrParams;
                string m_strDescription;
                IRealtimeProfile m_rtkProfile;
                private string m_strHintName = Strings.HintProfileName;
                private string m_strHintDescription = Strings.HintProfileDescription;
                private MvxCommand<ListItem> m_showSettingsCmd;

                static readonly ILog log = LogManager.GetLogger (typeof(NewProfileViewModel));

                private IRenvirioApplication mRenvirioConnectApp = DependencyService.Get<IRenvirioApplication> ();

                private IRealtimeProfileManager m_realtimeProfileManager;

                public NewProfileViewModel ()
                {
                        try
                        {
                                // The profile manager is fetched once, here, through the survey
                                // engine. A failure is logged rather than thrown, so the page is
                                // still created.
                                m_realtimeProfileManager = (mRenvirioConnectApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
                        }
                        catch ( Exception ex )
                        {
                                log.Error(null, ex);
                        }
                }

                /// <summary>
                /// Writes go straight into the held profile object, so any other code holding that
                /// same profile sees the edited name at once, not only when the wizard ends.
                /// </summary>
                public string Name
                {
                        get
                        {
                                return m_rtkProfile.Name;
                        }
                        set
                        {
                                m_rtkProfile.Name = value;
                                base.RaisePropertyChanged(() => this.Name);
                        }
                }

                public string Description
                {
                        get
                        {
                                return m_rtkProfile.Description;
                        }
                        set
                        {
                                m_rtkProfile.Description = value;
                                base.RaisePropertyChanged(() => this.Description);
                        }
                }

                /// <summary>
                /// The dialog's cancel button is collapsed, so the user can only acknowledge the
                /// message.
                /// </summary>
                private void ShowErrorMessage ( string strMsg )
                {
                        ConfirmationDialogViewModel model = new ConfirmationDialogViewModel
                        {
                                CancelVisibility = RenvirioVisibility.Collapsed,
                                Title = Strings.CreateProfile,
                                Message = strMsg
                        };
                        base.ShowPopup<ConfirmationDialogViewModel> ( model );
                }

                

                public string Title
                {
                        get
                        {
                                return m_strTitle;
                        }
                        set
                        {
                                m_strTitle = value;
                                base.RaisePropertyChanged(() => this.Title);
                        }
                }

                public void Activate ()
                {
                }

                /// <summary>
                /// Returning false keeps the wizard on this page. Only forward navigation is
                /// validated; going back, or any other navigation type, returns true with no
                /// checks.
                /// </summary>
                public bool Deactivate ( PageNavigationType eType )
                {
                        if ( eType == PageNavigationType.Forward )
                        {
                                if ( String.IsNullOrEmpty ( m_rtkProfile.Name ) )
                                {
                                        ShowErrorMessage ( Strings.MsgProfileNameRequired );
                                        return false;
                                }
                                // The manager's existence check receives the profile's ID as well
                                // as its name.
                                if ( m_realtimeProfileManager.ProfileExists ( m_rtkProfile.ID, m_rtkProfile.Name ) )
                                {
                                        ShowErrorMessage ( Strings.MsgProfileExists );
                                        return false;
                                }
                                // The disconnect runs on a thread-pool task that is not awaited,
                                // so true is returned at once and navigation does not wait for it.
                                // Any error from the disconnect only reaches the log.
                                new TaskFactory ().StartNew ( () => {
                                    try
                                    {
                                            (mRenvirioConnectApp.SurveyEngine as IGNSSRealtimeCorrections).Disconnect ();
                                    }
                                    catch ( Exception ex )
                                    {
                                            log.Error ( ex );
                                    }
                                });
                        }
                        return true;
                }

                /// <summary>
                /// No further wizard follows this page, which matches the null Wizard property
                /// below.
                /// </summary>
                public bool HasWizard ()
                {
                        return false;
                }

                public object[] Parameters
                {
                        get
                        {
                                return m_arrParams;
                        }
                        set
                        {
                                m_arrParams = value;
                                // The whole array is kept as given. If it holds several
                                // IRealtimeProfile entries, the last one wins. A null array throws
                                // inside the loop; that is logged and the earlier profile stays in
                                // place.
                                try
                                {
                                        foreach ( object param in m_arrParams )
                                        {
                                                if ( param is IRealtimeProfile )
                                                {
                                                        m_rtkProfile = param as IRealtimeProfile;
                                                }
                                        }
                                }
                                catch ( Exception ex )
                                {
                                        log.Error ( null, ex );
                                }
                        }
                }

                public event PageValidationEvents.OnErrorEventHandler OnError;

                // IWizardPage Members
                public IWizard Wizard
                {
                        get { return null; }
                }
        }

}
