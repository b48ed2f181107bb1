/*
 * Hosts the coordinate system setup screen as an activity. It shows the spatial reference layout,
 * appends the shared OK/Cancel button bar, and shows the view model's validation errors as short
 * toasts. When the activity is destroyed it notifies the view model. Any failure in setup or
 * teardown is logged instead of thrown.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using ALRINOR.Renvirio.Framework;
    using MvvmCross.Binding.Droid.BindingContext;
    using System;

    [Activity(Icon = "@drawable/settings")]
    public class SpatialReferenceView : RenvirioActivity
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// On Error
        /// </summary>
        /// <param name="Message"></param>
        private void WizardPage_OnError(string Message)
        {
            Toast.MakeText(Application.Context, Message, ToastLength.Short).Show();
        }
        
        /// <summary>
        /// On Create
        /// </summary>
        /// <param name="bundle"></param>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                // Base OnCreate runs first so the view model and binding context exist before the
                // layout and the event hookup below.
                base.OnCreate(bundle);
                this.Title = Strings.CoordinateSystem;
                this.SetContentView(Resource.Layout.spatial_reference);
                ShowUpNavigation = false;

                // The button bar is inflated through the same binding context, so its OK and
                // Cancel buttons bind to this activity's view model.
                RelativeLayout rl = FindViewById<RelativeLayout>(Resource.Id.rlDialogButtonHolder);
                View view = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.ok_cancel_button, null);
                rl.AddView(view);
                ((IPageValidationEvents)this.ViewModel).OnError += WizardPage_OnError;
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
        }

        /// <summary>
        /// On Destroy
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                // If the view model is of another type, the as-cast gives null and the resulting
                // exception is logged.
                base.OnDestroy();
                (this.ViewModel as SpatialReferenceViewModel).OnViewClosed();
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
        }
    }
}
