/*
 * The settings row that opens the licence overview of Renvirio Connect (written after the licence
 * row of AppCore, LicenseSettingsItemViewModel): its title, the licence state as its subtitle, and
 * on selection the ZCLicenseOverview screen. A failure is logged and the screen is not shown.
 */
using System;
using ALRINOR.Renvirio.AppCore;
using log4net;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    public class ZCLicenseItemViewModel : SettingsItemViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ZCLicenseItemViewModel));

        public ZCLicenseItemViewModel() : base()
        {
            Title = Strings.SetLicenseTitle;
            Subtitle = BaseUtilities.GetLicenseInfoString(ProductType.RenvirioConnect);
        }

        protected override void Selected()
        {
            try
            {
                ShowView<ZCLicenseOverviewViewModel>();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
