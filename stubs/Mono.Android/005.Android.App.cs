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

    public partial class NotificationManager : Java.Lang.Object
    {
        private static readonly Dictionary<string, NotificationChannel> s_channels = new Dictionary<string, NotificationChannel>();
        public static NotificationManager FromContext(Context context) => new NotificationManager();
        /// <summary>An id already created keeps its first channel, as on Android.</summary>
        public void CreateNotificationChannel(NotificationChannel channel) { lock (s_channels) if (!s_channels.ContainsKey(channel.Id)) s_channels[channel.Id] = channel; }
        public NotificationChannel GetNotificationChannel(string id) { lock (s_channels) return s_channels.TryGetValue(id, out var c) ? c : null; }
    }
}

namespace Android.App
{
    /// <summary>A notification as built; the manager keeps the ones posted, by id.</summary>
    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public int SmallIcon { get; internal set; }
        public long When { get; internal set; }
        public bool Ongoing { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public string Ticker { get; internal set; }
        public string ContentTitle { get; internal set; }
        public string ContentText { get; internal set; }
        public int ProgressMax { get; internal set; }
        public int Progress { get; internal set; }
        public bool ProgressIndeterminate { get; internal set; }

        public class Builder : Java.Lang.Object
        {
            private readonly Notification m_n = new Notification();
            public Builder(Android.Content.Context context) { }
            public Builder SetChannelId(string id) { m_n.ChannelId = id; return this; }
            public Builder SetSmallIcon(int icon) { m_n.SmallIcon = icon; return this; }
            public Builder SetWhen(long when) { m_n.When = when; return this; }
            public Builder SetOngoing(bool ongoing) { m_n.Ongoing = ongoing; return this; }
            public Builder SetAutoCancel(bool autoCancel) { m_n.AutoCancel = autoCancel; return this; }
            public Builder SetProgress(int max, int progress, bool indeterminate) { m_n.ProgressMax = max; m_n.Progress = progress; m_n.ProgressIndeterminate = indeterminate; return this; }
            public Builder SetTicker(string text) { m_n.Ticker = text; return this; }
            public Builder SetContentTitle(string text) { m_n.ContentTitle = text; return this; }
            public Builder SetContentText(string text) { m_n.ContentText = text; return this; }
            public Notification Build() => m_n;
        }
    }

    public partial class NotificationManager
    {
        private static readonly Dictionary<int, Notification> s_posted = new Dictionary<int, Notification>();
        /// <summary>Notifications now posted, by id (for the host of the stand-in).</summary>
        public static IReadOnlyDictionary<int, Notification> Posted { get { lock (s_posted) return new Dictionary<int, Notification>(s_posted); } }
        public void Notify(int id, Notification notification) { lock (s_posted) s_posted[id] = notification; }
        public void Cancel(int id) { lock (s_posted) s_posted.Remove(id); }
    }
}
