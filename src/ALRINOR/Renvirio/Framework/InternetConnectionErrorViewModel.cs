/*
 * Empty MvvmCross view model with no state or behaviour of its own.
 */
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Framework
{
    public class InternetConnectionErrorViewModel : MvxViewModel
    {
        public InternetConnectionErrorViewModel()
        {

        }
    }
}
