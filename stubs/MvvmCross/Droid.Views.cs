// Stand-in for MvvmCross 5 MvxActivity<TViewModel> (MvvmCross.Droid.FullFragging.Views): an activity that owns its view
// model (loaded through IMvxViewModelLoader when none is set) and announces its lifecycle (IMvxEventSourceActivity).
using System;
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;

namespace MvvmCross.Droid.FullFragging.Views
{
    public abstract class MvxActivity<TViewModel> : Activity, IMvxEventSourceActivity, IMvxBindingContextOwner where TViewModel : class, IMvxViewModel
    {
        public event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
        public event EventHandler ResumeCalled;
        public event EventHandler PauseCalled;
        public event EventHandler StopCalled;
        public event EventHandler DestroyCalled;

        private TViewModel m_viewModel;
        public TViewModel ViewModel
        {
            get { return m_viewModel; }
            set { m_viewModel = value; if (BindingContext != null) BindingContext.DataContext = value; }
        }

        public object DataContext
        {
            get { return ViewModel; }
            set { ViewModel = (TViewModel)value; }
        }

        /// <summary>The binding context on the view model (its layouts inflate empty: see MvxAndroidBindingContext).</summary>
        public IMvxBindingContext BindingContext { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            BindingContext ??= new MvxAndroidBindingContext(this, ViewModel);
            // Here the request is built for TViewModel alone, with no parameters or saved state,
            // and the Intent and bundle are ignored; MvvmCross takes the request from the
            // launching Intent's extras. With no loader registered, the activity keeps a null
            // ViewModel and skips every view model call.
            if (ViewModel == null && Mvx.TryResolve(out IMvxViewModelLoader loader))
                ViewModel = (TViewModel)loader.LoadViewModel(new MvxViewModelRequest(typeof(TViewModel), null, null, MvxRequestedBy.Unknown), null);
            ViewModel?.ViewCreated();
            CreateCalled?.Invoke(this, new MvxValueEventArgs<Bundle>(bundle));
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ResumeCalled?.Invoke(this, EventArgs.Empty);
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel?.ViewDisappearing();
            PauseCalled?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnStop()
        {
            base.OnStop();
            ViewModel?.ViewDisappeared();
            StopCalled?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.ViewDestroy();
            DestroyCalled?.Invoke(this, EventArgs.Empty);
        }
    }
}
