// Stands in for the Android OS view system (Android.Views): only what other stand-in types name.
using System;

namespace Android.Views
{
    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }
}
