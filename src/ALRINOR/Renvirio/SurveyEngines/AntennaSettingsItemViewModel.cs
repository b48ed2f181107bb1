/*
 * Settings item that, when selected, opens the antenna search view if system location is enabled,
 * and otherwise asks the location service to enable location. Any exception is logged rather than
 * thrown.
 */
using System;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS.Devices;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines {
    public class AntennaSettingsItemViewModel : ConnectingSettingsItemViewModel {
        IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();
        public AntennaSettingsItemViewModel() {
            Title = Strings.SetAntennaTitle;
        }

        protected override void Selected() {
            try {
                // NewInstance gives a fresh service object on each selection, so the location
                // state is checked anew every time.
                var _locationService = DependencyService.Get<ISystemLocationService>(DependencyFetchTarget.NewInstance);
                if (_locationService.IsLocationEnabled()) {
                    PerformActionAnimated(() => ShowView<AntennaSearchViewModel>(null), () => IsSelected, val => IsSelected = val, false);
                }
                // prompt user to switch on locations
                else {
                    _locationService.EnableLocation();
                }

            } catch (Exception ex) {
                log.Error(ex);
            }
        }
    }
}
