/*
 * Shows the range-finder offset dialog. It binds the offsets layout to a
 * MeasuringDevicePositionOffsetsDialogViewModel and switches the view model's Image name as the
 * user moves between the right-offset and height fields. Focusing the height field first records,
 * in IsLeftOffset, whether the left picture was shown. Focusing the right field then brings back
 * the left or right picture.
 */
using System;
using Android.Graphics;
using System.Reflection;

using Android.App;
using Android.OS;
using Android.Views;

using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;

using log4net;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace ALRINOR.Renvirio.Measuring
{
    internal class MeasuringDevicePositionOffsetsDialogView : MvxDialogFragment
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private MeasuringDevicePositionOffsetsDialogViewModel m_vmOffsetsDialog;
        private DialogEvents.OnClosedEventHandler m_onClosed;

        /// <summary>
        /// Removes the view model's close handler when the fragment is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            if (m_vmOffsetsDialog != null)
                m_vmOffsetsDialog.OnClosed -= m_onClosed;
            base.OnDestroy();
        }
        
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Android.App.Dialog dlg = null;

            try
            {
                // The builder uses the current top activity from MvvmCross rather than the
                // fragment's own context.
                var localActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                var builder = new AlertDialog.Builder(localActivity);
                m_vmOffsetsDialog = ViewModel as MeasuringDevicePositionOffsetsDialogViewModel;
                // The binding context must exist before BindingInflate, or the layout's bindings
                // would have no view model.
                EnsureBindingContextSet(savedInstanceState);

                var bindingContext = BindingContext as MvxAndroidBindingContext;
                View view = bindingContext.BindingInflate(ALRINOR.Renvirio.SurveyEngines.Resource.Layout.measurement_device_position_offsets, null);
                Rect rc = new Rect();
                Activity.Window.DecorView.GetWindowVisibleDisplayFrame(rc);

                builder.SetView(view);

                var offsetRight = view.FindViewById<EditTextDecimal>(ALRINOR.Renvirio.SurveyEngines.Resource.Id.editOffsetRight);
                offsetRight.FocusChange += OffsetRightFocusChange;
                var offsetHeight = view.FindViewById<EditTextDecimal>(ALRINOR.Renvirio.SurveyEngines.Resource.Id.editOffsetHeight);
                offsetHeight.FocusChange += OffsetHeightFocusChange;

                dlg = builder.Create();
                // Closing the view model cancels the dialog; dlg is captured after Create, so the
                // handler always sees the built dialog. OnDestroy removes the handler.
                if (m_vmOffsetsDialog != null)
                {
                    m_onClosed = result => { dlg.Cancel(); };
                    m_vmOffsetsDialog.OnClosed += m_onClosed;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            // Null is returned when building fails; the error is only logged.
            return dlg;
        }

        /// <summary>
        /// Example: Image is "RangeFinderLeft", so focusing the height field sets IsLeftOffset to
        /// true and Image to "RangeFinderHeight"; refocusing the right field then gives
        /// "RangeFinderLeft" again.
        /// </summary>
        private void OffsetHeightFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                {
                    if ((ViewModel as MeasuringDevicePositionOffsetsDialogViewModel).Image != "RangeFinderHeight")
                        (ViewModel as MeasuringDevicePositionOffsetsDialogViewModel).IsLeftOffset = (ViewModel as MeasuringDevicePositionOffsetsDialogViewModel).Image == "RangeFinderLeft";
                    (ViewModel as MeasuringDevicePositionOffsetsDialogViewModel).Image = "RangeFinderHeight";
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// Losing focus changes nothing; only gaining focus picks the left or right picture from
        /// the flag stored by the height handler.
        /// </summary>
        private void OffsetRightFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                {
                    if ((ViewModel as MeasuringDevicePositionOffsetsDialogViewModel).IsLeftOffset)
                        (ViewModel as MeasuringDevicePositionOffsetsDialogViewModel).Image = "RangeFinderLeft";
                    else
                        (ViewModel as MeasuringDevicePositionOffsetsDialogViewModel).Image = "RangeFinderRight";
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }
    }
}
