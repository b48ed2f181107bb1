// Stand-in for MvvmCross 5 (MvvmCross.Platform*): the IoC container (Mvx), singletons, main-thread dispatch, tracing, converters, plugins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Core;

namespace MvvmCross.Platform
{
    /// <summary>Static IoC: singletons, lazy singletons and types constructed by constructor injection.</summary>
    public static class Mvx
    {
        private static readonly object s_lock = new object();
        private static readonly Dictionary<Type, Func<object>> s_resolvers = new Dictionary<Type, Func<object>>();

        public static bool CanResolve<T>() where T : class => CanResolve(typeof(T));
        public static bool CanResolve(Type t) { lock (s_lock) return s_resolvers.ContainsKey(t); }

        public static T Resolve<T>() where T : class => (T)Resolve(typeof(T));
        public static object Resolve(Type t)
        {
            if (TryResolve(t, out object result))
                return result;
            // This throws InvalidOperationException, whereas MvvmCross throws its own
            // MvxIoCResolveException, so code that catches that type will not see this failure.
            throw new InvalidOperationException("Failed to resolve type " + t.FullName);
        }

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            bool ok = TryResolve(typeof(T), out object o);
            resolved = o as T;
            return ok;
        }
        public static bool TryResolve(Type t, out object resolved)
        {
            Func<object> f;
            lock (s_lock) s_resolvers.TryGetValue(t, out f);
            resolved = f?.Invoke();
            return f != null;
        }

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class => RegisterSingleton(typeof(TInterface), instance);
        public static void RegisterSingleton(Type t, object instance) { lock (s_lock) s_resolvers[t] = () => instance; }
        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            var lazy = new Lazy<TInterface>(constructor);
            lock (s_lock) s_resolvers[typeof(TInterface)] = () => lazy.Value;
        }
        public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            var lazy = new Lazy<TInterface>(() => IocConstruct<TType>());
            lock (s_lock) s_resolvers[typeof(TInterface)] = () => lazy.Value;
        }
        public static void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton<TInterface>(IocConstruct<TType>());

        public static void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
            => RegisterType(typeof(TFrom), typeof(TTo));
        public static void RegisterType(Type tFrom, Type tTo) { lock (s_lock) s_resolvers[tFrom] = () => IocConstruct(tTo); }
        public static void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            lock (s_lock) s_resolvers[typeof(TInterface)] = () => constructor();
        }

        public static T IocConstruct<T>() where T : class => (T)IocConstruct(typeof(T));
        /// <summary>Uses the public constructor with the most parameters that all resolve.</summary>
        public static object IocConstruct(Type type)
        {
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var pars = ctor.GetParameters();
                var args = new object[pars.Length];
                bool ok = true;
                for (int i = 0; i < pars.Length && ok; i++)
                {
                    if (TryResolve(pars[i].ParameterType, out object a)) args[i] = a;
                    else if (pars[i].HasDefaultValue) args[i] = pars[i].DefaultValue;
                    else ok = false;
                }
                if (ok)
                    return ctor.Invoke(args);
            }
            throw new InvalidOperationException("Failed to construct type " + type.FullName);
        }

        /// <summary>Removes every registration (for a fresh start).</summary>
        public static void ClearAll() { lock (s_lock) s_resolvers.Clear(); }

        public static void Trace(string message, params object[] args) => Platform.MvxTrace.Trace(message, args);
        public static void Warning(string message, params object[] args) => Platform.MvxTrace.Warning(message, args);
        public static void Error(string message, params object[] args) => Platform.MvxTrace.Error(message, args);
    }
}

namespace MvvmCross.Platform.Platform
{
    public enum MvxTraceLevel { Diagnostic, Warning, Error }

    public static class MvxTrace
    {
        /// <summary>Where the trace lines go; by default System.Diagnostics.Debug.</summary>
        public static Action<MvxTraceLevel, string> Output = (level, text) => System.Diagnostics.Debug.WriteLine(level + ": " + text);

        private static string Format(string message, object[] args) => args == null || args.Length == 0 ? message : string.Format(message, args);
        public static void Trace(string message, params object[] args) => Output?.Invoke(MvxTraceLevel.Diagnostic, Format(message, args));
        public static void Warning(string message, params object[] args) => Output?.Invoke(MvxTraceLevel.Warning, Format(message, args));
        public static void Error(string message, params object[] args) => Output?.Invoke(MvxTraceLevel.Error, Format(message, args));
    }
}

namespace MvvmCross.Platform.Core
{
    /// <summary>The instance of a singleton class is set by its constructor.</summary>
    public abstract class MvxSingleton<TInterface> : IDisposable where TInterface : class
    {
        public static TInterface Instance { get; private set; }

        protected MvxSingleton()
        {
            // A second instance silently replaces the first here, whereas MvvmCross throws when an
            // MvxSingleton is constructed while Instance is already set.
            Instance = this as TInterface;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing && ReferenceEquals(Instance, this)) Instance = null;
        }
    }

    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
    }

    /// <summary>Base of a platform's dispatcher: becomes MvxSingleton&lt;IMvxMainThreadDispatcher&gt;.Instance when constructed.</summary>
    public abstract class MvxMainThreadDispatcher : MvxSingleton<IMvxMainThreadDispatcher>, IMvxMainThreadDispatcher
    {
        public abstract bool RequestMainThreadAction(Action action, bool maskExceptions = true);

        protected static void ExceptionMaskedAction(Action action, bool maskExceptions)
        {
            try { action(); }
            catch (Exception ex)
            {
                if (!maskExceptions) throw;
                Platform.MvxTrace.Warning("Exception masked " + ex);
            }
        }
    }

    /// <summary>
    /// Dispatcher that runs actions through a posting function (for example the UI loop of a host); on the main
    /// thread itself (when <paramref name="isMainThread"/> says so) an action runs at once, as on Android.
    /// </summary>
    public class MvxDelegateMainThreadDispatcher : MvxMainThreadDispatcher
    {
        private readonly Action<Action> m_post;
        private readonly Func<bool> m_isMainThread;
        public MvxDelegateMainThreadDispatcher(Action<Action> post, Func<bool> isMainThread = null) { m_post = post; m_isMainThread = isMainThread; }
        public override bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (m_isMainThread != null && m_isMainThread())
                ExceptionMaskedAction(action, maskExceptions);
            else
                m_post(() => ExceptionMaskedAction(action, maskExceptions));
            return true;
        }
    }

    public abstract class MvxMainThreadDispatchingObject
    {
        protected IMvxMainThreadDispatcher Dispatcher => MvxSingleton<IMvxMainThreadDispatcher>.Instance;

        /// <summary>Runs the action through the dispatcher; with no dispatcher set up, runs it at once.</summary>
        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            var d = Dispatcher;
            if (d != null) d.RequestMainThreadAction(action, maskExceptions);
            else action();
        }
    }
}

namespace MvvmCross.Platform.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) => MvxBindingConstant.UnsetValue;
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => MvxBindingConstant.UnsetValue;
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is type-checked up front, and any exception from the typed Convert
            // propagates, including NotImplementedException when no override exists. MvvmCross
            // casts inside a try and returns UnsetValue on any exception. ConvertBack below works
            // the same way.
            if (value is TFrom || (value == null && default(TFrom) == null))
                return Convert((TFrom)value, targetType, parameter, culture);
            return MvxBindingConstant.UnsetValue;
        }
        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TTo || (value == null && default(TTo) == null))
                return ConvertBack((TTo)value, targetType, parameter, culture);
            return MvxBindingConstant.UnsetValue;
        }
        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    public abstract class MvxValueConverter<TFrom> : MvxValueConverter<TFrom, object> { }

    public static class MvxBindingConstant
    {
        public static readonly object UnsetValue = new object();
    }
}

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    /// <summary>Loads the plugin of the given loader type (its static Instance, or a new one).</summary>
    public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction where TPluginLoader : IMvxPluginLoader
    {
        public virtual void Run()
        {
            // The loader is taken from its public static Instance field, or made with a
            // parameterless constructor, and loaded at once; MvvmCross hands the loader type to
            // its plugin manager once that manager is registered.
            var prop = typeof(TPluginLoader).GetField("Instance", BindingFlags.Public | BindingFlags.Static);
            var loader = (IMvxPluginLoader)(prop?.GetValue(null) ?? Activator.CreateInstance(typeof(TPluginLoader)));
            loader.EnsureLoaded();
        }
    }
}

namespace MvvmCross.Platform.IoC
{
    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;
        bool TryResolve<T>(out T resolved) where T : class;
        void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class;
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
        T IocConstruct<T>() where T : class;
    }
}
