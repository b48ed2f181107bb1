/*
 * Shows MvvmCross view models as dialog fragments or through the regular view dispatcher. The
 * generic dialog overloads build the view model through IoC, call Init with the bundle when one is
 * given, and optionally attach a close handler that runs once. They then pass the view model to
 * the extension overload. That overload maps the view model type to an MvxDialogFragment type,
 * creates the fragment, binds the view model and shows it on the current top activity's
 * FragmentManager. ShowViewModel wraps a type and bundle in a request for IMvxViewDispatcher, and
 * MvxExtensionsClass exposes the dialog methods through IMvxExtensions.
 */
using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using System.Collections.Generic;
using MvvmCross.Droid.FullFragging.Fragments;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.DataSources;
using MvvmCross.Platform.Droid.Platform;

namespace ALRINOR.Renvirio.Framework
{
    public static class MvxExtensions
    {
        public static T ShowDialogViewModel<T>(IMvxBundle parameterBundle = null)
            where T : MvxViewModel
        {
            return MvxExtensions.ShowDialogViewModel<T>(null, parameterBundle);
        }

        public static T ShowDialogViewModel<T>(DialogEvents.OnClosedEventHandler handler, IMvxBundle parameterBundle = null) where T : MvxViewModel
        {
            MvxViewModel dialogViewModel = (MvxViewModel)Mvx.IocConstruct<T>();
            if (parameterBundle != null)
                dialogViewModel.Init(parameterBundle);
            IDialogEvents dialogVM = dialogViewModel as IDialogEvents;
            if (dialogVM != null && handler != null)
            {
                // The variable is declared before the lambda is assigned so the lambda can refer
                // to itself and unsubscribe after it first runs. The caller's handler therefore
                // fires on only one close.
                DialogEvents.OnClosedEventHandler innerHandler = null;
                innerHandler = new DialogEvents.OnClosedEventHandler((DialogViewResult dr) =>
                {
                    handler(dr);
                    dialogVM.OnClosed -= innerHandler;
                });
                dialogVM.OnClosed += innerHandler;
            }

            // No calling view model is passed, so if the view lookup fails there is no fallback to
            // the caller's view.
            MvxExtensions.ShowDialogViewModel((IMvxViewModel)null, dialogViewModel);
            // Returns the instance that was actually shown so the caller can read its state. The
            // cast succeeds because the object was constructed as T.
            return dialogViewModel as T;
        }

        public static void ShowDialogViewModel(object objInstance)
        {
            // Any object that is not a CompositeDialogViewModel is ignored and nothing is shown.
            if(objInstance is CompositeDialogViewModel)
            {
                IMvxViewsContainer vc = Mvx.Resolve<IMvxViewsContainer>();

                // The view is found from the runtime type of Content, not from the composite, and
                // Content becomes the fragment's view model.
                MvxDialogFragment dialogRetViewM = Activator.CreateInstance(vc.GetViewType((objInstance as CompositeDialogViewModel).Content.GetType())) as MvxDialogFragment;
                dialogRetViewM.ViewModel = (objInstance as CompositeDialogViewModel).Content as MvxViewModel;

                IMvxAndroidCurrentTopActivity topActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
                var fragmentManager = topActivity.Activity.FragmentManager;
                dialogRetViewM.Show(fragmentManager, "");
            }
        }

        public static void ShowDialogViewModel(this IMvxViewModel viewModel, MvxViewModel dialogViewModel)
        {
            try
            {

                IMvxViewsContainer vc = Mvx.Resolve<IMvxViewsContainer>();

                Type t = dialogViewModel.GetType();
                Type viewType = null; ;
                try
                {
                    viewType = vc.GetViewType(dialogViewModel.GetType());
                }
                catch (KeyNotFoundException)
                {
                    // Если не удалось найти View по ключу ViewModel, то пробуем найти по имени типа без окончания "Model"
                    string assemblyName = t.AssemblyQualifiedName;
                    string className = t.FullName;
                    // Cuts the last five characters from the full name inside the
                    // assembly-qualified name. For example, App.LoginViewModel becomes
                    // App.LoginView in the same assembly. Registering the result means later
                    // lookups for this view model type skip the fallback.
                    viewType = Type.GetType(assemblyName.Replace(t.FullName, className.Substring(0, className.Length - 5)));
                    vc.Add(t, viewType);
                }
                if (viewType == null && viewModel != null) // Если и так не удалось найти View, то берём View вызывающей ViewModel
                    viewType = vc.GetViewType(viewModel.GetType());

                MvxDialogFragment dialogRetViewM = Activator.CreateInstance(viewType) as MvxDialogFragment;
                dialogRetViewM.ViewModel = dialogViewModel;

                IMvxAndroidCurrentTopActivity topActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
                var fragmentManager = topActivity.Activity.FragmentManager;
                dialogRetViewM.Show(fragmentManager, "");
            }
            catch(Exception)
            {
                throw;
            }
        }

        public static void ShowViewModel<T>(IMvxBundle parameterBundle = null) where T : MvxViewModel
        {
            MvxExtensions.ShowViewModel(typeof(T), parameterBundle);
        }

        public static void ShowViewModel(Type viewModelType, IMvxBundle parameterBundle = null)
        {
            // The request carries the given bundle and is marked as requested by "Other".
            MvxViewModelRequest request = new MvxViewModelRequest(viewModelType, parameterBundle, null, new MvxRequestedBy(MvxRequestedByType.Other));
            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
        }
    }

    /// <summary>
    /// Forwards each call unchanged to the static MvxExtensions methods, so callers can reach them
    /// through the IMvxExtensions interface.
    /// </summary>
    public class MvxExtensionsClass : IMvxExtensions
    {
        public void ShowDialogViewModel(IMvxViewModel viewModel, MvxViewModel dialogViewModel)
        {
            MvxExtensions.ShowDialogViewModel(viewModel, dialogViewModel);
        }

        public void ShowDialogViewModel(object objInstance)
        {
            MvxExtensions.ShowDialogViewModel(objInstance);
        }
    }
}
