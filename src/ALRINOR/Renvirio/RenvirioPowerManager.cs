/*
 * Switches GNSS power off after the screen has stayed off for ten minutes, and back on when the
 * screen turns on, but only if this class was the one that switched it off. The constructor binds
 * to the system device service only when SystemInfo.IsRenvirio20 reports true. Without that
 * service, IsPowerOn returns false and SetPower does nothing. Screen-off starts a timer. The
 * Elapsed handler and the screen-on handler both run under m_lock and share m_tm and
 * m_bManagePower.
 */
using System;
using System.Timers;

using Android.Content;
using Android.OS;
using Android.Util;

using Com.Alrinor.Renvirio;
using Com.Alrinor.Renvirio.Gnss;

namespace ALRINOR.Renvirio
{
    class RenvirioPowerManager : BroadcastReceiver
    {
        /// <summary>
        /// 10 * 60 * 1000 ms = 600000 ms, the ten minutes between screen-off and powering GPS off.
        /// </summary>
        const long TIME_UNITL_POWEROFF = 10 * 60 * 1000;

        /// <summary>
        /// True only while GPS was on when the timer expired and was switched off here; screen-on
        /// uses it to restore power and then clears it.
        /// </summary>
        bool m_bManagePower = false;
        Timer m_tm = null;
        /// <summary>
        /// Guards m_tm and m_bManagePower between the broadcast thread and the timer's thread-pool
        /// Elapsed callback.
        /// </summary>
        readonly object m_lock = new object();

        Device.Service.IDeviceService m_deviceService;

        public RenvirioPowerManager()
        {
            try
            {
                if(SystemInfo.IsRenvirio20() == true)
                {
                    IBinder binderDevice = ServiceManager.GetService("DeviceService");
                    if (binderDevice != null)
                        m_deviceService = Device.Service.DeviceServiceStub.AsInterface(binderDevice);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLine(LogPriority.Error, this.GetType().Name, "Msg: {0} Stack: {1}", exc.Message, exc.StackTrace);
            }
        }

        bool IsPowerOn()
        {
            try
            {
                // A missing service, a failing call, or any value other than the exact string
                // "enabled" all count as off.
                return m_deviceService != null && m_deviceService.GpsPower == "enabled";
            }
            catch (Exception exc)
            {
                Log.WriteLine(LogPriority.Error, this.GetType().Name, "Msg: {0} Stack: {1}", exc.Message, exc.StackTrace);
            }
            return false;
        }

        void SetPower(bool bOn)
        {
            try
            {
                if (m_deviceService != null)
                    m_deviceService.SetGpsPower(bOn);
            }
            catch (Exception exc)
            {
                Log.WriteLine(LogPriority.Error, this.GetType().Name, "Msg: {0} Stack: {1}", exc.Message, exc.StackTrace);
            }
        }

        /// <summary>
        /// Callers hold m_lock. m_tm becomes null even if Stop or Dispose throws, so the Elapsed
        /// handler's identity check then rejects callbacks from this timer.
        /// </summary>
        void ReleaseTimer()
        {
            if (m_tm != null)
            {
                try
                {
                    m_tm.Stop();
                    m_tm.Dispose();
                }
                catch (Exception exc)
                {
                    Log.WriteLine(LogPriority.Error, this.GetType().Name, "Msg: {0} Stack: {1}", exc.Message, exc.StackTrace);
                }
                finally
                {
                    m_tm = null;
                }
            }
        }

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent.Action == Intent.ActionScreenOn)
                {
                    lock (m_lock)
                    {
                        // Cancels a pending power-off: if the screen comes back on within ten
                        // minutes, GPS power is never touched.
                        ReleaseTimer();

                        if (m_bManagePower == true)
                        {
                            // Restores power only when the timer handler turned it off; GPS that
                            // was already off before screen-off stays off.
                            SetPower(true);

                            m_bManagePower = false;
                        }
                    }
                }
                else if (intent.Action == Intent.ActionScreenOff)
                {
                    try
                    {
                        lock (m_lock)
                        {
                        // The timer would repeat by default, but the handler releases it after its
                        // first Elapsed, so in effect it fires once.
                        m_tm = new Timer(TIME_UNITL_POWEROFF);
                        m_tm.Start();
                        m_tm.Elapsed += delegate (object sender, ElapsedEventArgs args)
                                        {
                                            lock (m_lock)
                                            {
                                                // A timer that was already released or replaced,
                                                // e.g. when screen-on ran while this Elapsed was
                                                // queued, must not power off GPS; only the current
                                                // m_tm may act.
                                                if (!ReferenceEquals(sender, m_tm))
                                                    return;
                                                // Obtain GPS power status
                                                m_bManagePower = IsPowerOn();
                                                // Power off GPS
                                                if (m_bManagePower == true)
                                                    SetPower(false);
                                                // Release timer
                                                ReleaseTimer();
                                            }
                                        };
                        }
                    }
                    catch (Exception exc)
                    {
                        Log.WriteLine(LogPriority.Error, this.GetType().Name, "Msg: {0} Stack: {1}", exc.Message, exc.StackTrace);
                    }
                }
            }
            catch (Exception exc)
            {
                Log.WriteLine(LogPriority.Error, this.GetType().Name, "Msg: {0} Stack: {1}", exc.Message, exc.StackTrace);
            }
        }
    }
}
