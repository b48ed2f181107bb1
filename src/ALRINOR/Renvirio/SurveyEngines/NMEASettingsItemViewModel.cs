/*
 * A settings list entry that opens the NMEA settings page. Selecting it runs ShowView through
 * PerformActionAnimated, which is given a getter and setter for IsSelected and false.
 */
using System;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class NMEASettingsItemViewModel : SettingsItemViewModel
    {
        public static Type ParentActivity { set; get; }
        public NMEASettingsItemViewModel()
        {
            this.Title = ALRINOR.Renvirio.SurveyEngines.Strings.NMEASettingTitle;
            this.Subtitle = ALRINOR.Renvirio.SurveyEngines.Strings.NMEASettings;
        }
        protected override void Selected()
        {
            PerformActionAnimated( 
                () =>
                {
                    ShowView<NMEASettingsViewModel>();
                },
                () => IsSelected,
                (val) => IsSelected = val, false
                );
        }
    }
}
