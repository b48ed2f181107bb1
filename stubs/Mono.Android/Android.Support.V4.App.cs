// Stands in for the Android support library's app helpers (Android.Support.V4.App): the notification
// builder (makes an Android.App.Notification) and Up navigation.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public partial class NotificationCompat : Java.Lang.Object
    {
        public const string CategoryStatus = "status";
        public const string CategoryService = "service";
        public const string CategoryProgress = "progress";
        public const string CategoryError = "err";
        public const int PriorityDefault = 0;
        public const int PriorityHigh = 1;
        public const int PriorityLow = -1;

        public partial class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context, string channelId) { n.ChannelId = channelId; }
            public Builder(Context context) { }
            public Builder SetChannelId(string channelId) { n.ChannelId = channelId; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentTitle(Java.Lang.ICharSequence title) { n.Title = title?.ToString(); return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetContentText(Java.Lang.ICharSequence text) { n.Text = text?.ToString(); return this; }
            public Builder SetTicker(string tickerText) { n.Ticker = tickerText; return this; }
            public Builder SetTicker(Java.Lang.ICharSequence tickerText) { n.Ticker = tickerText?.ToString(); return this; }
            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            public Builder SetContent(Android.Widget.RemoteViews views) { n.ContentView = views; return this; }
            public Builder SetCustomContentView(Android.Widget.RemoteViews views) { n.ContentView = views; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetOngoing(bool ongoing) { n.Ongoing = ongoing; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetWhen(long when) { n.When = when; return this; }
            /// <summary>
            /// Ignored in this stub, as are SetPriority, SetOnlyAlertOnce and SetVisibility below,
            /// while the support library records each of them on the notification.
            /// </summary>
            public Builder SetShowWhen(bool show) => this;
            public Builder SetPriority(int pri) => this;
            public Builder SetCategory(string category) { n.Category = category; return this; }
            public Builder SetProgress(int max, int progress, bool indeterminate) { n.ProgressMax = max; n.Progress = progress; return this; }
            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => this;
            public Builder SetVisibility(int visibility) => this;
            /// <summary>
            /// Only a BigTextStyle's text is taken, and it overwrites the content text; the support
            /// library keeps the style itself and leaves the content text as set.
            /// </summary>
            public Builder SetStyle(Style style) { if (style is BigTextStyle b && b.Text != null) n.Text = b.Text; return this; }
            /// <summary>A copy of what was set so far.</summary>
            public Notification Build() => new Notification
            {
                ChannelId = n.ChannelId, Title = n.Title, Text = n.Text, Ticker = n.Ticker, SmallIcon = n.SmallIcon, ContentView = n.ContentView,
                ContentIntent = n.ContentIntent, Ongoing = n.Ongoing, AutoCancel = n.AutoCancel, When = n.When, Category = n.Category,
                Progress = n.Progress, ProgressMax = n.ProgressMax,
            };
        }

        public abstract partial class Style : Java.Lang.Object { }
        public partial class BigTextStyle : Style
        {
            public string Text { get; private set; }
            public BigTextStyle BigText(string text) { Text = text; return this; }
        }
    }

    public static partial class NavUtils
    {
        /// <summary>Up: starts the parent activity and finishes this one.</summary>
        public static void NavigateUpTo(Activity sourceActivity, Intent upIntent)
        {
            sourceActivity.StartActivity(upIntent);
            sourceActivity.Finish();
        }
        /// <summary>
        /// Only finishes the activity here; the support library also starts the parent activity
        /// declared in the manifest.
        /// </summary>
        public static void NavigateUpFromSameTask(Activity sourceActivity) => sourceActivity.Finish();
    }
}
