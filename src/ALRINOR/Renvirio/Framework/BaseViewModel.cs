/*
 * Base for MvvmCross view models, adding navigation shortcuts, a short-lived busy flag for taps
 * and a property setter that raises change notices. Every view model navigates through one
 * IRenvirioNavigation, fetched from the Xamarin.Forms DependencyService on first use. SetProperty
 * and OnPropertyChanged pass notices on to MvvmCross RaisePropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.XForms;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.Framework
{
    public class BaseViewModel : MvxViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// This field is static, so assigning NavigationInstance on any view model replaces it for
        /// all of them.
        /// </summary>
        private static IRenvirioNavigation m_RenvirioNavigation;

        public BaseViewModel()
        {
        }

        public IRenvirioNavigation NavigationInstance
        {
            get
            {
                // If the service resolves to null, the lookup repeats on the next access, and the
                // ?. calls below do nothing.
                if (m_RenvirioNavigation == null)
                {
                    m_RenvirioNavigation = DependencyService.Get<IRenvirioNavigation>();
                }
                return m_RenvirioNavigation;
            }
            set { m_RenvirioNavigation = value; }
        }

        protected void ShowView<T>(object param = null)
        {
            NavigationInstance?.ShowView<T>(param);
        }

        /// <summary>
        /// The popup is queued on the main thread, so this returns before the popup appears.
        /// </summary>
        protected void ShowPopup<T>(object vmInstance)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                NavigationInstance?.ShowPopup<T>(vmInstance);
            });
        }

        protected void Close(bool animated = true)
        {
            NavigationInstance?.Close(animated);
        }

        /// <summary>
        /// A plain Close() call binds to this overload, not the one with an optional parameter. It
        /// yields null rather than a task when no navigation is available.
        /// </summary>
        protected Task Close()
        {
            return NavigationInstance?.Close();
        }

        /// <summary>
        /// The action runs only when the flag equals haptic. Example with haptic true and the flag
        /// true: the flag is set false, doOnFinished runs on a pool thread, and 200 ms later the
        /// flag is set true again. A second call inside those 200 ms sees false and is skipped.
        /// </summary>
        public void PerformActionAnimated(Action doOnFinished, Func<bool> animationRunning, Action<bool> setAnimationRunning, bool haptic = true)
        {
            if (animationRunning.Invoke() == haptic)
            {
                setAnimationRunning.Invoke(!haptic);
                new TaskFactory().StartNew(async () =>
                {
                    doOnFinished.Invoke();
                    await Task.Delay(200);
                    setAnimationRunning.Invoke(haptic);
                });
            }
        }

        /// <summary>
        /// Equal values, by the default comparer, return false with no notice. Otherwise onChanged
        /// runs after the store is updated and before PropertyChanged is raised.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName]string propertyName = "", Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
