/*
 * Offers a status-bar shape built from a window handle, with caption, visibility, invoke and
 * bring-to-front members. Every member is inert: Caption reads empty, Visible and InvokeRequired
 * read false, and Invoke returns null without running the delegate.
 */
using System;

using ALRINOR.Renvirio.GNSS;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.GNSS.NMEA;

namespace ALRINOR.Renvirio.GNSS
{
    internal class GNSSStatusBar
    {
        public GNSSStatusBar(IntPtr hwnd) { }

        public void Close() { }

        public void OnDeviceChanged(
            ALRINOR.Renvirio.ISurveyDevice dev)
        {
           
        }

        public string Caption { get { return ""; } set { } }
        public bool Visible { get { return false; } }
        public bool InvokeRequired { get { return false; } }

        public void BringToFront() { }
        public object Invoke(Delegate method) { return null; }
        public object Invoke(Delegate method, params object[] args) { return null; }
    }
}
