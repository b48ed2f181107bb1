/*
 * Holds a maintenance expiry date that only code in this assembly can set.
 */
using System;

namespace ALRINOR.Renvirio
{
    public class MaintenanceInfo : IMaintenanceInfo
    {
        private DateTime m_dtExpiryDate;

        public MaintenanceInfo()
		{
		}

		public DateTime ExpiryDate
        {
            get { return m_dtExpiryDate; }
            internal set { m_dtExpiryDate = value; }
        }

        public bool IsExpired()
        {
            // Compares against local time. If the date is never set, it stays DateTime.MinValue,
            // so the info counts as expired.
            return ExpiryDate < DateTime.Now;
        }
    }
}
