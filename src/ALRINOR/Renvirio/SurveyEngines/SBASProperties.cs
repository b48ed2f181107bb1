/*
 * Builds the one-item settings list for an SBAS profile properties page, showing whether the
 * current real-time profile auto-connects. The constructor reads the auto-connect flag from the
 * survey engine's current profile, then starts a background task that may replace the default
 * "SBAS" description with the device's PPP type.
 */
using System;

using log4net;

using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS.Devices;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// View model for the class SBASProperties.
    /// </summary>
    public class SBASProfilePropertiesViewModel : MvxViewModel
    {
        /// <summary>
        /// Auto connect RTK.
        /// </summary>
        private RTKAutoConnectItem autoConnectItem = null;

        IRealtimeProfileManager profileManager = null; // for Subscriptions info

        IRenvirioApplication zcApp = DependencyService.Get<IRenvirioApplication>(); // for global info

        /// <summary>
        /// Logger.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(SBASProfilePropertiesViewModel));

        /// <summary>
        /// Constructor.
        /// </summary>
        public SBASProfilePropertiesViewModel()
        {
            this.Title = Strings.ProfileProperties;
            bool bAutoConnect = false;
            string strSbasDesc = "SBAS";

            try
            {
                // Get profile of current engine
                profileManager = (zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
                // If the engine is not an IGNSSSurveyEngine2 or has no current profile, the
                // exception is logged and the item is still built with auto-connect off and the
                // "SBAS" description.
                bAutoConnect = profileManager.CurrentProfile.AutoConnect;

                // Getting subscription is time-consuming under serial connection, do this asynchronously
                TaskFactory task = new TaskFactory();
                task.StartNew(()=>
                {
                    IPrecisePointPositioning ppp = (zcApp.SurveyEngine.Device as IPrecisePointPositioning);
                    // The description changes only when the device supports precise point
                    // positioning and reports a valid subscription.
                    if (ppp != null && ppp.IsSubscriptionValid())
                    {
                        strSbasDesc = GNSS.BaseUtilities.ConvertPPPTypeToString(ppp.Type);
                        // The item stays null until the constructor builds it below. If the task
                        // finishes first, the item picks up the new text through the captured
                        // local. If it finishes later, it updates the item directly.
                        if (autoConnectItem != null)
                            autoConnectItem.Description = strSbasDesc;
                    }
                });
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }

            autoConnectItem = new RTKAutoConnectItem { Name = Strings.SBASAutoConnect, Description = strSbasDesc, AutoConnect = bAutoConnect };
            Items = new List<SelectableListViewItem> { autoConnectItem };
        } 

        /// <summary>
        /// Gets the title of the profile properties page.
        /// </summary>
        public string Title 
        {
            get;
            private set;
        }

        /// <summary>
        /// The constructor replaces this initial empty list with a one-element list.
        /// </summary>
        public IList<SelectableListViewItem> Items
        {
            get;
            set;
        } = new List<SelectableListViewItem>();
    }
}
