/*
 * Delegate types for license changes. Added and removed pass the ProductType, and both expired
 * signals carry nothing. The license and maintenance expiring signals pass a count of days as
 * Int32.
 */
using System;

namespace ALRINOR.Renvirio
{
    public abstract class LicenseManagerEvents
    {
        #region Delegates

        public delegate void OnLicenseAddedEventHandler(ProductType eProductType);

        public delegate void OnLicenseExpiredEventHandler();

        public delegate void OnLicenseExpiringEventHandler(Int32 days);

        public delegate void OnLicenseRemovedEventHandler(ProductType eProductType);

        public delegate void OnMaintenanceExpiredEventHandler();

        public delegate void OnMaintenanceExpiringEventHandler(Int32 days);

        #endregion
    }
}
