/*
 * Shows the compass calibration hint as a dialog with a full-width image from the app assets,
 * bound to its view model. While the dialog exists, the activity stays in its current orientation,
 * and OnDestroy releases that lock. The view model's close event cancels the dialog.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;
    using Android.Webkit;
    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.FullFragging.Fragments;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using System;
    using System.Reflection;

    public class CompassCalibrationInfoView : MvxDialogFragment<CompassCalibrationInfoViewModel>
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private EventHandler<EventArgs> m_onClose;

        /// <summary>
        /// Overridden OnCreateDialog
        /// </summary>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            try
            {
                // The sensor variants still allow a 180 degree flip but keep the device from
                // switching between portrait and landscape while the hint is shown.
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    this.Activity.RequestedOrientation = ScreenOrientation.SensorLandscape;
                }
                else
                {
                    this.Activity.RequestedOrientation = ScreenOrientation.SensorPortrait;
                }

                // The binding context must exist before BindingInflate so that the inflated layout
                // binds to this fragment's view model.
                this.EnsureBindingContextSet(savedInstanceState);
                View view = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.compass_calibration_view, null);
                WebView webView = view.FindViewById<WebView>(Resource.Id.ivConnImg);
                // The image sits inside a small HTML page so the WebView scales it to the view
                // width.
                webView.LoadDataWithBaseURL(null, "<html><head/><body><img src='file:///android_asset/compass_calibration.gif' style='width:100%;'/></body></html>", "text/html", "utf8", null);
                builder.SetView(view);
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            // Reached even after an exception, which gives a dialog without the custom view.
            AlertDialog dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            // Without a view model no close handler is attached, and outside taps are ignored, so
            // only a system cancel such as back closes the dialog.
            if (ViewModel != null)
            {
                m_onClose = delegate { dialog.Cancel(); };
                ViewModel.OnClose += m_onClose;
            }
            return dialog;
        }

        /// <summary>
        /// Overridden OnDestroy
        /// </summary>
        public override void OnDestroy()
        {
            if (ViewModel != null)
                ViewModel.OnClose -= m_onClose;
            base.OnDestroy();
            // Hands orientation back to the system.
            this.Activity.RequestedOrientation = ScreenOrientation.Unspecified;
        }
    }
}
