// Stand-in for MvvmCross 5 (MvvmCross.Core.*): view models, property-changed base, bundles, commands, requests and the view dispatcher contracts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        void RaisePropertyChanged(string whichProperty);
        void RaisePropertyChanged(PropertyChangedEventArgs changedArgs);
    }

    public enum MvxInpcInterceptionResult { NotIntercepted, RaisePropertyChanged, DoNotRaisePropertyChanged }

    public interface IMvxInpcInterceptor
    {
        MvxInpcInterceptionResult Intercept(IMvxNotifyPropertyChanged sender, PropertyChangedEventArgs args);
    }

    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, IMvxNotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool m_shouldAlwaysRaiseInpcOnUserInterfaceThread = true;
        public bool ShouldAlwaysRaiseInpcOnUserInterfaceThread() => m_shouldAlwaysRaiseInpcOnUserInterfaceThread;
        public void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value) => m_shouldAlwaysRaiseInpcOnUserInterfaceThread = value;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body as MemberExpression ?? (property.Body as UnaryExpression)?.Operand as MemberExpression;
            if (body == null) throw new ArgumentException("Expression is not a property access", nameof(property));
            RaisePropertyChanged(body.Member.Name);
        }

        public virtual void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
            => RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));

        public virtual void RaiseAllPropertiesChanged() => RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));

        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (Mvx.TryResolve(out IMvxInpcInterceptor interceptor))
            {
                var r = interceptor.Intercept(this, changedArgs);
                if (r == MvxInpcInterceptionResult.DoNotRaisePropertyChanged) return;
            }
            if (ShouldAlwaysRaiseInpcOnUserInterfaceThread() && MvxSingleton<IMvxMainThreadDispatcher>.Instance != null)
                InvokeOnMainThread(() => PropertyChanged?.Invoke(this, changedArgs));
            else
                PropertyChanged?.Invoke(this, changedArgs);
        }

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
        void Write(object toStore);
        T Read<T>() where T : new();
        object Read(Type type);
    }

    /// <summary>String key/value parameters passed between view models.</summary>
    public class MvxBundle : IMvxBundle
    {
        public MvxBundle() : this(new Dictionary<string, string>()) { }
        public MvxBundle(IDictionary<string, string> data) { Data = data ?? new Dictionary<string, string>(); }

        public IDictionary<string, string> Data { get; private set; }

        public void Write(object toStore)
        {
            foreach (var kv in MvxBundleConvert.ToDictionary(toStore)) Data[kv.Key] = kv.Value;
        }

        public T Read<T>() where T : new() => (T)Read(typeof(T));

        public object Read(Type type)
        {
            var obj = Activator.CreateInstance(type);
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite))
                if (Data.TryGetValue(p.Name, out string s))
                    p.SetValue(obj, MvxBundleConvert.FromString(s, p.PropertyType));
            return obj;
        }
    }

    internal static class MvxBundleConvert
    {
        public static IDictionary<string, string> ToDictionary(object o)
        {
            if (o == null) return new Dictionary<string, string>();
            if (o is IDictionary<string, string> d) return new Dictionary<string, string>(d);
            if (o is IMvxBundle b) return new Dictionary<string, string>(b.Data);
            return o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .ToDictionary(p => p.Name, p => Convert.ToString(p.GetValue(o), System.Globalization.CultureInfo.InvariantCulture));
        }

        public static object FromString(string s, Type t)
        {
            if (t == typeof(string)) return s;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (s == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (u.IsEnum) return Enum.Parse(u, s);
            if (u == typeof(Guid)) return Guid.Parse(s);
            return Convert.ChangeType(s, u, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public enum MvxRequestedByType { Unknown, Bookmark, UserAction, Other, AutomatedService }

    public class MvxRequestedBy
    {
        public static MvxRequestedBy Unknown = new MvxRequestedBy(MvxRequestedByType.Unknown);
        public static MvxRequestedBy Bookmark = new MvxRequestedBy(MvxRequestedByType.Bookmark);
        public static MvxRequestedBy UserAction = new MvxRequestedBy(MvxRequestedByType.UserAction);

        public MvxRequestedBy() : this(MvxRequestedByType.Unknown) { }
        public MvxRequestedBy(MvxRequestedByType type, string additionalInfo = null) { Type = type; AdditionalInfo = additionalInfo; }

        public MvxRequestedByType Type { get; set; }
        public string AdditionalInfo { get; set; }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest() { }
        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterBundle?.Data;
            PresentationValues = presentationBundle?.Data;
            RequestedBy = requestedBy;
        }

        public Type ViewModelType { get; set; }
        public IDictionary<string, string> ParameterValues { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }
        public MvxRequestedBy RequestedBy { get; set; }
    }

    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance) { ViewModelInstance = viewModelInstance; ViewModelType = viewModelInstance?.GetType(); }
        public IMvxViewModel ViewModelInstance { get; set; }
    }

    public abstract class MvxPresentationHint
    {
        protected MvxPresentationHint() { Body = new MvxBundle(); }
        public MvxBundle Body { get; private set; }
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose) { ViewModelToClose = viewModelToClose; }
        public IMvxViewModel ViewModelToClose { get; private set; }
    }

    public interface IMvxViewModel
    {
        void ViewCreated();
        void ViewAppearing();
        void ViewAppeared();
        void ViewDisappearing();
        void ViewDisappeared();
        void ViewDestroy();
        void Init(IMvxBundle parameters);
        void ReloadState(IMvxBundle state);
        void Start();
        void SaveState(IMvxBundle state);
        MvxRequestedBy RequestedBy { get; set; }
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    /// <summary>Builds a view model with the IoC container and runs Init, ReloadState and Start.</summary>
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            if (request is MvxViewModelInstanceRequest ir && ir.ViewModelInstance != null)
                return ir.ViewModelInstance;
            var vm = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
            vm.RequestedBy = request.RequestedBy;
            vm.Init(new MvxBundle(request.ParameterValues));
            if (savedState != null) vm.ReloadState(savedState);
            vm.Start();
            return vm;
        }
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        protected MvxViewModel() { }

        public MvxRequestedBy RequestedBy { get; set; }

        public virtual void ViewCreated() { }
        public virtual void ViewAppearing() { }
        public virtual void ViewAppeared() { }
        public virtual void ViewDisappearing() { }
        public virtual void ViewDisappeared() { }
        public virtual void ViewDestroy() { }

        public void Init(IMvxBundle parameters)
        {
            InitFromBundle(parameters);
            CallBundleMethods("Init", parameters);
        }

        public void ReloadState(IMvxBundle state)
        {
            ReloadFromBundle(state);
            CallBundleMethods("ReloadState", state);
        }

        public virtual void Start() { }

        public void SaveState(IMvxBundle state) => SaveStateToBundle(state);

        protected virtual void InitFromBundle(IMvxBundle parameters) { }
        protected virtual void ReloadFromBundle(IMvxBundle state) { }
        protected virtual void SaveStateToBundle(IMvxBundle bundle) { }

        /// <summary>Calls public methods named <paramref name="name"/> whose parameters are filled from the bundle by name.</summary>
        private void CallBundleMethods(string name, IMvxBundle bundle)
        {
            if (bundle == null) return;
            foreach (var m in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == name && !m.IsAbstract))
            {
                var pars = m.GetParameters();
                if (pars.Length == 1 && typeof(IMvxBundle).IsAssignableFrom(pars[0].ParameterType)) continue;
                // A single class-typed parameter other than string is filled as one object read
                // from the bundle, and any other parameter list is filled by name. MvvmCross
                // instead takes the typed-object path for any single parameter type its string
                // parser does not support, so here a lone struct or other unparsed value type is
                // filled by name instead.
                if (pars.Length == 1 && pars[0].ParameterType.IsClass && pars[0].ParameterType != typeof(string))
                {
                    m.Invoke(this, new[] { bundle.Read(pars[0].ParameterType) });
                    continue;
                }
                var args = pars.Select(p => bundle.Data.TryGetValue(p.Name, out string s) ? MvxBundleConvert.FromString(s, p.ParameterType)
                    : p.HasDefaultValue ? p.DefaultValue : (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)).ToArray();
                m.Invoke(this, args);
            }
        }

        protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
            => ShowViewModelImpl(typeof(TViewModel), new MvxBundle(MvxBundleConvert.ToDictionary(parameterValuesObject)), presentationBundle, requestedBy);

        protected bool ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
            => ShowViewModelImpl(typeof(TViewModel), new MvxBundle(parameterValues), presentationBundle, requestedBy);

        protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
            => ShowViewModelImpl(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy);

        protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            => ShowViewModelImpl(viewModelType, new MvxBundle(MvxBundleConvert.ToDictionary(parameterValuesObject)), presentationBundle, requestedBy);

        private bool ShowViewModelImpl(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
        {
            if (!Mvx.TryResolve(out IMvxViewDispatcher dispatcher)) return false;
            return dispatcher.ShowViewModel(new MvxViewModelRequest(viewModelType, parameterBundle, presentationBundle, requestedBy ?? MvxRequestedBy.UserAction));
        }

        protected bool ChangePresentation(MvxPresentationHint hint)
            => Mvx.TryResolve(out IMvxViewDispatcher dispatcher) && dispatcher.ChangePresentation(hint);

        protected bool Close(IMvxViewModel viewModel) => ChangePresentation(new MvxClosePresentationHint(viewModel));
    }

    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
        void Execute();
        bool CanExecute();
    }

    public class MvxCommand : IMvxCommand
    {
        private readonly Action m_execute;
        private readonly Func<bool> m_canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => m_canExecute == null || m_canExecute();
        public bool CanExecute() => CanExecute(null);
        public void Execute(object parameter) { if (CanExecute(parameter)) m_execute?.Invoke(); }
        public void Execute() => Execute(null);
        /// <summary>
        /// This stub invokes ordinary strong-referenced handlers directly on the calling thread.
        /// MvvmCross commands raise this through a command helper that by default holds weak
        /// subscriptions and can marshal the event to the main thread.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class MvxCommand<T> : IMvxCommand
    {
        private readonly Action<T> m_execute;
        private readonly Func<T, bool> m_canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A parameter that is not a T becomes default(T) here, so a null or mismatched argument
        /// reaches the delegates silently. MvvmCross casts the parameter and throws on a type
        /// mismatch.
        /// </summary>
        private static T Cast(object parameter) => parameter is T t ? t : default(T);
        public bool CanExecute(object parameter) => m_canExecute == null || m_canExecute(Cast(parameter));
        public bool CanExecute() => CanExecute(null);
        public void Execute(object parameter) { if (CanExecute(parameter)) m_execute?.Invoke(Cast(parameter)); }
        public void Execute() => Execute(null);
        /// <summary>
        /// This has the same direct, strong-handler raising as the non-generic command, unlike the
        /// weak, main-thread-capable helper that MvvmCross uses.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}

namespace MvvmCross.Core.Views
{
    using MvvmCross.Core.ViewModels;

    public interface IMvxViewDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }

    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);
        Type GetViewType(Type viewModelType);
    }

    /// <summary>Map from view model type to view type.</summary>
    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> m_map = new Dictionary<Type, Type>();
        public void Add(Type viewModelType, Type viewType) { lock (m_map) m_map[viewModelType] = viewType; }
        /// <summary>
        /// Only the map filled by Add is consulted in this stub. MvvmCross also tries its secondary
        /// lookups and view finders before throwing KeyNotFoundException for an unregistered view
        /// model type.
        /// </summary>
        public Type GetViewType(Type viewModelType)
        {
            lock (m_map)
                if (m_map.TryGetValue(viewModelType, out Type t)) return t;
            throw new KeyNotFoundException("Could not find view for " + viewModelType);
        }
    }
}

namespace MvvmCross.Core.Navigation
{
    using System.Threading.Tasks;
    using MvvmCross.Core.ViewModels;

    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>() where TViewModel : IMvxViewModel;
        Task<bool> Close(IMvxViewModel viewModel);
    }
}
