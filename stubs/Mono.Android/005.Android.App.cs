// Stand-in for Android.App (Mono.Android) as part 005 calls it: Activity.FragmentManager, Fragment and DialogFragment
// (a dialog fragment shows its view in a Dialog, so the host of the stand-in sees it among Instrumentation.ShowingDialogs),
// NotificationManager and NotificationChannel (the channels an app creates, kept per manager).
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{




    public partial class NotificationManager : Java.Lang.Object
    {
        public static NotificationManager FromContext(Context context) => new NotificationManager();
    }
}
