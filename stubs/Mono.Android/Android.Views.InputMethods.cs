// Stands in for the Android OS input methods (Android.Views.InputMethods): the soft keyboard, which the
// stand-in does not have; showing and hiding it only records the request.
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
    [Flags] public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255, ImeFlagNoExtractUi = 268435456 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    [Flags] public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }

    public partial class InputMethodManager : Java.Lang.Object
    {
        /// <summary>Whether the last request was to show the keyboard.</summary>
        public bool IsSoftInputShown { get; private set; }
        public bool ShowSoftInput(View view, ShowFlags flags) { IsSoftInputShown = true; return true; }
        public bool ShowSoftInput(View view, ShowSoftInputFlags flags) { IsSoftInputShown = true; return true; }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { IsSoftInputShown = false; return true; }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsSoftInputShown = !IsSoftInputShown;
        public bool IsActive => true;
    }
}
