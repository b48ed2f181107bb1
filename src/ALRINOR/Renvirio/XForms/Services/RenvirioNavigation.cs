/*
 * The navigation service of the app (IRenvirioNavigation; also MvvmCross's view dispatcher, so that
 * ShowViewModel and Close of the view models land here). A view model type names its page:
 * "XViewModel" shows "XPage" (in the view model's namespace, else anywhere in the app). Views go on
 * the NavigationPage stack that App hands over; popups go on Rg.Popup's popup stack. A page that
 * makes its own view model keeps it, else it gets the view model given or one made from the
 * parameters. All page work runs on the main thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms.Services
{
    public class RenvirioNavigation : IRenvirioNavigation, IMvxViewDispatcher
    {
        /// <summary>
        /// Shared by all instances; any error in queued page work is logged here and never reaches
        /// the caller.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(RenvirioNavigation));
        /// <summary>
        /// Maps a view model type to its page type and is shared by all instances; a lookup that
        /// throws adds nothing, so it is tried again next time.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Type> s_pageTypes = new ConcurrentDictionary<Type, Type>();

        /// <summary>
        /// Null until NavigationInstance is set; until then Close pops only popups, and a view push
        /// throws and is logged.
        /// </summary>
        private INavigation m_navigation;

        public object PopupInstance => PopupNavigation.Instance;

        public object NavigationInstance
        {
            // A value that is not an INavigation sets the field to null rather than keeping the
            // previous stack.
            set { m_navigation = value as INavigation; }
        }

        public void ShowView<T>(object parameter = null)
        {
            Show(typeof(T), parameter, false, true);
        }

        public void ShowPopup<T>(object vm, bool animate = true)
        {
            Show(typeof(T), vm, true, animate);
        }

        /// <summary>
        /// Returns at once; the pop runs later on the main thread and its outcome is not reported.
        /// </summary>
        public void Close(bool animated = true)
        {
            OnMainThread(() => PopTop(animated));
        }

        /// <summary>
        /// Completes with true once the pop is done, and also when the pop throws, because finally
        /// sets the result and the error is only logged.
        /// </summary>
        public Task Close()
        {
            var done = new TaskCompletionSource<bool>();
            OnMainThread(async () =>
            {
                try { await PopTop(true); }
                finally { done.TrySetResult(true); }
            });
            return done.Task;
        }

        #region IMvxViewDispatcher

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            // An instance request brings a ready view model; any other request passes its
            // parameter values as a bundle.
            object parameter = (request as MvxViewModelInstanceRequest)?.ViewModelInstance;
            if (parameter == null)
                parameter = new MvxBundle(request.ParameterValues);
            Show(request.ViewModelType, parameter, false, true);
            return true;
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            // Only close hints are handled; any other hint returns false.
            if (!(hint is MvxClosePresentationHint))
                return false;
            Close(true);
            return true;
        }

        #endregion

        /// <summary>The page type of a view model type: "XViewModel" gives "XPage".</summary>
        public static Type PageTypeOf(Type viewModelType)
        {
            return s_pageTypes.GetOrAdd(viewModelType, vm =>
            {
                // Example: GeoidViewModel in namespace A.B gives A.B.GeoidPage, and Foo gives
                // FooPage. Failing that, the first non-abstract Page of that name anywhere in the
                // assembly is used.
                string name = vm.Name.EndsWith("ViewModel") ? vm.Name.Substring(0, vm.Name.Length - "ViewModel".Length) + "Page" : vm.Name + "Page";
                Type page = vm.Assembly.GetType(vm.Namespace + "." + name);
                if (page == null)
                    page = vm.Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Page).IsAssignableFrom(t) && !t.IsAbstract);
                if (page == null)
                    throw new KeyNotFoundException("No page " + name + " for " + vm.FullName);
                return page;
            });
        }

        private void Show(Type viewModelType, object parameter, bool popup, bool animate)
        {
            OnMainThread(async () =>
            {
                // The page needs a public parameterless constructor; a page that makes its own
                // view model already has it as BindingContext here.
                var page = (Page)Activator.CreateInstance(PageTypeOf(viewModelType));
                // A given view model of the requested type replaces whatever the page made.
                // Otherwise the page's own view model is kept and is inited only when there is a
                // parameter. If neither applies, the MvvmCross loader builds one from the bundle.
                if (viewModelType.IsInstanceOfType(parameter))
                {
                    page.BindingContext = parameter;
                }
                else if (page.BindingContext is IMvxViewModel own && viewModelType.IsInstanceOfType(own))
                {
                    if (parameter != null)
                        own.Init(ToBundle(parameter));
                }
                else
                {
                    var loader = Mvx.Resolve<IMvxViewModelLoader>();
                    page.BindingContext = loader.LoadViewModel(new MvxViewModelRequest(viewModelType, ToBundle(parameter), null, MvxRequestedBy.UserAction), null);
                }

                // A popup request whose page is not a PopupPage goes on the navigation stack
                // instead.
                if (popup && page is PopupPage popupPage)
                    await PopupNavigation.Instance.PushAsync(popupPage, animate);
                else
                    await m_navigation.PushAsync(page, animate);
            });
        }

        private static IMvxBundle ToBundle(object parameter)
        {
            // Null gives an empty bundle, and an existing bundle passes through. A string
            // dictionary becomes the bundle's values, and any other object is written into a new
            // bundle.
            if (parameter is IMvxBundle bundle)
                return bundle;
            if (parameter is IDictionary<string, string> values)
                return new MvxBundle(values);
            var result = new MvxBundle();
            if (parameter != null)
                result.Write(parameter);
            return result;
        }

        private async Task PopTop(bool animated)
        {
            // Popups close first; a view is popped only when it sits above the root page, so the
            // root always stays.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(animated);
            else if (m_navigation != null && m_navigation.NavigationStack.Count > 1)
                await m_navigation.PopAsync(animated);
        }

        private static void OnMainThread(Func<Task> action)
        {
            // Queues the work and returns at once, so callers return before the page is shown or
            // closed.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            });
        }
    }
}
