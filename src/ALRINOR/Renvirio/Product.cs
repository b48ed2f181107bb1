using System;
using System.Collections.Generic;
using System.Reflection;

namespace ALRINOR.Renvirio
{
    public class NotLicensedException : Exception
    {
        public NotLicensedException(string strMsg) : base(strMsg)
        {
        }
    }

    /// <summary>
    /// All information about a product determined is hard code. 
    /// </summary>
    public class Product
    {
        private string m_strName;
        private string m_strVersion;
        private DateTime m_dtSoftwareReleaseDate;
        private DateTime m_dtSoftwareMaintenanceDate;

        /// <summary>
        /// Name of a particular software product.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Vers, rev, build number of a particular softawre product
        /// </summary>
        public string Version
        {
            get { return m_strVersion; }
        }

        /// <summary>
        /// Date build.
        /// </summary>
        public DateTime SoftwareReleaseDate
        {
            get { return m_dtSoftwareReleaseDate; }
        }

        /// <summary>
        /// Date creation license for a sortware product.
        /// </summary>
        public DateTime SoftwareMaintenanceDate
        {
            get { return m_dtSoftwareMaintenanceDate; }
        }

        /// <summary>
        /// List with all supported software products.
        /// When releasing a new software version it'll be necessary to modify manually the corresponding fecha of maintenance and version.
        /// </summary>
        private static Product[] m_Info;

        static Product()
        {
            m_Info = new Product[]
            {
              new Product("Renvirio Field", "3.6", new DateTime(2017, 9, 20), new DateTime(2017, 9, 20)),
              new Product("Renvirio Connect", "3.5.1", new DateTime(2023, 2, 20), new DateTime(2022, 8, 10)),
              new Product("Renvirio Mobile", "3.6.2", new DateTime(2023, 2, 20), new DateTime(2022, 8, 10))
            };

            Version vers = typeof(Product).GetTypeInfo().Assembly.GetName().Version;
            for (int i = 0; i < m_Info.Length; i++)
            {
                m_Info[i].m_strVersion += String.Format(".{0}", vers.Revision);
            }
        }

        private Product(string strName, string strVersion, DateTime dtSoftwareReleaseDate, DateTime dtSoftwareMaintenanceDate)
        {
            m_strName = strName;
            m_strVersion = strVersion;
            m_dtSoftwareReleaseDate = dtSoftwareReleaseDate;
            m_dtSoftwareMaintenanceDate = dtSoftwareMaintenanceDate;
        }

        /// <summary>
        /// Extract software products info.
        /// </summary>
        /// <param name="eAppType"> </param>
        /// <returns></returns>
        public static Product Info(ProductType eAppType)
        {
            return m_Info[(int)(eAppType) - 1];
        }
    }
}
