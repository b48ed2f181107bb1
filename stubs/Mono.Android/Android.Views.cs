// Stands in for the Android OS view system (Android.Views): views as plain objects. A view holds its
// children, text, visibility and handlers; the host of the stand-in taps it (PerformClick) and reads it.
// A layout with a file (res/layout, see LayoutInflater.InflateFile) is made of the views it declares; one
// without a file is an empty group that makes a view of the asked type the first time code looks one up
// by its id (FindViewById<T>); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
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
        public View(Context context, Android.Util.IAttributeSet attrs) : this(context) { }
        public View(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : this(context) { }
        public View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context Context { get; }
        ViewStates visibility;
        /// <summary>Setting it calls OnVisibilityChanged.</summary>
        public ViewStates Visibility { get => visibility; set { if (visibility == value) return; visibility = value; OnVisibilityChanged(this, value); } }
        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }
        /// <summary>
        /// Android treats a view that is not attached to a window as not shown. Here a detached
        /// view is shown when it and all its ancestors are Visible.
        /// </summary>
        public bool IsShown { get { for (View v = this; v != null; v = v.Parent) if (v.Visibility != ViewStates.Visible) return false; return true; } }
        public bool IsFocused => HasFocus;
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        public float X { get => Left + TranslationX; set => TranslationX = value - Left; }
        public float Y { get => Top + TranslationY; set => TranslationY = value - Top; }
        public void SetX(float x) => X = x;
        public void SetY(float y) => Y = y;
        public int ScrollX { get; set; }
        public int ScrollY { get; set; }
        public void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public bool HorizontalScrollBarEnabled { get; set; } = true;
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public void SetLayerType(LayerType layerType, Android.Graphics.Paint paint) { }
        /// <summary>Places the view (sets its size as its layout parameters).</summary>
        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r - l != Width || b - t != Height;
            Left = l; Top = t;
            // Android's layout only sets the frame. This stub writes the size into
            // LayoutParameters, because Width and Height read it there. Android notifies
            // OnSizeChanged, layout change listeners and LayoutChange handlers when the bounds
            // change; this stub calls none of them.
            LayoutParameters ??= new ViewGroup.LayoutParams(r - l, b - t);
            LayoutParameters.Width = r - l; LayoutParameters.Height = b - t;
            OnLayout(changed, l, t, r, b);
        }
        /// <summary>
        /// Only OnDraw runs in this stub. Android's draw also paints the background and calls
        /// dispatchDraw, so children are not drawn from here.
        /// </summary>
        public void Draw(Android.Graphics.Canvas canvas) => OnDraw(canvas);
        /// <summary>
        /// This stub always gives the full display size. Android leaves out the area that system
        /// bars cover.
        /// </summary>
        public void GetWindowVisibleDisplayFrame(Android.Graphics.Rect outRect)
        {
            var m = Resources.DisplayMetrics;
            outRect.Set(0, 0, m.WidthPixels, m.HeightPixels);
        }
        public bool GetGlobalVisibleRect(Android.Graphics.Rect r)
        {
            // This stub uses the view's own Left and Top, with no parent offsets or clipping.
            // Android gives the rectangle in root coordinates, clipped by the ancestors.
            r.Set(Left, Top, Left + Width, Top + Height);
            return IsShown && Width > 0 && Height > 0;
        }
        public bool GetLocalVisibleRect(Android.Graphics.Rect r) { r.Set(0, 0, Width, Height); return IsShown; }
        public bool Enabled { get; set; } = true;
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public virtual void Invalidate() { }
        public void PostInvalidate() { }
        public void RequestLayout() { }
        public ViewGroup Parent { get; internal set; }
        public View RootView { get { View v = this; while (v.Parent != null) v = v.Parent; return v; } }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>
        /// Android's width comes from the last layout. Here it is the layout parameter size, so
        /// MatchParent (-1) or WrapContent (-2) gives 0.
        /// </summary>
        public int Width => LayoutParameters?.Width > 0 ? LayoutParameters.Width : 0;
        public int Height => LayoutParameters?.Height > 0 ? LayoutParameters.Height : 0;
        /// <summary>
        /// In Android the measured size is what OnMeasure passed to SetMeasuredDimension. Here it
        /// is just Width, and SetMeasuredDimension stores nothing.
        /// </summary>
        public int MeasuredWidth => Width;
        public int MeasuredHeight => Height;
        public float Alpha { get; set; } = 1f;
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right => Left + Width;
        public int Bottom => Top + Height;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Rotation { get; set; }
        /// <summary>
        /// Android adds the offsets of the ancestors and the translations. This stub gives only
        /// Left and Top.
        /// </summary>
        public void GetLocationOnScreen(int[] location) { location[0] = Left; location[1] = Top; }
        public void GetLocationInWindow(int[] location) { location[0] = Left; location[1] = Top; }
        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.App.Application.Context.Resources;
        public bool Selected { get; set; }
        public bool Activated { get; set; }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public Android.Graphics.Drawables.Drawable Background { get; set; }
        public void SetBackgroundColor(Android.Graphics.Color color) => Background = new Android.Graphics.Drawables.ColorDrawable(color);
        public void SetBackgroundResource(int resid) => Background = Android.Graphics.Drawables.Drawable.FromResource(Context, resid);
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) => Background = d;
        public void SetBackground(Android.Graphics.Drawables.Drawable background) => Background = background;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetMinimumHeight(int minHeight) { }
        public void SetMinimumWidth(int minWidth) { }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<GenericMotionEventArgs> GenericMotion;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;
        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        readonly List<IOnLayoutChangeListener> layoutChangeListeners = new List<IOnLayoutChangeListener>();
        public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
        public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; LongClickable = true; }
        public void AddOnLayoutChangeListener(IOnLayoutChangeListener l) => layoutChangeListeners.Add(l);
        public void RemoveOnLayoutChangeListener(IOnLayoutChangeListener l) => layoutChangeListeners.Remove(l);
        public bool HasClickHandler => Click != null || clickListener != null;
        /// <summary>A tap: the click listener and the Click handlers run, as when the user taps the view.</summary>
        public virtual bool PerformClick()
        {
            // Android's performClick calls the listener on a disabled view too. This stub returns
            // false for a disabled view.
            if (!Enabled || !HasClickHandler) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }
        public virtual bool PerformLongClick()
        {
            // Android's performLongClick does not check Enabled. This stub returns false for a
            // disabled view.
            if (!Enabled) return false;
            bool handled = longClickListener?.OnLongClick(this) ?? false;
            if (LongClick != null) { var e = new LongClickEventArgs(true); LongClick(this, e); handled |= e.Handled; }
            return handled;
        }
        /// <summary>A touch: the Touch handlers, else OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
            return OnTouchEvent(e);
        }
        /// <summary>
        /// Android's default returns true for a clickable view and calls performClick when the
        /// touch is released. This stub always returns false.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null) { var args = new KeyEventArgs(true, e.KeyCode, e); KeyPress(this, args); if (args.Handled) return true; }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
        public virtual bool DispatchGenericMotionEvent(MotionEvent e)
        {
            if (GenericMotion != null) { var args = new GenericMotionEventArgs(true, e); GenericMotion(this, args); return args.Handled; }
            return false;
        }
        protected virtual void OnDraw(Android.Graphics.Canvas canvas) { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { }
        public Android.Views.Animations.Animation Animation { get; set; }
        /// <summary>Runs the animation at once (nothing moves): its start and end are told on the main looper.</summary>
        public void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; animation?.Run(); }
        public void ClearAnimation() => Animation = null;
        /// <summary>
        /// Android holds a runnable posted to a detached view until the view is attached. This stub
        /// posts it to the main looper at once.
        /// </summary>
        public bool Post(Action action) { new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(action, delayMillis); return true; }

        /// <summary>This view or the descendant with the id; in an inflated layout (which has no file here) a missing one is made.</summary>
        public T FindViewById<T>(int id) where T : View => (T)FindView(id, typeof(T));
        public View FindViewById(int id) => FindView(id, null);
        internal virtual View FindView(int id, Type type)
        {
            if (Id == id && (type == null || type.IsInstanceOfType(this))) return this;
            return null;
        }
        /// <summary>Inflates a layout; with a root, the layout's views go into the root.</summary>
        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public partial interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public partial interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }
        public partial interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public partial interface IOnLayoutChangeListener : IJavaObject
        {
            void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
        }

        public partial class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }
        public partial class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        public partial class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
        public partial class GenericMotionEventArgs : EventArgs
        {
            public GenericMotionEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        public partial class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            { Left = left; Top = top; Right = right; Bottom = bottom; OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom; }
            public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
            public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; }
        }
        /// <summary>
        /// This stub's HasFocus is only the view's own focus. Android's hasFocus is also true when
        /// a descendant holds the focus.
        /// </summary>
        public bool HasFocus { get; private set; }
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        /// <summary>Gives the view the focus (or takes it away) and raises FocusChange.</summary>
        public bool RequestFocus() { SetFocus(true); return true; }
        public void ClearFocus() => SetFocus(false);
        /// <summary>The view that has the focus now (one in the process).</summary>
        public static View Focused { get; private set; }
        void SetFocus(bool focus)
        {
            if (HasFocus == focus) return;
            if (focus && Focused != null && Focused != this) Focused.SetFocus(false);
            HasFocus = focus;
            if (focus) Focused = this; else if (Focused == this) Focused = null;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(focus));
        }

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
    }

    /// <summary>A view that holds child views, in order.</summary>
    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public partial class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        protected virtual void DispatchDraw(Android.Graphics.Canvas canvas) { foreach (var c in children) c.Draw(canvas); }
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>Set on the root of an inflated layout: a view looked up by id that is not there yet is made (the layout file is missing).</summary>
        public bool IsInflatedLayout { get; internal set; }
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);
        public IReadOnlyList<View> Children => children;
        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            if (child == null) throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent.");
            child.Parent = this;
            // This stub appends when the index is past the end. Android throws
            // IndexOutOfBoundsException for such an index.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
        }
        public virtual void AddView(View child, LayoutParams @params) { child.LayoutParameters = @params; AddView(child, -1); }
        public virtual void AddView(View child, int index, LayoutParams @params) { child.LayoutParameters = @params; AddView(child, index); }
        public virtual void AddView(View child, int width, int height) => AddView(child, new LayoutParams(width, height));
        public virtual void RemoveView(View view) { if (children.Remove(view)) view.Parent = null; }
        public virtual void RemoveViewAt(int index) => RemoveView(GetChildAt(index));
        public virtual void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }
        internal override View FindView(int id, Type type)
        {
            // Android returns null for an id it cannot find. Here a group flagged as an inflated
            // layout makes a view of the asked concrete type, which needs a Context constructor.
            // It gives the view the id and adds it as the last child, so the next lookup finds the
            // same view. Id 0 and untyped lookups still give null.
            var found = base.FindView(id, type) ?? children.Select(c => c.FindView(id, type)).FirstOrDefault(v => v != null);
            if (found == null && IsInflatedLayout && type != null && !type.IsAbstract && id != 0)
            {
                found = (View)Activator.CreateInstance(type, Context);
                found.Id = id;
                AddView(found);
            }
            return found;
        }

        [Register("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        [Register("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    /// <summary>Makes views from layout ids: the views of the layout's file (see InflateFile); a layout without a file is an empty group (see ViewGroup.IsInflatedLayout).</summary>
    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public partial class LayoutInflater : Java.Lang.Object
    {
        public LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = InflateFile(resource);
            if (view != null)
            {
                if (root == null || !attachToRoot) return view;
                root.AddView(view);
                return root;
            }
            if (root != null && attachToRoot)
            {
                root.IsInflatedLayout = true;
                return root;
            }
            // Android throws Resources.NotFoundException for a layout id with no resource. This
            // stub returns an empty FrameLayout flagged as an inflated layout.
            return new Android.Widget.FrameLayout(Context) { IsInflatedLayout = true, LayoutId = resource };
        }
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, HoverMove = 7, Scroll = 8, Mask = 255 }

    [Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed partial class MotionEvent : Java.Lang.Object
    {
        MotionEvent(long downTime, long eventTime, MotionEventActions action, float x, float y) { DownTime = downTime; EventTime = eventTime; Action = action; X = x; Y = y; }
        /// <summary>
        /// This stub ignores metaState, and the event has one pointer. The pointer index arguments
        /// below are ignored too.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(downTime, eventTime, action, x, y);
        public MotionEventActions Action { get; private set; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public long DownTime { get; }
        public long EventTime { get; }
        public float X { get; private set; }
        public float Y { get; private set; }
        /// <summary>
        /// Android's raw coordinates are screen coordinates. Here they equal X and Y.
        /// </summary>
        public float RawX => X;
        public float RawY => Y;
        public int PointerCount => 1;
        public float GetX() => X;
        public float GetY() => Y;
        public float GetX(int pointerIndex) => X;
        public int GetPointerId(int pointerIndex) => 0;
        public int FindPointerIndex(int pointerId) => pointerId == 0 ? 0 : -1;
        public int ActionIndex => 0;
        public float GetY(int pointerIndex) => Y;
        public void SetLocation(float x, float y) { X = x; Y = y; }
        public void Recycle() { }
    }

    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    public enum Keycode { Unknown = 0, Back = 4, Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23, VolumeUp = 24, VolumeDown = 25, Camera = 27, Comma = 55, Period = 56, Tab = 61, Space = 62, Enter = 66, Del = 67, Minus = 69, Menu = 82, Search = 84, Escape = 111, ForwardDel = 112, NumpadEnter = 160, F1 = 131, F2 = 132, F3 = 133, F4 = 134 }

    [Register("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public partial class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount { get; set; }
    }

    public partial interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
        void SetShowAsAction(ShowAsAction actionEnum);
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
        bool IsVisible { get; }
        bool IsEnabled { get; }
        bool IsChecked { get; }
        Android.Graphics.Drawables.Drawable Icon { get; }
    }

    public partial interface IMenuItemOnMenuItemClickListener : IJavaObject { bool OnMenuItemClick(IMenuItem item); }

    [Flags] public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

    public partial interface IMenu : IJavaObject
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem Add(int groupId, int itemId, int order, int titleRes);
        IMenuItem FindItem(int id);
        ISubMenu AddSubMenu(string title);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, string title);
        IMenuItem GetItem(int index);
        int Size();
        bool HasVisibleItems { get; }
        void RemoveItem(int id);
        void Clear();
    }

    public partial interface ISubMenu : IMenu
    {
        IMenuItem Item { get; }
        ISubMenu SetHeaderTitle(string title);
        ISubMenu SetIcon(int iconRes);
    }

    public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5, ContextMenu = 6, CustomTitle = 7, ActionBar = 8, ActionBarOverlay = 9, ActionModeOverlay = 10 }

    public enum LayerType { None = 0, Software = 1, Hardware = 2 }

    public partial interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The screen (see DisplayMetrics).</summary>
    public partial class Display : Java.Lang.Object
    {
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            var m = new Android.Util.DisplayMetrics();
            outMetrics.WidthPixels = m.WidthPixels; outMetrics.HeightPixels = m.HeightPixels; outMetrics.Density = m.Density;
            outMetrics.ScaledDensity = m.ScaledDensity; outMetrics.DensityDpi = m.DensityDpi; outMetrics.Xdpi = m.Xdpi; outMetrics.Ydpi = m.Ydpi;
        }
        public void GetSize(Android.Graphics.Point outSize) { var m = new Android.Util.DisplayMetrics(); outSize.X = m.WidthPixels; outSize.Y = m.HeightPixels; }
        public int Width => new Android.Util.DisplayMetrics().WidthPixels;
        public int Height => new Android.Util.DisplayMetrics().HeightPixels;
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
    }

    public partial class StandInWindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public static partial class MenuExtensions
    {
        public static IMenuItem Add(this IMenu menu, int groupId, int itemId, int order, Java.Lang.ICharSequence title) => menu.Add(groupId, itemId, order, title?.ToString());
    }

    /// <summary>A menu as a list of items; the host of the stand-in reads the visible ones and taps one (PerformIdentifierAction).</summary>
    public partial class StandInMenu : Java.Lang.Object, IMenu
    {
        readonly List<StandInMenuItem> items = new List<StandInMenuItem>();
        readonly Context context;
        public StandInMenu(Context context) { this.context = context; }
        /// <summary>Called with the item a tap chose, after its own listener did not take it.</summary>
        public Func<IMenuItem, bool> ItemSelected { get; set; }
        public IReadOnlyList<IMenuItem> Items => items;
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new StandInMenuItem(groupId, itemId, order, title);
            int at = items.FindIndex(i => i.Order > order);
            if (at < 0) items.Add(item); else items.Insert(at, item);
            return item;
        }
        public IMenuItem Add(int groupId, int itemId, int order, int titleRes) => Add(groupId, itemId, order, context?.GetString(titleRes));
        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id) ?? items.Select(i => (i as StandInMenuItem)?.SubMenu?.FindItem(id)).FirstOrDefault(i => i != null);
        public ISubMenu AddSubMenu(string title) => AddSubMenu(0, 0, 0, title);
        public ISubMenu AddSubMenu(int groupId, int itemId, int order, string title)
        {
            var item = (StandInMenuItem)Add(groupId, itemId, order, title);
            item.SubMenu = new StandInSubMenu(context, item) { ItemSelected = ItemSelected };
            return item.SubMenu;
        }
        public IMenuItem GetItem(int index) => items[index];
        public int Size() => items.Count;
        public bool HasVisibleItems => items.Any(i => i.IsVisible);
        public void RemoveItem(int id) => items.RemoveAll(i => i.ItemId == id);
        public void Clear() => items.Clear();
        public bool PerformIdentifierAction(int id) => FindItem(id) is IMenuItem item && Perform(item);
        public bool Perform(IMenuItem item)
        {
            if (!item.IsEnabled) return false;
            if (((StandInMenuItem)item).Listener?.OnMenuItemClick(item) == true) return true;
            return ItemSelected?.Invoke(item) ?? false;
        }
    }

    public partial class StandInSubMenu : StandInMenu, ISubMenu
    {
        internal StandInSubMenu(Context context, IMenuItem item) : base(context) { Item = item; }
        public IMenuItem Item { get; }
        public ISubMenu SetHeaderTitle(string title) { Item.SetTitle(title); return this; }
        public ISubMenu SetIcon(int iconRes) { Item.SetIcon(iconRes); return this; }
    }

    public partial class StandInMenuItem : Java.Lang.Object, IMenuItem
    {
        internal StandInMenuItem(int groupId, int itemId, int order, string title) { GroupId = groupId; ItemId = itemId; Order = order; Title = title; }
        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public string Title { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        internal IMenuItemOnMenuItemClickListener Listener { get; private set; }
        public StandInSubMenu SubMenu { get; internal set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public bool IsCheckable { get; private set; }
        public bool IsChecked { get; private set; }
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }
        public int IconRes { get; private set; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetIcon(int iconRes) { IconRes = iconRes; return this; }
        public IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) => this;
        public void SetShowAsAction(ShowAsAction actionEnum) { }
        public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener) { Listener = menuItemClickListener; return this; }
    }

    /// <summary>Menu files are not part of the stand-in: inflating one adds nothing.</summary>
    public partial class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context) { }
        public void Inflate(int menuRes, IMenu menu) { }
    }

    /// <summary>A contextual action bar: its menu is filled by the callback and torn down by Finish.</summary>
    public partial class ActionMode : Java.Lang.Object
    {
        readonly ICallback callback;
        internal ActionMode(ICallback callback, Context context)
        {
            this.callback = callback;
            Menu = new StandInMenu(context) { ItemSelected = item => callback.OnActionItemClicked(this, item) };
        }
        public StandInMenu Menu { get; }
        public string Title { get; set; }
        public void SetTitle(string title) => Title = title;
        public Java.Lang.Object Tag { get; set; }
        public bool IsFinished { get; private set; }
        public MenuInflater MenuInflater => new MenuInflater(null);
        internal static ActionMode Start(ICallback callback, Context context)
        {
            var mode = new ActionMode(callback, context);
            if (!callback.OnCreateActionMode(mode, mode.Menu)) return null;
            callback.OnPrepareActionMode(mode, mode.Menu);
            return mode;
        }
        public void Invalidate() => callback.OnPrepareActionMode(this, Menu);
        public void Finish()
        {
            if (IsFinished) return;
            IsFinished = true;
            callback.OnDestroyActionMode(this);
        }

        public partial interface ICallback : IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);
            bool OnCreateActionMode(ActionMode mode, IMenu menu);
            void OnDestroyActionMode(ActionMode mode);
            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    /// <summary>Turns touches into taps, long presses and flings for a listener.</summary>
    public partial class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener listener;
        MotionEvent down;
        public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }
        public GestureDetector(IOnGestureListener listener) { this.listener = listener; }
        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    down = e;
                    return listener.OnDown(e);
                case MotionEventActions.Up:
                    if (down == null) return false;
                    var start = down;
                    down = null;
                    // Android uses the device touch slop and a minimum fling speed. This stub
                    // counts any release within 8 pixels of the press on both axes as a tap, and
                    // any other release as a fling. OnSingleTapConfirmed runs at once rather than
                    // after the double-tap timeout. OnLongPress, OnShowPress and OnDoubleTap are
                    // never called.
                    if (Math.Abs(e.X - start.X) < 8 && Math.Abs(e.Y - start.Y) < 8)
                    {
                        bool r = listener.OnSingleTapUp(e);
                        if (listener is IOnDoubleTapListener dt) r |= dt.OnSingleTapConfirmed(e);
                        return r;
                    }
                    // The speed is in pixels per second, over at least 1 ms. Example: a release
                    // 250 ms after the press and 100 pixels to the right gives 100 / 0.25 = 400.
                    float dtSec = Math.Max(1, e.EventTime - start.EventTime) / 1000f;
                    return listener.OnFling(start, e, (e.X - start.X) / dtSec, (e.Y - start.Y) / dtSec);
                case MotionEventActions.Move:
                    // Android passes the distance scrolled since the last call. This stub passes 0
                    // for both distances.
                    return down != null && listener.OnScroll(down, e, 0, 0);
            }
            return false;
        }

        public partial interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public partial interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnDoubleTapEvent(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }

[Flags] public enum GravityFlags { NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Top = 48, Bottom = 80, Center = 17, FillHorizontal = 7, FillVertical = 112, Fill = 119, Start = 8388611, End = 8388613 }

    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

    [Flags] public enum WindowManagerFlags { DimBehind = 2, KeepScreenOn = 128, Fullscreen = 1024 }

    [Register("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
    }
}
