// Stands in for the Android OS widgets (Android.Widget): widgets as plain views that hold their text,
// state and handlers; list views ask their adapter for the row views. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>
        /// The attribute set is dropped here, as in the other layout constructors of this stub, so
        /// XML attributes set nothing; Android reads them into the view.
        /// </summary>
        public ImageView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }
        public int ImageResource { get; private set; }
        public void SetImageResource(int resId) { ImageResource = resId; Drawable = Android.Graphics.Drawables.Drawable.FromResource(Context, resId); Bitmap = (Drawable as Android.Graphics.Drawables.BitmapDrawable)?.Bitmap; }
        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) { Drawable = drawable; Bitmap = (drawable as Android.Graphics.Drawables.BitmapDrawable)?.Bitmap; }
        public void SetColorFilter(Android.Graphics.Color color) => ColorFilter = new Android.Graphics.PorterDuffColorFilter(color, Android.Graphics.PorterDuff.Mode.SrcAtop);
        public void SetColorFilter(Android.Graphics.ColorFilter cf) => ColorFilter = cf;
        public void ClearColorFilter() => ColorFilter = null;
        public Android.Graphics.ColorFilter ColorFilter { get; private set; }
        public int ImageAlpha { get; set; } = 255;
        public ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Android.Graphics.Bitmap Bitmap { get; private set; }
        public virtual void SetImageBitmap(Android.Graphics.Bitmap bm) { Bitmap = bm; Drawable = bm == null ? null : new Android.Graphics.Drawables.BitmapDrawable(bm); }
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
        /// <summary>
        /// Hands the text to Instrumentation.OnToast instead of showing a toast on screen as
        /// Android does.
        /// </summary>
        public void Show() => Android.App.Instrumentation.OnToast(text);
    }

    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>For an inflated layout: the layout id it was made from.</summary>
        public int LayoutId { get; set; }
        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public LinearLayout(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context) { }
        public LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        public GravityFlags Gravity { get; set; }
        public float WeightSum { get; set; }
        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21 }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public RelativeLayout(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context) { }
        public RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        public GravityFlags Gravity { get; set; }
        public new partial class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public void AddRule(LayoutRules verb) => rules[verb] = -1;
            public void AddRule(LayoutRules verb, int anchor) => rules[verb] = anchor;
            public void RemoveRule(LayoutRules verb) => rules.Remove(verb);
            public int[] GetRules() { var r = new int[22]; foreach (var kv in rules) r[(int)kv.Key] = kv.Value; return r; }
        }
    }

    public partial class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void FullScroll(FocusSearchDirection direction) { }
        public bool FillViewport { get; set; }
    }

    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }

    public partial class TextView : View
    {
        string text = "";
        readonly List<Android.Text.ITextWatcher> watchers = new List<Android.Text.ITextWatcher>();
        public TextView(Context context) : base(context) { }
        public TextView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public TextView(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context) { }
        public TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<Android.Text.TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
        public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        /// <summary>Sets the text (through the input filters for an edit) and tells the watchers and TextChanged handlers.</summary>
        public virtual string Text
        {
            get => text;
            set
            {
                var old = text;
                var v = value ?? "";
                foreach (var f in Filters ?? new Android.Text.IInputFilter[0])
                {
                    var r = f.FilterFormatted(new Java.Lang.String(v), 0, v.Length, new Android.Text.SpannableStringBuilder(""), 0, 0);
                    if (r != null) v = r.ToString();
                }
                var oldSeq = new Java.Lang.String(old);
                foreach (var w in watchers.ToArray()) w.BeforeTextChanged(oldSeq, 0, old.Length, v.Length);
                BeforeTextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(old, 0, old.Length, v.Length));
                text = v;
                var newSeq = new Java.Lang.String(v);
                OnTextChanged(newSeq, 0, old.Length, v.Length);
                foreach (var w in watchers.ToArray()) w.OnTextChanged(newSeq, 0, old.Length, v.Length);
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(v, 0, old.Length, v.Length));
                var editable = new Android.Text.SpannableStringBuilder(v);
                foreach (var w in watchers.ToArray()) w.AfterTextChanged(editable);
                AfterTextChanged?.Invoke(this, new Android.Text.AfterTextChangedEventArgs(editable));
            }
        }
        public Java.Lang.ICharSequence TextFormatted { get => new Java.Lang.String(Text); set => Text = value?.ToString(); }
        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(int resid) => Text = Context.GetString(resid);
        public void SetText(Java.Lang.ICharSequence text, BufferType type) => Text = text?.ToString();
        public void Append(string text) => Text = Text + text;
        public string Hint { get; set; }
        public Java.Lang.ICharSequence HintFormatted { get => new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
        public Android.Text.InputTypes InputType { get; set; } = Android.Text.InputTypes.ClassText;
        public Android.Text.IInputFilter[] GetFilters() => Filters;
        public void SetFilters(Android.Text.IInputFilter[] filters) => Filters = filters;
        Android.Text.IInputFilter[] Filters { get; set; }
        public Android.Text.Method.IKeyListener KeyListener { get; set; }
        public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }
        public string Error { get; private set; }
        public void SetError(string error, Android.Graphics.Drawables.Drawable icon) => Error = error;
        public Java.Lang.ICharSequence ErrorFormatted { get => Error == null ? null : new Java.Lang.String(Error); set => Error = value?.ToString(); }
        public void AddTextChangedListener(Android.Text.ITextWatcher watcher) => watchers.Add(watcher);
        public void RemoveTextChangedListener(Android.Text.ITextWatcher watcher) => watchers.Remove(watcher);
        public void SetTextColor(Android.Graphics.Color color) => TextColor = color;
        public Android.Graphics.Color TextColor { get; private set; }
        /// <summary>
        /// The unit is ignored and the size kept as given; Android converts the size to pixels by
        /// the unit, so its TextSize reads in pixels.
        /// </summary>
        public void SetTextSize(Android.Util.ComplexUnitType unit, float size) => TextSize = size;
        public float TextSize { get; set; }
        public void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) => Typeface = tf;
        public Android.Graphics.Typeface Typeface { get; set; }
        public GravityFlags Gravity { get; set; }
        public void SetSingleLine(bool singleLine) => SingleLine = singleLine;
        public Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;
        public bool AllCaps { get; private set; }
        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }
        public bool SingleLine { get; private set; }
        /// <summary>
        /// SetLines and SetMaxLines do nothing here, while Android limits the view's height in
        /// lines.
        /// </summary>
        public void SetLines(int lines) { }
        public void SetMaxLines(int maxLines) { }
        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
        /// <summary>
        /// The compound drawables are dropped in this stub; Android draws them beside the text.
        /// </summary>
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(Android.Graphics.Drawables.Drawable left, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable right, Android.Graphics.Drawables.Drawable bottom) { }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public int Length() => Text.Length;
        /// <summary>The editor action key (Done, Next...) on this view: the EditorAction handlers run.</summary>
        public bool OnEditorAction(Android.Views.InputMethods.ImeAction actionCode)
        {
            if (EditorAction == null) return false;
            var e = new EditorActionEventArgs(true, actionCode, null);
            EditorAction(this, e);
            return e.Handled;
        }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
        public partial class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        public EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        /// <summary>
        /// An index past the end is clamped to the text length, where Android throws
        /// IndexOutOfBoundsException; the two-argument form below stores its values unchecked.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = SelectionEnd = Math.Min(index, Text.Length); }
        public void SetSelection(int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
        public void SelectAll() { SelectionStart = 0; SelectionEnd = Text.Length; }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract partial class CompoundButton : Button
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        IOnCheckedChangeListener listener;
        public void SetOnCheckedChangeListener(IOnCheckedChangeListener l) => listener = l;
        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                listener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }
        public virtual void Toggle() => Checked = !Checked;
        /// <summary>A tap toggles the button, then the click handlers run.</summary>
        public override bool PerformClick()
        {
            if (!Enabled) return false;
            Toggle();
            base.PerformClick();
            // Returns true even when no click handler ran; Android's PerformClick returns whether
            // a click listener was called.
            return true;
        }
        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
        public partial interface IOnCheckedChangeListener : IJavaObject { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
    }

    public partial class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>A radio button is not unchecked by a tap.</summary>
        public override void Toggle() { if (!Checked) base.Toggle(); }
    }

    public partial class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string TextOn { get; set; }
        public string TextOff { get; set; }
    }

    public partial class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Progress is stored as given, with no clamping to the range 0 to Max that Android
        /// applies.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
    }

    public partial interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public partial interface IListAdapter : IAdapter { }

    public partial interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal event EventHandler DataSetChanged;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool IsEnabled(int position) => true;
        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
        /// <summary>
        /// Raises the same event as NotifyDataSetChanged, so attached views simply rebuild their
        /// rows.
        /// </summary>
        public virtual void NotifyDataSetInvalidated() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object ?? new Java.Lang.String(this[position]?.ToString());
    }

    /// <summary>Rows are text views showing each item's text.</summary>
    public partial class ArrayAdapter : BaseAdapter
    {
        protected readonly List<object> items;
        readonly Context context;
        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<object>()) { }
        /// <summary>
        /// Copies the given list, so later changes to it do not reach the adapter; Android's
        /// ArrayAdapter keeps the list it is given.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList objects) { this.context = context; items = objects.Cast<object>().ToList(); }
        public Context Context => context;
        public override int Count => items.Count;
        public override Java.Lang.Object GetItem(int position) => items[position] as Java.Lang.Object ?? new Java.Lang.String(items[position]?.ToString());
        public override long GetItemId(int position) => position;
        /// <summary>
        /// Ignored here; Android uses this layout for drop-down rows.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }
        public void Add(Java.Lang.Object item) { items.Add(item); NotifyDataSetChanged(); }
        public void Clear() { items.Clear(); NotifyDataSetChanged(); }
        /// <summary>
        /// Matches items by their text rather than by Equals as Android does, so two items with the
        /// same text share a position.
        /// </summary>
        public int GetPosition(Java.Lang.Object item) => items.FindIndex(i => Equals(i?.ToString(), item?.ToString()));
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The row resource given to the constructor is never used: each row is a plain
            // TextView, new or reused, while Android inflates that resource.
            var tv = convertView as TextView ?? new TextView(context);
            tv.Text = items[position]?.ToString();
            return tv;
        }
    }

    public partial class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects.Cast<object>().ToList()) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, objects.Cast<object>().ToList()) { }
        public new T GetItem(int position) => (T)items[position];
        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }
        public int GetPosition(T item) => items.IndexOf(item);
    }

    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }

    /// <summary>A view over an adapter: its children are the adapter's row views, made again when the data set changes.</summary>
    public abstract partial class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        IOnItemClickListener itemClickListener;
        IOnItemLongClickListener itemLongClickListener;
        public IOnItemClickListener OnItemClickListener { get => itemClickListener; set => itemClickListener = value; }
        public IOnItemLongClickListener OnItemLongClickListener { get => itemLongClickListener; set => itemLongClickListener = value; }
        IAdapter adapter;
        protected IAdapter RawAdapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.DataSetChanged -= OnDataSetChanged;
                adapter = value;
                if (adapter is BaseAdapter b) b.DataSetChanged += OnDataSetChanged;
                Refresh();
            }
        }
        void OnDataSetChanged(object sender, EventArgs e) => Refresh();
        /// <summary>Makes the row views again from the adapter.</summary>
        public void Refresh()
        {
            // Every row view is made at once and kept as a child; Android makes only the rows that
            // fit on screen and recycles them while scrolling. That is why FirstVisiblePosition
            // and LastVisiblePosition below span the whole list.
            var old = Enumerable.Range(0, ChildCount).Select(GetChildAt).ToList();
            RemoveAllViews();
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++)
            {
                var v = adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (v != null) { if (v.Parent != null) v.Parent.RemoveView(v); AddView(v); }
            }
        }
        public int Count => adapter?.Count ?? 0;
        public int SelectedItemPosition { get; private set; } = InvalidPosition;
        public const int InvalidPosition = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? adapter.GetItem(SelectedItemPosition) : null;
        public Java.Lang.Object GetItemAtPosition(int position) => adapter?.GetItem(position);
        public long GetItemIdAtPosition(int position) => adapter?.GetItemId(position) ?? long.MinValue;
        public int FirstVisiblePosition => 0;
        public int LastVisiblePosition => Count - 1;
        public int GetPositionForView(View view)
        {
            for (var v = view; v != null; v = v.Parent)
                if (v.Parent == this) return IndexOfChild(v);
            return InvalidPosition;
        }
        public virtual void SetSelection(int position)
        {
            // The selection events fire at once and on every call, even for the same position;
            // Android reports the selection later, after layout, and only when it changes.
            SelectedItemPosition = position;
            if (position >= 0 && position < Count)
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, adapter.GetItemId(position)));
            else
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
        }
        /// <summary>A tap on a row: the item click listener and ItemClick handlers run.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (itemClickListener == null && ItemClick == null) return false;
            itemClickListener?.OnItemClick(this, view, position, id);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }
        public virtual bool PerformItemLongClick(View view, int position, long id)
        {
            bool handled = itemLongClickListener?.OnItemLongClick(this, view, position, id) ?? false;
            if (ItemLongClick != null) { var e = new ItemLongClickEventArgs(true, this, view, position, id); ItemLongClick(this, e); handled |= e.Handled; }
            return handled;
        }

        public partial class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public partial class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public partial class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public partial class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
            public AdapterView Parent { get; }
        }
        public partial interface IOnItemClickListener : IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }
        public partial interface IOnItemLongClickListener : IJavaObject { bool OnItemLongClick(AdapterView parent, View view, int position, long id); }
    }

    public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual T Adapter { get => (T)RawAdapter; set => RawAdapter = value; }
    }

    public abstract partial class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ChoiceMode ChoiceMode { get; set; }
        readonly HashSet<int> checkedItems = new HashSet<int>();
        /// <summary>
        /// Choices are recorded even when ChoiceMode is None, in which mode Android ignores this
        /// call.
        /// </summary>
        public void SetItemChecked(int position, bool value) { if (value) { if (ChoiceMode == ChoiceMode.Single) checkedItems.Clear(); checkedItems.Add(position); } else checkedItems.Remove(position); }
        public bool IsItemChecked(int position) => checkedItems.Contains(position);
        public int CheckedItemPosition => ChoiceMode == ChoiceMode.Single && checkedItems.Count == 1 ? checkedItems.First() : InvalidPosition;
        public int CheckedItemCount => checkedItems.Count;
        public void ClearChoices() => checkedItems.Clear();
        /// <summary>
        /// SmoothScrollToPosition does nothing here, and SmoothScrollBy moves ScrollY at once
        /// instead of animating over the duration.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }
        public void SmoothScrollBy(int distance, int duration) => ScrollY += distance;
        /// <summary>Makes the row views again.</summary>
        public void InvalidateViews() => Refresh();
        /// <summary>The position of the row whose bounds hold the point, or InvalidPosition.</summary>
        public int PointToPosition(int x, int y)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);
                if (x >= c.Left && x < c.Right && y >= c.Top && y < c.Bottom) return i;
            }
            return InvalidPosition;
        }
        public bool FastScrollEnabled { get; set; }
        public void SetSelector(int resID) { }
    }

    public partial class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Android.Graphics.Drawables.Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
    }

    public partial class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Prompt { get; set; }
    }

    public partial class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int Year { get; private set; } = DateTime.Today.Year;
        public int Month { get; private set; } = DateTime.Today.Month - 1;
        public int DayOfMonth { get; private set; } = DateTime.Today.Day;
        public DateTime DateTime => new DateTime(Year, Month + 1, DayOfMonth);
        public virtual void UpdateDate(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
        public bool CalendarViewShown { get; set; }
        public bool SpinnersShown { get; set; }
    }

    public partial class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<TimeChangedEventArgs> TimeChanged;
        int hour = DateTime.Now.Hour, minute = DateTime.Now.Minute;
        public int Hour { get => hour; set { hour = value; TimeChanged?.Invoke(this, new TimeChangedEventArgs(hour, minute)); } }
        public int Minute { get => minute; set { minute = value; TimeChanged?.Invoke(this, new TimeChangedEventArgs(hour, minute)); } }
        public Java.Lang.Integer CurrentHour { get => new Java.Lang.Integer(Hour); set => Hour = (int)value; }
        public Java.Lang.Integer CurrentMinute { get => new Java.Lang.Integer(Minute); set => Minute = (int)value; }
        public void SetIs24HourView(Java.Lang.Boolean is24HourView) => Is24HourView = (bool)is24HourView;
        public bool Is24HourView { get; private set; }
        public partial class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }

    /// <summary>Tabs: each spec has an indicator text and a content view; the current tab's view is shown.</summary>
    public partial class TabHost : FrameLayout
    {
        readonly List<TabSpec> tabs = new List<TabSpec>();
        public TabHost(Context context) : base(context) { }
        public TabHost(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public TabHost(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<TabChangeEventArgs> TabChanged;
        public TabWidget TabWidget { get; } = new TabWidget(null);
        int currentTab = -1;
        public int CurrentTab { get => currentTab; set => SetCurrentTab(value); }
        public string CurrentTabTag => CurrentTab >= 0 ? tabs[CurrentTab].Tag : null;
        public View CurrentView => CurrentTab >= 0 ? tabs[CurrentTab].ContentView : null;
        public View CurrentTabView => CurrentTab >= 0 ? tabs[CurrentTab].IndicatorView : null;
        public IReadOnlyList<TabSpec> Tabs => tabs;
        public void Setup() { }
        /// <summary>
        /// Both Setup overloads do nothing in this stub; Android needs Setup to find the tab widget
        /// and content area before tabs are added.
        /// </summary>
        public void Setup(Android.App.LocalActivityManager activityGroup) { }
        public TabSpec NewTabSpec(string tag) => new TabSpec(this, tag);
        /// <summary>
        /// Adds no indicator view to TabWidget, so its TabCount stays 0 however many tabs are
        /// added; Android puts each tab's indicator there.
        /// </summary>
        public void AddTab(TabSpec tabSpec) { tabs.Add(tabSpec); if (CurrentTab < 0) SetCurrentTab(0); }
        public void ClearAllTabs() { tabs.Clear(); currentTab = -1; RemoveAllViews(); }
        public void SetCurrentTab(int index)
        {
            if (index < 0 || index >= tabs.Count || index == CurrentTab) return;
            currentTab = index;
            RemoveAllViews();
            var v = tabs[index].ContentView;
            if (v != null) { v.Parent?.RemoveView(v); AddView(v); }
            TabChanged?.Invoke(this, new TabChangeEventArgs(tabs[index].Tag));
        }
        public void SetCurrentTabByTag(string tag) => SetCurrentTab(tabs.FindIndex(t => t.Tag == tag));

        public partial class TabSpec : Java.Lang.Object
        {
            readonly TabHost host;
            internal TabSpec(TabHost host, string tag) { this.host = host; Tag = tag; }
            public string Tag { get; }
            public string Indicator { get; private set; }
            public View IndicatorView { get; private set; }
            public View ContentView { get; private set; }
            public Android.Content.Intent ContentIntent { get; private set; }
            public TabSpec SetIndicator(string label) { Indicator = label; return this; }
            public TabSpec SetIndicator(string label, Android.Graphics.Drawables.Drawable icon) { Indicator = label; return this; }
            public TabSpec SetIndicator(View view) { IndicatorView = view; Indicator = (view as TextView)?.Text; return this; }
            public TabSpec SetContent(int viewId) { ContentView = host.FindViewById(viewId); return this; }
            /// <summary>
            /// The intent is only stored; Android starts that activity as the tab's content when
            /// the tab is shown.
            /// </summary>
            public TabSpec SetContent(Android.Content.Intent intent) { ContentIntent = intent; return this; }
            public TabSpec SetContent(ITabContentFactory contentFactory) { ContentView = contentFactory.CreateTabContent(Tag); return this; }
        }
        public partial interface ITabContentFactory : IJavaObject { View CreateTabContent(string tag); }
        public partial class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId) { TabId = tabId; }
            public string TabId { get; }
        }
    }

    public partial class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
        public TabWidget(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int TabCount => ChildCount;
        public View GetChildTabViewAt(int index) => GetChildAt(index);
    }

    public partial class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        /// <summary>Sets the progress as the user would (fromUser) and tells the ProgressChanged handlers.</summary>
        public void SetProgressFromUser(int progress)
        {
            Progress = progress;
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, progress, true));
        }
        public partial class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }

    /// <summary>The views of a notification as set by id (text, bitmaps, click intents); Apply makes them, as the notification shade does.</summary>
    public partial class RemoteViews : Java.Lang.Object
    {
        public RemoteViews(string packageName, int layoutId) { Package = packageName; LayoutId = layoutId; }
        public string Package { get; }
        public int LayoutId { get; }
        public System.Collections.Generic.Dictionary<int, string> Texts { get; } = new System.Collections.Generic.Dictionary<int, string>();
        public System.Collections.Generic.Dictionary<int, Android.Graphics.Bitmap> Bitmaps { get; } = new System.Collections.Generic.Dictionary<int, Android.Graphics.Bitmap>();
        public System.Collections.Generic.Dictionary<int, Android.App.PendingIntent> ClickIntents { get; } = new System.Collections.Generic.Dictionary<int, Android.App.PendingIntent>();
        public System.Collections.Generic.Dictionary<int, ViewStates> Visibilities { get; } = new System.Collections.Generic.Dictionary<int, ViewStates>();
        public void SetTextViewText(int viewId, string text) => Texts[viewId] = text;
        public void SetTextViewText(int viewId, Java.Lang.ICharSequence text) => Texts[viewId] = text?.ToString();
        public void SetImageViewBitmap(int viewId, Android.Graphics.Bitmap bitmap) => Bitmaps[viewId] = bitmap;
        /// <summary>
        /// SetImageViewResource and SetTextColor below record nothing in this stub.
        /// </summary>
        public void SetImageViewResource(int viewId, int srcId) { }
        public void SetOnClickPendingIntent(int viewId, Android.App.PendingIntent pendingIntent) => ClickIntents[viewId] = pendingIntent;
        public void SetViewVisibility(int viewId, ViewStates visibility) => Visibilities[viewId] = visibility;
        public void SetTextColor(int viewId, Android.Graphics.Color color) { }
        /// <summary>The layout's views with the bitmaps set on them; a click on a view sends its pending intent.</summary>
        public View Apply(Context context, ViewGroup parent)
        {
            // Only bitmaps and click intents are applied; the texts and visibilities recorded
            // above are not set on the views, while Android applies every recorded action.
            var root = LayoutInflater.From(context).Inflate(LayoutId, parent, false);
            foreach (var b in Bitmaps.ToArray()) root.FindViewById<ImageView>(b.Key)?.SetImageBitmap(b.Value);
            foreach (var c in ClickIntents.ToArray()) if (root.FindViewById(c.Key) is View view) view.Click += (s, e) => c.Value.Send();
            return root;
        }
    }
}
