/*
 * A settings-list entry that opens license management. The constructor sets the title and a
 * subtitle holding the mobile license info. When the entry is selected, it builds an MvvmCross
 * bundle that names the controller and update-manager types by full name and adds the device
 * equipment number. The subclass then adds its own entries, and the app navigates to the license
 * overview. Any failure is logged and the navigation is skipped.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using System;
using System.Reflection;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.AppCore
{
    public abstract class LicenseSettingsItemViewModel : SettingsItemViewModel
    {
        #region Fields

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Constructors

        public LicenseSettingsItemViewModel() : base()
        {
            Title = Strings.SetLicenseTitle;
            Subtitle = BaseUtilities.GetLicenseInfoString(ProductType.Mobile);
        }

        #endregion Constructors

        #region Methods

        protected override void Selected()
        {
            try
            {
                MvxBundle parameters = new MvxBundle();
                //fuer die Zuweisung der Lizenzen
                parameters.Data.Add("IFileSelectionController", typeof(LicenseFileSelectionController).FullName);
                // Both controller keys map to the same type, so one class serves as file-selection
                // and license-file controller.
                parameters.Data.Add("ILicenseFileController", typeof(LicenseFileSelectionController).FullName);
                ISystemInfo systemInfo = DependencyService.Get<ISystemInfo>();
                parameters.Data.Add("IUpdateManager", typeof(MyWorldUpdateManager).FullName);
                // Bundle data holds strings, so the equipment id is converted with ToString.
                parameters.Data.Add(MyWorldUpdateManagerBase.BundleParameters.EquipmentNumber, SystemInfo.GetEquipmentId().ToString());

                // Subclass entries are added last, so an Add with a key already present throws;
                // the catch below logs it and no navigation happens.
                AddBundleData(parameters);

                ShowViewModel<LicenseOverviewViewModel>(parameters);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Hook each concrete entry uses to add its own parameters before navigation.
        /// </summary>
        protected abstract void AddBundleData(MvxBundle bundle);


        #endregion Methods
    }
}
