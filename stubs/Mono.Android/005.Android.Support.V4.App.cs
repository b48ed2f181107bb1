// Stand-in for Android.Support.V4.App (Xamarin.Android.Support.Compat) as part 005 calls it: NotificationCompat.Builder,
// which builds an Android.App.Notification with the values set on it.
using Android.Content;

namespace Android.Support.V4.App
{
    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            private readonly Android.App.Notification.Builder m_builder;
            public Builder(Context context, string channelId) { m_builder = new Android.App.Notification.Builder(context); m_builder.SetChannelId(channelId); }
            public Builder SetSmallIcon(int icon) { m_builder.SetSmallIcon(icon); return this; }
            public Builder SetWhen(long when) { m_builder.SetWhen(when); return this; }
            public Builder SetOngoing(bool ongoing) { m_builder.SetOngoing(ongoing); return this; }
            public Builder SetProgress(int max, int progress, bool indeterminate) { m_builder.SetProgress(max, progress, indeterminate); return this; }
            public Builder SetTicker(string text) { m_builder.SetTicker(text); return this; }
            public Builder SetContentTitle(string text) { m_builder.SetContentTitle(text); return this; }
            public Builder SetContentText(string text) { m_builder.SetContentText(text); return this; }
            public Android.App.Notification Build() => m_builder.Build();
        }
    }
}
