/*
 * Builds the settings list for the current internet RTK profile and keeps its data-server entry
 * current. The constructor reads the profile through the survey engine's profile manager. It puts
 * a data-server item first and an auto-connect item last, then subscribes to two channels that
 * rewrite the server description: the MvvmCross notification messenger and the Xamarin
 * "DataServerChanged" message. Tapping the server item opens the NTRIP properties view on a
 * background task. The tap button stays disabled until shortly after that call returns.
 */
using System;
using System.Windows.Input;

using log4net;

using Xamarin.Forms;

using ALRINOR.Renvirio.Framework;
using MvvmCross.Plugins.Messenger;
using System.Threading.Tasks;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio.SurveyEngines
{
    class InternetProfilePropertiesViewModel : InternetRTKPropertiesViewModel
    {
        #region "Members"

        static ILog log = LogManager.GetLogger(typeof(InternetProfilePropertiesViewModel));

        /// <summary>
        /// Server row of the list. ShowSettingsView recognises it by its Name, and its
        /// IsButtonClickable flag also stops the NTRIP view from being opened twice.
        /// </summary>
        private SelectableListViewItem m_setRTKServer;

        /// <summary>
        /// Kept so the finalizer can unsubscribe from the messenger.
        /// </summary>
        private readonly MvxSubscriptionToken m_mvxSubToken;
        private string m_strTitle;
        MvvmCross.Core.ViewModels.MvxCommand<SelectableListViewItem> m_showSettingsCmd;
        private ICommand m_cmdShowNtripProperties;

        private IRenvirioApplication m_zcApp;
        private IRealtimeProfileManager m_ProfileManager;

        #endregion 

        #region "Properties"

        #region Dialog Handling
        public string Title { get; private set; }
        #endregion
        #endregion

        #region "Constructors"

        public InternetProfilePropertiesViewModel()
        {
            m_strTitle = Strings.RTKCorrectionDetails;
            m_zcApp = DependencyService.Get<IRenvirioApplication>(DependencyFetchTarget.GlobalInstance);

            try
            {
                // Any exception from here on, such as a failed cast or a missing profile, jumps to
                // the catch. It is logged there, and the remaining setup is skipped, so the list
                // may never be built.
                m_ProfileManager = ((IGNSSSurveyEngine2)m_zcApp.SurveyEngine).ProfileManager;        

                Title = Strings.ProfileProperties;

                var mvxMessenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
                m_mvxSubToken = mvxMessenger.Subscribe<MvxNotificationMessage>(OnNotificationMessage);

                IRealtimeProfile currRTKProfile = m_ProfileManager.CurrentProfile;
                // The profile's device source is cast to an internet connection, because its
                // server name fills both items' descriptions.
                var ntripConnection = (IInternetConnection)currRTKProfile.Device.SourceConnection;

                Profile = currRTKProfile;

                // Attach the item to the listview.
                m_cmdShowNtripProperties = new MvvmCross.Core.ViewModels.MvxCommand(ShowNTRIPProperties);

                m_setRTKServer = new SelectableListViewItem()
                {
                    Name = Strings.RTKDataServer,
                    Image = "Menu_Points_Light",
                    Description = ntripConnection.Server.Name,
                    IsButtonVisible = true,
                    IsButtonClickable = true,
                    RadioButtonVisibility = RenvirioVisibility.Hidden,
                    ShowProperties = m_cmdShowNtripProperties,

                };

                var autoConnectItem = new RTKAutoConnectItem()
                {
                    Name = Strings.SBASAutoConnect,
                    Description = ntripConnection.Server.Name,
                    AutoConnect = currRTKProfile.AutoConnect,
                };

                //First insert the settings item, then add the other items.
                m_lstSettingsItems.Insert(0, m_setRTKServer);
                m_lstSettingsItems.Add(autoConnectItem);
                Items = m_lstSettingsItems;

                // The handler ignores the sender and re-reads the server from the profile
                // manager's current profile, so the row shows the manager's state.
                Xamarin.Forms.MessagingCenter.Subscribe<NTRIPPropertiesViewModel>(this, "DataServerChanged",
                    (sender) =>
                    {
                        var connection = (IInternetConnection)m_ProfileManager.CurrentProfile.Device.SourceConnection;
                        m_setRTKServer.Description = connection.Server.Name;
                    });
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Exceptions are swallowed, since an exception escaping a finalizer would end the process.
        /// </summary>
        ~InternetProfilePropertiesViewModel()
        {
            try
            {
                if (m_mvxSubToken != null)
                {
                    MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Unsubscribe<MvxNotificationMessage>(m_mvxSubToken);
                }
            }
            catch
            {

            }
        }
        #endregion
        #region "Methods"

        protected override void ShowSettingsView(SelectableListViewItem settingsItem)
        {
            try
            {
                // Matching is by display name, so any item sharing the server row's Name is routed
                // to the NTRIP view.
                if (settingsItem.Name == m_setRTKServer.Name)
                {
                    ShowNTRIPProperties();
                }
                else
                {
                    base.ShowSettingsView(settingsItem);
                }
            }
            catch(Exception ex)
            {
                log.Error(null, ex);
            }
        }

        private void ShowNTRIPProperties()
        {
            // Clearing the flag before starting work turns further taps into no-ops until it is
            // set again.
            if (m_setRTKServer.IsButtonClickable)
            {
                m_setRTKServer.IsButtonClickable = false;
                TaskFactory factory = new TaskFactory();
                Task task = factory.StartNew(() =>
                {
                    try
                    {
                        ShowView<NTRIPPropertiesViewModel>(null);
                    }
                    catch (Exception ex)
                    {
                        log.Error(null, ex);
                    }
                    // This runs after the try/catch, so the button is re-enabled whether ShowView
                    // succeeded or threw.
                    TaskFactory factory2 = new TaskFactory();
                    Task task2 = factory2.StartNew(async () =>
                    {
                        // For example, a tap opens the view, and about 200 ms after ShowView
                        // returns the button accepts taps again.
                        await Task.Delay(200);
                        m_setRTKServer.IsButtonClickable = true;
                    });
                });

            }
        }

        private void OnNotificationMessage(MvxNotificationMessage message)
        {
            try
            {
                // Only profile-change notifications are handled. If Parameters is not an
                // IRealtimeDataServer, `as` yields null, and reading Name throws into the log
                // below.
                if (message.Id == MvxNotificationMessage.MessageId.RTKProfileChanged)
                {
                    var connection = message.Parameters as IRealtimeDataServer;
                    m_setRTKServer.Description = connection.Name;
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }
        #endregion 
    }
}
