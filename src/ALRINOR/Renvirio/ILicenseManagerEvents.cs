
/*
 * Groups the license events a listener can subscribe to: licenses added, removed, expiring or
 * expired, and maintenance expiring or expired.
 */
namespace ALRINOR.Renvirio
{
	public interface ILicenseManagerEvents
	{
		event LicenseManagerEvents.OnLicenseAddedEventHandler OnLicenseAdded;
		event LicenseManagerEvents.OnLicenseRemovedEventHandler OnLicenseRemoved;
		event LicenseManagerEvents.OnLicenseExpiredEventHandler OnLicenseExpired;
		event LicenseManagerEvents.OnLicenseExpiringEventHandler OnLicenseExpiring;
		event LicenseManagerEvents.OnMaintenanceExpiredEventHandler OnMaintenanceExpired;
		event LicenseManagerEvents.OnMaintenanceExpiringEventHandler OnMaintenanceExpiring;
	}
}
