// Stand-in for MvvmCross 5 fragments (MvvmCross.Droid.FullFragging.Fragments): fragments and dialog
// fragments that own a view model (as their data context) and an Android binding context.
using System;
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace MvvmCross.Droid.FullFragging.Fragments
{
    public static class MvxFragmentBinding
    {
        /// <summary>Loads the view model of the type through IMvxViewModelLoader when one is registered.</summary>
        internal static IMvxViewModel Load(Type viewModelType)
        {
            if (viewModelType == null || viewModelType.IsInterface || viewModelType.IsAbstract) return null;
            return Mvx.TryResolve(out IMvxViewModelLoader loader)
                ? loader.LoadViewModel(new MvxViewModelRequest(viewModelType, null, null, MvxRequestedBy.Unknown), null)
                : null;
        }
    }

    public class MvxFragment : Fragment, IMvxBindingContextOwner
    {
        private IMvxViewModel m_viewModel;
        public MvxFragment() { }
        public IMvxBindingContext BindingContext { get; set; }
        public object DataContext
        {
            get => BindingContext?.DataContext ?? m_viewModel;
            set { m_viewModel = value as IMvxViewModel; if (BindingContext != null) BindingContext.DataContext = value; }
        }
        public IMvxViewModel ViewModel { get => m_viewModel; set => DataContext = value; }
        /// <summary>Makes the binding context on the view model (once).</summary>
        public void EnsureBindingContextSet(Bundle savedInstanceState)
        {
            if (BindingContext == null) BindingContext = new MvxAndroidBindingContext(Activity, m_viewModel);
        }
        public override void OnDestroy() { base.OnDestroy(); m_viewModel?.ViewDestroy(); }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel { get => (TViewModel)base.ViewModel; set => base.ViewModel = value; }
        public override void OnCreate(Bundle savedInstanceState)
        {
            if (base.ViewModel == null) base.ViewModel = MvxFragmentBinding.Load(typeof(TViewModel));
            base.OnCreate(savedInstanceState);
        }
    }

    public class MvxDialogFragment : DialogFragment, IMvxBindingContextOwner
    {
        private IMvxViewModel m_viewModel;
        public MvxDialogFragment() { }
        public IMvxBindingContext BindingContext { get; set; }
        public object DataContext
        {
            get => BindingContext?.DataContext ?? m_viewModel;
            set { m_viewModel = value as IMvxViewModel; if (BindingContext != null) BindingContext.DataContext = value; }
        }
        public IMvxViewModel ViewModel { get => m_viewModel; set => DataContext = value; }
        /// <summary>Makes the binding context on the view model (once).</summary>
        public void EnsureBindingContextSet(Bundle savedInstanceState)
        {
            if (BindingContext == null) BindingContext = new MvxAndroidBindingContext(Activity, m_viewModel);
        }
        public override void OnStart() { base.OnStart(); m_viewModel?.ViewAppearing(); m_viewModel?.ViewAppeared(); }
        public override void OnStop() { base.OnStop(); m_viewModel?.ViewDisappearing(); m_viewModel?.ViewDisappeared(); }
        public override void OnDestroy() { base.OnDestroy(); m_viewModel?.ViewDestroy(); }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel { get => (TViewModel)base.ViewModel; set => base.ViewModel = value; }
        public override void OnCreate(Bundle savedInstanceState)
        {
            if (base.ViewModel == null) base.ViewModel = MvxFragmentBinding.Load(typeof(TViewModel));
            base.OnCreate(savedInstanceState);
        }
    }
}

namespace MvvmCross.Droid.Views
{
    /// <summary>A tab activity that owns its view model (loaded through IMvxViewModelLoader when none is set by the intent's caller).</summary>
    public abstract class MvxTabActivity : TabActivity, IMvxBindingContextOwner
    {
        /// <summary>
        /// The default here is a plain MvxBindingContext that has no Android layout inflation.
        /// MvvmCross tab activities create an MvxAndroidBindingContext tied to the activity itself.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();
        public IMvxViewModel ViewModel { get => BindingContext.DataContext as IMvxViewModel; set => BindingContext.DataContext = value; }
        public object DataContext { get => BindingContext.DataContext; set => BindingContext.DataContext = value; }
        /// <summary>
        /// Nothing is loaded here, so ViewCreated and the later hooks only reach a view model that
        /// was assigned beforehand. MvvmCross activities load their view model from the launching
        /// intent through their event-source adapter while being created.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ViewModel?.ViewCreated();
        }
        protected override void OnResume() { base.OnResume(); ViewModel?.ViewAppearing(); ViewModel?.ViewAppeared(); }
        protected override void OnPause() { base.OnPause(); ViewModel?.ViewDisappearing(); }
        protected override void OnStop() { base.OnStop(); ViewModel?.ViewDisappeared(); }
        protected override void OnDestroy() { base.OnDestroy(); ViewModel?.ViewDestroy(); }
    }
}
