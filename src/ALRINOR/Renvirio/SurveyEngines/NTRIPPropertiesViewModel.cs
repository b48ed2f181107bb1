/*
 * Keeps the choice of server tied to the current real-time profile: selecting a server writes it
 * into the profile's internet connection, saves the profile and sends a DataServerChanged message.
 * On construction it takes the profile from the profile manager and passes it on as this page's
 * parameter. It then finds the list item whose server ID matches the server the connection already
 * uses and selects it, which goes through the same save path. Editing opens the server properties
 * view instead of a popup, and a created-server notification copies the current selection into the
 * connection.
 */
using System;
using System.Windows.Input;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Xamarin.Forms;

using log4net;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.SurveyEngines
{
    internal class NTRIPPropertiesViewModel
        : NTRIPServersViewModel
    {
        IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();
        IRealtimeProfileManager m_ProfileManager;

        static ILog log = LogManager.GetLogger(typeof(NTRIPPropertiesViewModel));
        /// <summary>
        /// Static, so all instances share one token: each new instance unsubscribes the previous
        /// instance's handler before subscribing its own, which leaves only the newest one
        /// subscribed.
        /// </summary>
        public static MvxSubscriptionToken m_mvxSubToken;
        MvxSubscriptionToken m_ownSubToken;
        IRealtimeProfile m_rtProfile;


        public NTRIPPropertiesViewModel()
        {
            try
            {
                this.Title = Strings.RTKDataServer;

                var messenger = Mvx.Resolve<IMvxMessenger>();

                if (m_mvxSubToken != null)
                    messenger.Unsubscribe<MvxNotificationMessage>(m_mvxSubToken);

                m_mvxSubToken = messenger.Subscribe<MvxNotificationMessage>(OnNotificationMessage);
                m_ownSubToken = m_mvxSubToken;


                m_ProfileManager = ((IGNSSSurveyEngine2)m_zcApp.SurveyEngine).ProfileManager;
                m_rtProfile = m_ProfileManager.CurrentProfile;

                // The base Parameters setter picks the profile out of this array and keeps it for
                // the wizard's Deactivate step.
                Parameters = new object[]
                {
                    m_rtProfile
                };


                // The base constructor has already built Items and made the first server active.
                // This loop replaces that choice with the server the profile already uses, matched
                // by ID. If nothing matches, the first server stays active but is not written to
                // the profile. A null connection server throws here and is logged, which leaves
                // the base default.
                IRealtimeDataServer currentDataServer = ((IInternetConnection)m_rtProfile.Device.SourceConnection).Server;
                foreach (NTRIPServerItem itemDataServer in Items)
                {
                    if (((IRealtimeDataServer)itemDataServer.Value).ID == currentDataServer.ID)
                    {
                        SelectDataServer(itemDataServer);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        ~NTRIPPropertiesViewModel()
        {
            try
            {
                if (m_mvxSubToken != null && m_mvxSubToken == m_ownSubToken)
                    Mvx.Resolve<IMvxMessenger>().Unsubscribe<MvxNotificationMessage>(m_mvxSubToken);
            }
            catch { }
        }

        // override base EditDataServer() to show the server properties view
        protected override void EditDataServer()
        {
            try
            {
                this.ShowView<NTRIPServerPropertiesViewModel>();
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }


        // override base SelectDataServer() so we save the current selection immediately in our resources
        protected override void SelectDataServer(NTRIPServerItem itemDataServer)
        {
            try
            {
                // The base call updates the active item and SelectedDataServer before the value is
                // copied into the connection. In multi-selection mode the base leaves
                // SelectedDataServer unchanged, so the same server is written back and saved
                // again.
                base.SelectDataServer(itemDataServer);

                ((IInternetConnection)m_rtProfile.Device.SourceConnection).Server = SelectedDataServer;
                m_rtProfile.Save();
                // Sent through Xamarin.Forms MessagingCenter with this instance as sender,
                // separately from the MvvmCross messenger that carries DataServerCreated.
                MessagingCenter.Send<NTRIPPropertiesViewModel>(this, "DataServerChanged");
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Exposes the base SelectServer command under a second name, so it runs the
        /// SelectDataServer override above.
        /// </summary>
        public ICommand SelectionChanged
        {
            get { return SelectServer; }
        }


        /// <summary>
        /// Writes the current selection into the connection without saving the profile. The save
        /// happens on the next SelectDataServer call or in the wizard's Deactivate step.
        /// </summary>
        private void OnNotificationMessage(MvxNotificationMessage message)
        {
            switch (message.Id)
            {
                case MvxNotificationMessage.MessageId.DataServerCreated:
                    ((IInternetConnection)m_rtProfile.Device.SourceConnection).Server = this.SelectedDataServer;
                    break;
            }
        }
    }
}
