/*
 * Builds a notification that reports a failed antenna connection and, when clicked, opens a
 * settings screen. The constructor reads the GNSS sensor type from the survey engine's device and
 * formats the message with the device name. When clicked, it starts the app's main activity with
 * an intent extra naming the antenna settings activity.
 */
using System;

using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.GNSS
{
    class AntennaConnectionFailedNotification : Notification
    {
        private GNSSSensorType m_eSensorType;
        private ISurveyEngine m_SurveyEngine;

        /// <summary>
        /// Falls back to the sensor type's text when the name getter throws or returns empty; any
        /// other failure yields an empty string.
        /// </summary>
        private String DeviceName
        {
            get
            {
                string strText = "";
                try
                {
                    ISurveyDevice Device = m_SurveyEngine.Device;
                    if(Device!=null)
                    {
                        try
                        {
                            strText = Device.Name;
                        }
                        catch
                        {

                        }
                        if (string.IsNullOrEmpty(strText))
                        {
                            strText = ((IGNSSDevice)Device).SensorType.ToString();
                        }
                    }
                }
                catch (Exception )
                {
                }
                return strText;
            }
        }
        public AntennaConnectionFailedNotification(ISurveyEngine SurveyEngine)
        {
            m_SurveyEngine = SurveyEngine;
            // The engine's device must be a non-null IGNSSDevice, or this cast throws out of the
            // constructor.
            m_eSensorType = ((IGNSSDevice)m_SurveyEngine.Device).SensorType;
            m_strTitle = Strings.NfAntennaConnectionErrorTitle;
            m_strMsg = String.Format(Strings.NfAntennaConnectionErrorMsg, DeviceName);
        }
        public override void OnClick()
        {
            // Exceptions are swallowed, so a failed launch leaves the click without effect.
            try
            {
                Android.Content.Intent intent = new Android.Content.Intent();
                intent.SetAction(Android.Content.Intent.ActionView); 
                intent.PutExtra("Activity", "AntennaSettingsActivity");

                intent.SetComponent(new Android.Content.ComponentName(
                    Android.App.Application.Context.PackageName, 
                    "alrinor.renvirio.zenoconnect.MainActivity"));
                // Android requires NewTask when StartActivity is called on the application context
                // rather than on an activity.
                intent.AddFlags(Android.Content.ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
            catch (Exception )
            {
            }
        }
    }
}
