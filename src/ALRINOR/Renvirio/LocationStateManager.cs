/*
 * Watches provider-change broadcasts and turns each real change in the device's location setting
 * into one enabled or disabled callback on the owning location service. The constructor reads the
 * setting once, so the first broadcast is compared with the state at creation rather than with a
 * default of false. Exceptions are logged, not rethrown. If a callback throws, the remembered
 * state stays unchanged, so the next broadcast tries the same callback again.
 */
using System;

using Android.Content;
using Android.Util;

namespace ALRINOR.Renvirio
{
    class LocationStateManager : BroadcastReceiver
    {
        bool m_bLocationEnabled;
        AlrinorLocationService m_service;

        public LocationStateManager(AlrinorLocationService service)
        {
            m_service = service;
            // Set initial last state of Location
            m_bLocationEnabled = SystemInfo.IsLocationEnabled();
        }

        #region Overriden methods BroadcastReceiver

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                // Check for Location state change
                if (intent.Action == "android.location.PROVIDERS_CHANGED")
                {
                    bool bCurrentLocationEnabled = SystemInfo.IsLocationEnabled();
                    // Repeated broadcasts that leave the setting as it was produce no callback;
                    // only a change from the remembered value does.
                    if (m_bLocationEnabled != bCurrentLocationEnabled)
                    {
                        if (bCurrentLocationEnabled == true)
                            m_service.OnLocationProviderEnabled();
                        else
                            m_service.OnLocationProviderDisabled();
                        // Remember the current state
                        m_bLocationEnabled = bCurrentLocationEnabled;
                    }
                }
            }
            catch(Exception exc)
            {
                Log.WriteLine(LogPriority.Error, this.GetType().Name, "Msg: {0} Stack: {1}", exc.Message, exc.StackTrace);
            }
        }
        #endregion
    }
}
