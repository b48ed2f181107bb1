// Stand-in for Android.App (Mono.Android) as part 005 calls it: Activity.FragmentManager, Fragment and DialogFragment
// (a dialog fragment shows its view in a Dialog, so the host of the stand-in sees it among Instrumentation.ShowingDialogs),
// NotificationManager and NotificationChannel (the channels an app creates, kept per manager).
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{




    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        private static readonly Dictionary<string, NotificationChannel> s_channels = new Dictionary<string, NotificationChannel>();
        public static NotificationManager FromContext(Context context) => new NotificationManager();
        /// <summary>An id already created keeps its first channel, as on Android.</summary>
        public void CreateNotificationChannel(NotificationChannel channel) { lock (s_channels) if (!s_channels.ContainsKey(channel.Id)) s_channels[channel.Id] = channel; }
        public NotificationChannel GetNotificationChannel(string id) { lock (s_channels) return s_channels.TryGetValue(id, out var c) ? c : null; }
    }
}
