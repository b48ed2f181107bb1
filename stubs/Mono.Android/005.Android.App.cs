// Part 005's Android.App pieces (Fragment, DialogFragment, NotificationManager.FromContext, NotificationChannel)
// are in Android.App.cs, one copy of each.
