using System;
using Newtonsoft.Json;

using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    #region AutoConnect RTK

    /// <summary>
    /// This is for auto connect RTK item.
    /// </summary>
    public class RTKAutoConnectItem : SelectableListViewItem
    {
        IRenvirioApplication zcApp = DependencyService.Get<IRenvirioApplication>();

        /// <summary>
        /// RTK profile.
        /// </summary>
        private IRealtimeProfileManager profileManager = null;

        bool m_bAutoConnect; // Keep the state, whether enable or disable auto-connect

        /// <summary>
        /// Constructor.
        /// </summary>
        public RTKAutoConnectItem()
        {
            try
            {
                // Get profile of current engine
                profileManager = (zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Propety of whether auto connect or not.
        /// </summary>
        public bool AutoConnect
        {
            get
            {
                return m_bAutoConnect;
            }
            set
            {
                m_bAutoConnect = value;
                RaisePropertyChanged(() => AutoConnect);

                Save();
            }
        }

        private void Save()
        {
            try
            {
                IRealtimeProfile profile = profileManager.CurrentProfile;
                profile.AutoConnect = AutoConnect;
                profile.Save();
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Logger.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(RTKAutoConnectItem));
    }
    #endregion
}
