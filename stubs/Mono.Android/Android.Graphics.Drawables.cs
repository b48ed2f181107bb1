// Stands in for the Android OS drawables (Android.Graphics.Drawables): what a view shows as its
// background or image, kept as a colour, a bitmap or a gradient; nothing is drawn.
using System;
using Android.Content;

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; private set; } = new Rect();
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public int Alpha { get; set; } = 255;
        public ColorFilter ColorFilter { get; private set; }
        public virtual void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;
        public virtual void SetAlpha(int alpha) => Alpha = alpha;
        public virtual int Opacity => -3;
        public virtual bool IsStateful => false;
        protected virtual bool OnStateChange(int[] state) => false;
        int[] state = new int[0];
        public bool SetState(int[] stateSet) { state = stateSet; return OnStateChange(stateSet); }
        public int[] GetState() => state;
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => SetColorFilter(new PorterDuffColorFilter(color, mode));
        public void ClearColorFilter() => ColorFilter = null;
        public virtual void Draw(Canvas canvas) { }
        public Drawable Mutate() => this;
        /// <summary>The drawable of a resource id: its image when the resource folder has one, else an empty one that remembers the id.</summary>
        public static Drawable FromResource(Context context, int resId)
        {
            Bitmap bm = null;
            try { bm = BitmapFactory.DecodeResource((context ?? Android.App.Application.Context).Resources, resId); }
            catch (Android.Content.Res.Resources.NotFoundException) { }
            return bm != null ? new BitmapDrawable(bm) { ResourceId = resId } : new ColorDrawable(Color.Transparent) { ResourceId = resId };
        }
        public int ResourceId { get; internal set; }
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }

    public partial class GradientDrawable : Drawable
    {
        public GradientDrawable() { }
        public GradientDrawable(Orientation orientation, int[] colors) { GradientOrientation = orientation; Colors = colors; }
        public Orientation GradientOrientation { get; set; }
        public int[] Colors { get; private set; }
        public void SetColors(int[] colors) => Colors = colors;
        public void SetColor(int argb) => Colors = new[] { argb };
        public float CornerRadius { get; private set; }
        public void SetCornerRadius(float radius) => CornerRadius = radius;
        public void SetStroke(int width, Color color) { }
        public void SetShape(ShapeType shape) { }

        public sealed partial class Orientation : Java.Lang.Object
        {
            Orientation(string name) { this.name = name; }
            readonly string name;
            public static Orientation TopBottom { get; } = new Orientation("TOP_BOTTOM");
            public static Orientation BottomTop { get; } = new Orientation("BOTTOM_TOP");
            public static Orientation LeftRight { get; } = new Orientation("LEFT_RIGHT");
            public static Orientation RightLeft { get; } = new Orientation("RIGHT_LEFT");
            public override string ToString() => name;
        }
    }

    public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

    public partial class StateListDrawable : Drawable
    {
        public void AddState(int[] stateSet, Drawable drawable) { }
    }
}
