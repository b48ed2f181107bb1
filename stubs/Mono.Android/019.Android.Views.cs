// Part 019's Android.Views pieces (MotionEvent, View.Touch, DispatchTouchEvent, GravityFlags, scroll bars)
// are in Android.Views.cs, one copy of each.
