/*
 * Reports whether device location is on and, when asked to enable it, shows a confirmation dialog
 * whose positive answer opens the system location settings screen.
 */
using Android.App;
using Android.Content;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;
using Strings = ALRINOR.Renvirio.SurveyEngines.Strings;

namespace ALRINOR.Renvirio
{
    public class SystemLocationService : ALRINOR.Renvirio.ISystemLocationService
    {

        public void EnableLocation()
        {
            ConfirmationDialogViewModel dvm = new ConfirmationDialogViewModel()
            {
                Title = Strings.GNSS,
                Message = Strings.SwitchOnLocAccess
            };

            // The settings screen opens only on a positive result; any other result just closes
            // the dialog.
            dvm.OnClosed += new DialogEvents.OnClosedEventHandler((result) =>
            {
                if (result == DialogViewResult.Positive)
                {
                    Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                    // Android requires NewTask when starting an activity from the application
                    // context rather than from an activity.
                    intent.AddFlags(ActivityFlags.NewTask);
                    Application.Context.StartActivity(intent);

                }
            });
            MvxExtensions.ShowDialogViewModel(null, dvm);
        }


        public bool IsLocationEnabled()
        {
            return SystemInfo.IsLocationEnabled();
        }
    }
}
