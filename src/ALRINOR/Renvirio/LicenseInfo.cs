/*
 * Holds one decoded licence: product, edition, licence type, expiry date, serial number and
 * optional maintenance details. Setters are internal, so the licence manager in the same assembly
 * fills the object and other callers only read it. IsExpired is its only logic: a NoTimeLimit
 * licence never expires, and every other type compares its expiry with the local clock.
 */
using System;
using System.Reflection;
using log4net;

namespace ALRINOR.Renvirio
{
    public class LicenseInfo : ILicenseInfo
    {
        private uint m_ulSerialNumber = 0;
        /// <summary>
        /// Defaults to the largest DateTime, so a licence whose expiry is never assigned never
        /// counts as expired.
        /// </summary>
        private DateTime m_ExpiryDate = DateTime.MaxValue;
        private IMaintenanceInfo m_MaintenanceInfo = null;
        private ProductType m_eProduct = ProductType.Undefined;
        private EditionType m_eEdition = EditionType.Undetermined;
        private LicenseType m_eLicenseType;

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ProductType Product
        {
            get { return m_eProduct; }
            internal set { m_eProduct = value; }
        }

        public EditionType Edition
        {
            get { return m_eEdition; }
            internal set { m_eEdition = value; }
        }

        public LicenseType License
        {
            get { return m_eLicenseType; }
            internal set { m_eLicenseType = value; }
        }

        public DateTime ExpiryDate
        {
            get { return m_ExpiryDate; }
            internal set { m_ExpiryDate = value; }
        }

        public uint SerialNumber
        {
            get { return m_ulSerialNumber; }
            internal set { m_ulSerialNumber = value; }
        }

        public IMaintenanceInfo MaintenanceInfo
        {
            get { return m_MaintenanceInfo; }
            internal set { m_MaintenanceInfo = value; }
        }

        public bool IsExpired()
        {
            if (License == LicenseType.NoTimeLimit)
            {
                return false;
            }

            // Uses local time, so a licence expiring later today still returns false until that
            // exact moment passes.
            return (ExpiryDate < System.DateTime.Now);
        }
    }
}
