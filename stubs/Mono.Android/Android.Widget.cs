// Stands in for the Android OS widgets (Android.Widget): widgets as plain views.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Android.Graphics.Bitmap Bitmap { get; private set; }
        public void SetImageBitmap(Android.Graphics.Bitmap bm) => Bitmap = bm;
        public void SetScaleType(ScaleType scaleType) => CurrentScaleType = scaleType;
        public ScaleType CurrentScaleType { get; private set; } = ScaleType.FitCenter;

        [Register("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
        public sealed partial class ScaleType : Java.Lang.Enum
        {
            readonly string name;
            ScaleType(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; SetHandle(Android.Runtime.JNIEnv.NewPeerHandle(), JniHandleOwnership.TransferLocalRef); }
            public ScaleType(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
            public static ScaleType Center { get; } = new ScaleType("CENTER");
            public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
            public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
            public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
            public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
            public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
            public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
            public static ScaleType Matrix { get; } = new ScaleType("MATRIX");
            public override string ToString() => name;
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public partial class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => new Toast(text?.ToString());
        public void Show() => Android.App.Instrumentation.OnToast(text);
    }
}
