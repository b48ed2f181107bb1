// Stand-in for MvvmCross 5 data binding on Android (MvvmCross.Binding.BindingContext, .Bindings.Target,
// .Droid.BindingContext, .Droid.Target, .Droid.Views): binding contexts that carry a data context, fluent
// bindings that copy a source property to a target property (and back for two-way) on PropertyChanged,
// target bindings, and list views whose rows are made by an adapter over ItemsSource. BindingInflate binds
// the MvxBind attributes of the layout files (see MvxLayoutBinder); a layout without a file binds nothing.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }

    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;
        void RegisterBinding(object target, IDisposable binding);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    /// <summary>Holds the data context and the bindings made on it; a new data context re-applies them.</summary>
    public class MvxBindingContext : IMvxBindingContext
    {
        private object m_dataContext;
        private readonly System.Collections.Generic.List<IDisposable> m_bindings = new System.Collections.Generic.List<IDisposable>();
        public MvxBindingContext() { }
        public MvxBindingContext(object dataContext) { m_dataContext = dataContext; }
        public event EventHandler DataContextChanged;
        public object DataContext
        {
            get => m_dataContext;
            set
            {
                if (ReferenceEquals(m_dataContext, value)) return;
                m_dataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The target argument is not kept, so bindings can only be disposed all together through
        /// ClearAllBindings, not per view as MvvmCross allows.
        /// </summary>
        public void RegisterBinding(object target, IDisposable binding) { lock (m_bindings) m_bindings.Add(binding); }
        public void ClearAllBindings()
        {
            IDisposable[] all;
            lock (m_bindings) { all = m_bindings.ToArray(); m_bindings.Clear(); }
            foreach (var b in all) b.Dispose();
        }
    }

    /// <summary>One binding of a target property to a source (data context) property.</summary>
    public class MvxFluentBindingDescription<TTarget> where TTarget : class
    {
        private readonly IMvxBindingContextOwner m_owner;
        private readonly TTarget m_target;
        private string m_targetPath;
        private string m_sourcePath;
        private MvxBindingMode m_mode = MvxBindingMode.Default;
        private MvvmCross.Platform.Converters.IMvxValueConverter m_converter;
        private object m_converterParameter;

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target) { m_owner = owner; m_target = target; }

        internal static string PathOf(LambdaExpression e)
        {
            var parts = new System.Collections.Generic.List<string>();
            var body = e.Body is UnaryExpression u ? u.Operand : e.Body;
            while (body is MemberExpression m) { parts.Insert(0, m.Member.Name); body = m.Expression; }
            return string.Join(".", parts);
        }

        public MvxFluentBindingDescription<TTarget> For(string targetPropertyName) { m_targetPath = targetPropertyName; return this; }
        public MvxFluentBindingDescription<TTarget> For(Expression<Func<TTarget, object>> targetProperty) { m_targetPath = PathOf(targetProperty); return this; }
        public MvxFluentBindingDescription<TTarget> To(string sourcePropertyPath) { m_sourcePath = sourcePropertyPath; return this; }
        public MvxFluentBindingDescription<TTarget> To<TSource>(Expression<Func<TSource, object>> sourceProperty) { m_sourcePath = PathOf(sourceProperty); return this; }
        public MvxFluentBindingDescription<TTarget> Mode(MvxBindingMode mode) { m_mode = mode; return this; }
        public MvxFluentBindingDescription<TTarget> OneWay() => Mode(MvxBindingMode.OneWay);
        public MvxFluentBindingDescription<TTarget> TwoWay() => Mode(MvxBindingMode.TwoWay);
        public MvxFluentBindingDescription<TTarget> WithConversion(MvvmCross.Platform.Converters.IMvxValueConverter converter, object parameter = null) { m_converter = converter; m_converterParameter = parameter; return this; }

        public void Apply()
        {
            // When For was never called, m_targetPath stays null and the reflection lookup in the
            // binding's constructor throws ArgumentNullException, whereas MvvmCross falls back to
            // the view's default binding property, such as Text for a TextView.
            var binding = new MvxPropertyBinding(m_owner.BindingContext, m_target, m_targetPath, m_sourcePath, m_mode, m_converter, m_converterParameter);
            m_owner.BindingContext.RegisterBinding(m_target, binding);
        }
    }

    /// <summary>Copies DataContext.source to target.target now and on each change (and back for two-way bindings).</summary>
    internal sealed class MvxPropertyBinding : IDisposable
    {
        private readonly IMvxBindingContext m_context;
        private readonly object m_target;
        private readonly string m_targetPath, m_sourcePath;
        private readonly MvxBindingMode m_mode;
        private readonly MvvmCross.Platform.Converters.IMvxValueConverter m_converter;
        private readonly object m_parameter;
        private INotifyPropertyChanged m_source;
        private bool m_updating;

        public MvxPropertyBinding(IMvxBindingContext context, object target, string targetPath, string sourcePath, MvxBindingMode mode, MvvmCross.Platform.Converters.IMvxValueConverter converter, object parameter)
        {
            m_context = context; m_target = target; m_targetPath = targetPath; m_sourcePath = sourcePath ?? ""; m_mode = mode; m_converter = converter; m_parameter = parameter;
            m_context.DataContextChanged += OnDataContextChanged;
            // MvxBindingMode.Default acts as one-way here, so an EditText or CompoundButton writes
            // back only with an explicit TwoWay; in MvvmCross, Default takes the target binding's
            // own default, which is two-way for those views.
            if (m_mode == MvxBindingMode.TwoWay || m_mode == MvxBindingMode.OneWayToSource)
                if (m_target is TextView tv) tv.TextChanged += OnTargetChanged;
                else if (m_target is CompoundButton cb) cb.CheckedChange += OnTargetChanged;
            OnDataContextChanged(this, EventArgs.Empty);
        }

        private static PropertyInfo Prop(object o, string name) => o?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
        private static object Read(object o, string path)
        {
            if (string.IsNullOrEmpty(path)) return o;
            foreach (var p in path.Split('.')) { if (o == null) return null; o = Prop(o, p)?.GetValue(o); }
            return o;
        }
        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return value.ToString();
            try { return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.CurrentCulture); } catch { return value; }
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            if (m_source != null) m_source.PropertyChanged -= OnSourceChanged;
            m_source = m_context.DataContext as INotifyPropertyChanged;
            if (m_source != null) m_source.PropertyChanged += OnSourceChanged;
            UpdateTarget();
        }

        private void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            var first = m_sourcePath.Split('.')[0];
            // Only a change of the path's first property is heard. With the path A.B, a
            // PropertyChanged for B raised by the object in A leaves the target stale, whereas
            // MvvmCross listens at each level of the path.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == first) UpdateTarget();
        }

        private void UpdateTarget()
        {
            if (m_mode == MvxBindingMode.OneWayToSource || m_updating || m_context.DataContext == null) return;
            var pi = Prop(m_target, m_targetPath);
            if (pi == null || !pi.CanWrite) return;
            var value = Read(m_context.DataContext, m_sourcePath);
            if (m_converter != null) value = m_converter.Convert(value, pi.PropertyType, m_parameter, System.Globalization.CultureInfo.CurrentUICulture);
            if (value == MvvmCross.Platform.Converters.MvxBindingConstant.UnsetValue) return;
            m_updating = true;
            try { pi.SetValue(m_target, ConvertTo(value, pi.PropertyType)); } finally { m_updating = false; }
        }

        private void OnTargetChanged(object sender, EventArgs e)
        {
            if (m_updating || m_context.DataContext == null) return;
            var parts = m_sourcePath.Split('.');
            var owner = Read(m_context.DataContext, string.Join(".", parts.Take(parts.Length - 1)));
            var pi = Prop(owner, parts.Last());
            if (pi == null || !pi.CanWrite) return;
            var value = Read(m_target, m_targetPath);
            if (m_converter != null) value = m_converter.ConvertBack(value, pi.PropertyType, m_parameter, System.Globalization.CultureInfo.CurrentUICulture);
            m_updating = true;
            try { pi.SetValue(owner, ConvertTo(value, pi.PropertyType)); } finally { m_updating = false; }
        }

        public void Dispose()
        {
            m_context.DataContextChanged -= OnDataContextChanged;
            if (m_source != null) m_source.PropertyChanged -= OnSourceChanged;
            if (m_target is TextView tv) tv.TextChanged -= OnTargetChanged;
            else if (m_target is CompoundButton cb) cb.CheckedChange -= OnTargetChanged;
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescription<TTarget> CreateBinding<TTarget>(this TTarget target) where TTarget : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescription<TTarget>(target, target);
        public static MvxFluentBindingDescription<TTarget> CreateBinding<TTarget>(this IMvxBindingContextOwner owner, TTarget target) where TTarget : class
            => new MvxFluentBindingDescription<TTarget>(owner, target);
        public static void ClearAllBindings(this IMvxBindingContextOwner owner) => owner.BindingContext?.ClearAllBindings();
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvvmCross.Platform.Core.MvxValueEventArgs<object>> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target) { Target = target; }
        protected object Target { get; private set; }
        public abstract Type TargetType { get; }
        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        public abstract void SetValue(object value);
        public virtual void SubscribeToEvents() { }
        public event EventHandler<MvvmCross.Platform.Core.MvxValueEventArgs<object>> ValueChanged;
        /// <summary>Tells the binding that the target's value changed (to go back to the source).</summary>
        protected virtual void FireValueChanged(object newValue) => ValueChanged?.Invoke(this, new MvvmCross.Platform.Core.MvxValueEventArgs<object>(newValue));
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool isDisposing) { if (isDisposing) Target = null; }
    }

    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target) { }
        /// <summary>Sets the value on the target unless the target is gone.</summary>
        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null) return;
            SetValueImpl(target, value);
        }
        protected abstract void SetValueImpl(object target, object value);
    }

    /// <summary>Binds to a property of the target through reflection.</summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target) { TargetPropertyInfo = targetPropertyInfo; }
        protected PropertyInfo TargetPropertyInfo { get; }
        public override Type TargetType => TargetPropertyInfo.PropertyType;
        protected override void SetValueImpl(object target, object value) { if (TargetPropertyInfo.CanWrite) TargetPropertyInfo.SetValue(target, value); }
    }

    public class MvxPropertyInfoTargetBinding<T> : MvxPropertyInfoTargetBinding where T : class
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target, targetPropertyInfo) { }
        protected T View => Target as T;
    }
}

namespace MvvmCross.Binding.Droid.Target
{
    /// <summary>A target binding whose values are set on the main (UI) thread.</summary>
    public abstract class MvxAndroidTargetBinding : MvvmCross.Binding.Bindings.Target.MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target) { }
        protected Android.Content.Context AndroidGlobals => Android.App.Application.Context;
    }
}

namespace MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    /// <summary>A binding context that inflates layouts and binds their MvxBind attributes to its data context (see MvxLayoutBinder).</summary>
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        private readonly Context m_context;
        public MvxAndroidBindingContext(Context context, object source = null) : base(source) { m_context = context; }
        public Context Context => m_context;
        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);
        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => MvxLayoutBinder.Bind(this, new LayoutInflater(m_context ?? Android.App.Application.Context).Inflate(resourceId, viewGroup, attachToRoot));
    }
}

namespace MvvmCross.Binding.Droid.Views
{
    using MvvmCross.Binding.Droid.BindingContext;

    public interface IMvxAdapter : IListAdapter, ISpinnerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        object GetRawItem(int position);
        int GetPosition(object value);
        void NotifyDataSetChanged();
    }

    /// <summary>A row: a view that holds the item it shows as its data context.</summary>
    public class MvxBaseListItemView : FrameLayout, IMvxBindingContextOwner
    {
        public MvxBaseListItemView(Context context, int templateId, object source) : base(context)
        {
            BindingContext = new MvxAndroidBindingContext(context, source);
            TemplateId = templateId;
            var content = ((MvxAndroidBindingContext)BindingContext).BindingInflate(templateId, null);
            AddView(content);
            Content = content;
        }
        public IMvxBindingContext BindingContext { get; set; }
        public int TemplateId { get; }
        public View Content { get; }
        public object DataContext { get => BindingContext.DataContext; set => BindingContext.DataContext = value; }
    }

    public class MvxListItemView : MvxBaseListItemView
    {
        public MvxListItemView(Context context, int templateId, object source) : base(context, templateId, source) { }
    }

    /// <summary>Rows over ItemsSource (made again when an observable source changes), each an MvxListItemView of the template.</summary>
    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable m_itemsSource;
        public MvxAdapter(Context context) { Context = context; }
        public MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context Context { get; }
        public int ItemTemplateId { get; set; }
        public int DropDownItemTemplateId { get; set; }
        public IEnumerable ItemsSource
        {
            get => m_itemsSource;
            set
            {
                if (ReferenceEquals(m_itemsSource, value)) return;
                if (m_itemsSource is INotifyCollectionChanged old) old.CollectionChanged -= OnItemsSourceCollectionChanged;
                m_itemsSource = value;
                if (m_itemsSource is INotifyCollectionChanged nc) nc.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged();
            }
        }
        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();
        public override int Count => m_itemsSource?.Cast<object>().Count() ?? 0;
        public virtual object GetRawItem(int position) => m_itemsSource?.Cast<object>().ElementAtOrDefault(position);
        public virtual int GetPosition(object value) => m_itemsSource == null ? -1 : m_itemsSource.Cast<object>().ToList().IndexOf(value);
        public override Java.Lang.Object GetItem(int position) => new MvxJavaContainer(GetRawItem(position));
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent) => GetBindableView(convertView, GetRawItem(position), ItemTemplateId);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => GetBindableView(convertView, GetRawItem(position), DropDownItemTemplateId != 0 ? DropDownItemTemplateId : ItemTemplateId);
        protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
        {
            if (convertView is MvxBaseListItemView row && row.TemplateId == templateId)
            {
                row.DataContext = dataContext;
                return row;
            }
            return CreateBindableView(dataContext, templateId);
        }
        protected virtual View CreateBindableView(object dataContext, int templateId) => new MvxListItemView(Context, templateId, dataContext);
    }

    /// <summary>An adapter that tells when its data set changed.</summary>
    public class MvxAdapterWithChangedEvent : MvxAdapter
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context) { }
        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
        protected override void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsSourceCollectionChanged(sender, e);
            DataSetChanged?.Invoke(this, e);
        }
    }

    /// <summary>Wraps a managed item for the Java-typed adapter members.</summary>
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object obj) { Object = obj; }
        public object Object { get; }
        public override string ToString() => Object?.ToString();
    }

    /// <summary>A list view over an MvxAdapter (rows bound to the items of ItemsSource).</summary>
    public class MvxListView : ListView
    {
        public MvxListView(Context context, Android.Util.IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context)) { }
        public MvxListView(Context context, Android.Util.IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            // MvvmCross reads MvxItemTemplate from attrs in this constructor, but here the
            // template id is set afterwards by MvxLayoutBinder, so a list or linear layout built
            // in code starts with ItemTemplateId 0.
            Adapter = adapter;
        }
        public MvxListView(Context context) : this(context, null) { }
        public new IMvxAdapter Adapter { get => base.Adapter as IMvxAdapter; set => base.Adapter = value; }
        public IEnumerable ItemsSource { get => Adapter?.ItemsSource; set => Adapter.ItemsSource = value; }
        public int ItemTemplateId { get => Adapter?.ItemTemplateId ?? 0; set => Adapter.ItemTemplateId = value; }
    }

    /// <summary>A linear layout whose children are the adapter's rows.</summary>
    public class MvxLinearLayout : LinearLayout
    {
        private IMvxAdapter m_adapter;
        public MvxLinearLayout(Context context, Android.Util.IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context)) { }
        public MvxLinearLayout(Context context, Android.Util.IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs) { Adapter = adapter; }
        public IMvxAdapter Adapter
        {
            get => m_adapter;
            set { m_adapter = value; if (m_adapter is MvxAdapterWithChangedEvent a) a.DataSetChanged += (s, e) => Refill(); Refill(); }
        }
        public IEnumerable ItemsSource { get => m_adapter?.ItemsSource; set { m_adapter.ItemsSource = value; Refill(); } }
        public int ItemTemplateId { get => m_adapter?.ItemTemplateId ?? 0; set => m_adapter.ItemTemplateId = value; }
        /// <summary>
        /// Every change of the items removes and rebuilds all rows with new binding contexts,
        /// whereas MvvmCross's MvxLinearLayout updates only the affected children for adds,
        /// removals and replacements.
        /// </summary>
        private void Refill()
        {
            RemoveAllViews();
            if (m_adapter == null) return;
            for (int i = 0; i < m_adapter.Count; i++) AddView(m_adapter.GetView(i, null, this));
        }
    }

    /// <summary>A date picker whose Value is the picked date.</summary>
    public class MvxDatePicker : DatePicker
    {
        public MvxDatePicker(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public MvxDatePicker(Context context) : base(context) { }
        public event EventHandler ValueChanged;
        public DateTime Value
        {
            get => DateTime;
            set { UpdateDate(value.Year, value.Month - 1, value.Day); }
        }
        public override void UpdateDate(int year, int month, int dayOfMonth) { base.UpdateDate(year, month, dayOfMonth); ValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A time picker whose Value is the picked time of day.</summary>
    public class MvxTimePicker : TimePicker
    {
        public MvxTimePicker(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public MvxTimePicker(Context context) : base(context) { }
        public event EventHandler ValueChanged;
        public TimeSpan Value
        {
            get => new TimeSpan(Hour, Minute, 0);
            // ValueChanged is raised only by this setter, not when the user or the Hour and Minute
            // properties change the time, whereas MvvmCross's MvxTimePicker raises it on each time
            // change.
            set { Hour = value.Hours; Minute = value.Minutes; ValueChanged?.Invoke(this, EventArgs.Empty); }
        }
    }
}
