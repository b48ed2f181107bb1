/*
 * Exposes release details for one product type. Each property read calls Product.Info again for
 * the stored type, so nothing is cached here.
 */
using System;

namespace ALRINOR.Renvirio
{
    public class ReleaseInfo : IReleaseInfo
    {
        private ProductType m_eProductType;

        public ReleaseInfo(ProductType eProductType)
        {
            m_eProductType = eProductType;
        }

        /// <summary>
        /// Not callable from outside this class. An instance made this way keeps the enum's default
        /// product type.
        /// </summary>
        private ReleaseInfo() { }

        public string Version
        {
            get { return Product.Info(m_eProductType).Version; }
        }

        public ProductType ProductType
        {
            get { return m_eProductType; }
        }

        public DateTime SoftwareReleaseDate
        {
            get{ return Product.Info(m_eProductType).SoftwareReleaseDate; }
        }

        public DateTime SoftwareMaintenanceDate
        {
            get{ return Product.Info(m_eProductType).SoftwareMaintenanceDate; }
        }

    }
}
