// Stands in for the Android OS notification builder (Android.App.Notification.Builder): it makes an
// Android.App.Notification from what was set, like the support library's NotificationCompat.Builder;
// and for the activity's window progress (Activity.SetProgress, 0 to 10000).
using Android.Content;

namespace Android.App
{
    public partial class Notification
    {
        public partial class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder SetChannelId(string channelId) { n.ChannelId = channelId; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetTicker(string tickerText) { n.Ticker = tickerText; return this; }
            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetWhen(long when) { n.When = when; return this; }
            /// <summary>A copy of what was set so far.</summary>
            public Notification Build() => new Notification
            {
                ChannelId = n.ChannelId, Title = n.Title, Text = n.Text, Ticker = n.Ticker, SmallIcon = n.SmallIcon,
                ContentIntent = n.ContentIntent, AutoCancel = n.AutoCancel, When = n.When,
            };
        }
    }

    public partial class Activity
    {
        /// <summary>The window's progress, 0 to 10000, as last set.</summary>
        public int WindowProgress { get; private set; }
        public void SetProgress(int progress) { WindowProgress = progress; }
    }
}
