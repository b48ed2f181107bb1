/*
 * Android broadcast receiver that re-runs licence verification when the device regains a network
 * connection. It keeps the licence manager passed to its constructor and is registered for
 * connectivity-change broadcasts by that manager's background task.
 */
using log4net;
using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Net;

namespace ALRINOR.Renvirio
{
    class NetworkStateManager : BroadcastReceiver
    {
        //Member Variables
        LicenseManager m_licMgr = null;

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="licMgr">reference objcet to the license manager</param>
        public NetworkStateManager(LicenseManager licMgr)
        {
            m_licMgr = licMgr;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent.Action == "android.net.conn.CONNECTIVITY_CHANGE")
                {
                    var manager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
                    var networkInfo = manager.ActiveNetworkInfo;

                    if (networkInfo != null && networkInfo.IsConnected)
                    {
                        // Calls without forcing, so the check still skips itself if the last
                        // successful verification was under 20 minutes ago.
                        m_licMgr.VerifyLicense();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure here never propagates out of the
                // broadcast callback.
                log.Error(ex);
            }

        }
    }
}
