namespace Alrinor.Common.SmartRover
{
    /// <summary>
    /// Details from client certificate
    /// </summary>
    public class ClientCertificateInfo
    {
        /// <summary>
        /// Client name (from certificate common name (CN))
        /// </summary>
        public string ClientName
        {
            get; internal set;
        }

        /// <summary>
        /// Contact person's name (from certificate OU field)
        /// </summary>
        public string ContactPersonName
        {
            get; internal set;
        }

        /// <summary>
        /// Contact person's email address (from certificate email (E) field)
        /// </summary>
        public string ContactPersonEmailAddress
        {
            get; internal set;
        }

        /// <summary>
        /// Company name (from certificate organisation field (O))
        /// </summary>
        public string CompanyName
        {
            get; internal set;
        }

        /// <summary>
        /// Certificate thumbprint (SHA1)
        /// </summary>
        public string Thumbprint
        {
            get; set;
        }
    }
}
