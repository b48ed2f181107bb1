/*
 * Activity for an internet connection problem: it sets a title from the string resources, inflates
 * the error layout and exposes its view model typed as InternetConnectionErrorViewModel.
 */
using Android.App;
using Android.Content.PM;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.Framework
{
    [Activity()]
    class InternetConnectionErrorView : RenvirioActivity
    {
        /// <summary>
        /// Hides the base ViewModel with a typed one, which is null when the base model has another
        /// type.
        /// </summary>
        public new InternetConnectionErrorViewModel ViewModel => base.ViewModel as InternetConnectionErrorViewModel;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            Title = Strings.InternetConnectionProblemTitle;

            SetContentView(AppCore.Resource.Layout.internet_connection_error_view);
        }
    }
}
