// Stands in for the Android OS view system (Android.Views): views as plain objects.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Register("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context Context { get; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public virtual void Invalidate() { }
    }
}
