// Stand-in for MvvmCross.Droid.FullFragging.Fragments (MvvmCross 5) as part 005 calls it: a dialog fragment bound to a view model.
using Android.App;
using MvvmCross.Core.ViewModels;

namespace MvvmCross.Droid.FullFragging.Fragments
{
    public class MvxDialogFragment : DialogFragment
    {
        public object DataContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set { DataContext = value; }
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
