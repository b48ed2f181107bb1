// Stand-in for Microsoft.AppCenter.Analytics: TrackEvent records the event (name and properties) to System.Diagnostics.Trace.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static bool Enabled { get; set; } = true;

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (!Enabled) return;
            string props = properties == null ? "" : " " + string.Join(", ", properties.Select(kv => kv.Key + "=" + kv.Value));
            // Nothing is uploaded, unlike App Center: it only writes a line such as AppCenter
            // event: Start a=1.
            System.Diagnostics.Trace.WriteLine("AppCenter event: " + name + props);
        }
    }
}
