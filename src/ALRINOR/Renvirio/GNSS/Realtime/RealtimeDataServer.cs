/*
 * Holds the settings of one correction-data server, such as address, port, mountpoint and NTRIP
 * use, in fields mapped to XML elements. Most setters also stamp the modification date, so the
 * date reflects the last edit to connection details. The user ID and password are never stored
 * separately: both are packed into one string, AES-encrypted and kept as Base64. Each read of
 * either property decrypts the whole string, and each write re-encrypts both values. Equality and
 * hashing use only the ID, and Clone is a shallow copy that keeps it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using log4net;

[assembly: Xamarin.Forms.Dependency(typeof(ALRINOR.Renvirio.GNSS.Realtime.RealtimeDataServer))] // the wizard and server pages take new instances from DependencyService
namespace ALRINOR.Renvirio.GNSS.Realtime
{
    [Serializable]
    [XmlTypeAttribute(TypeName="RealtimeDataServer", Namespace="ALRINOR.Devices.GNSS.Realtime")]
    internal class RealtimeDataServer : ICloneable, IRealtimeDataServer
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The UTF-8 bytes of this constant are used as the AES key, so its byte length must be a
        /// valid AES key size (16, 24 or 32). Otherwise setting the key throws and both credential
        /// methods only log the error.
        /// </summary>
        private const String CK = "CREDENTIALS-KEY-PLACEHOLDER-0032";

        [XmlElement(ElementName="Name")]
        private String m_strName = null;
        [XmlElement(ElementName="Address")]
        private String m_strAddress = null;
        [XmlElement(ElementName="Credentials")]
        private String m_strCredentials = null;
        [XmlElement(ElementName="PortNumber")]
        private int m_nPortNumber;
        [XmlElement(ElementName="MountpointID")]
        private String m_strMountpointId;
        [XmlElement(ElementName="CoordinateReferenceSystem")]
        private String m_strCoordinateReferenceSystem;
        /// <summary>
        /// A new random ID per constructed instance. Equals and GetHashCode depend on it alone.
        /// </summary>
        [XmlElement(ElementName="ID")]
        private Guid m_ID = Guid.NewGuid();
        [XmlElement(ElementName="UseNTRIP")]
        private bool m_bUseNtrip = true;
        [XmlElement(ElementName="ModificationDate")]
        protected DateTime m_dtModificationDate = DateTime.Now;
        [XmlElement(ElementName="Type")]
        private RealtimeDataServerType m_eDataServerType = RealtimeDataServerType.Unknown;
        public RealtimeDataServer()
        {
        }
        #region IRealtimeDataServer Members

        public Guid ID
        {
            get { return m_ID; }
        }

        public String Name
        {
            get { return m_strName; }
            set
            {
                m_strName = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public String Address
        {
            get { return m_strAddress; }
            set
            {
                m_strAddress = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        /// <summary>
        /// Setting the user ID re-reads the current password and encrypts both together, so the
        /// password is kept.
        /// </summary>
        public String UserID
        {
            get
            {
                String strUserID;
                String strPassword;
                GetCredentials(out strUserID, out strPassword);
                return strUserID;
            }
            set
            {
                SetCredentials(value, Password);
                m_dtModificationDate = DateTime.Now;
            }
        }

        public String Password
        {
            get
            {
                String strUserID;
                String strPassword;
                GetCredentials(out strUserID, out strPassword);
                return strPassword;
            }
            set
            {
                SetCredentials(UserID, value);
                m_dtModificationDate = DateTime.Now;
            }
        }

        public int PortNumber
        {
            get { return m_nPortNumber; }
            set
            {
                m_nPortNumber = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public bool UseNTRIP
        {
            get { return m_bUseNtrip; }
            set
            {
                m_bUseNtrip = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public String MountpointID
        {
            get { return m_strMountpointId; }
            set
            {
                m_strMountpointId = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        /// <summary>
        /// Unlike the connection fields, changing this does not update the modification date. The
        /// same holds for Type.
        /// </summary>
        public String CoordinateReferenceSystem
        {
            get { return m_strCoordinateReferenceSystem; }
            set
            {
                m_strCoordinateReferenceSystem = value;
            }
        }

        public DateTime ModificationDate
        {
            get { return m_dtModificationDate; }
        }

        public RealtimeDataServerType Type
        {
            get { return m_eDataServerType; }
            set { m_eDataServerType = value; }
        }

        /// <summary>
        /// Null inputs become empty strings. Example: user "ab" and password "cd" are packed as
        /// "u:abp:cd", encrypted, and stored as Base64. If encryption fails the error is logged and
        /// the previously stored credentials stay unchanged.
        /// </summary>
        private void SetCredentials(String strUser, String strPassword)
        {
            try
            {
                if (strUser == null)
                    strUser = "";
                if (strPassword == null)
                    strPassword = "";

                byte[] byCryptedCredentials;
                String strData = "u:" + strUser + "p:" + strPassword;
                using (Aes aes = Aes.Create())
                {
                    aes.IV = new byte[16];
                    aes.Key = Encoding.UTF8.GetBytes(CK);
                    ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                    using (MemoryStream msEncryption = new MemoryStream())
                    {
                        using (CryptoStream csEncryption = new CryptoStream(msEncryption, encryptor, CryptoStreamMode.Write))
                        {
                            // Disposing the writer also closes the crypto stream, which writes the
                            // final padded block. ToArray is called only after that, so the
                            // ciphertext is complete.
                            using (StreamWriter swEncryption = new StreamWriter(csEncryption))
                            {
                                swEncryption.Write(strData);
                            }
                            byCryptedCredentials = msEncryption.ToArray();
                        }
                    }
                }
                m_strCredentials = Convert.ToBase64String(byCryptedCredentials);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Both outputs start empty, so missing or undecryptable credentials give empty strings,
        /// not null. Example: decrypted "u:abp:cd" gives nIndexU 0 and nIndexP 4, so the user is
        /// Substring(2, 2) = "ab" and the password is Substring(6) = "cd".
        /// </summary>
        private void GetCredentials(out String strUser, out String strPassword)
        {
            strUser = "";
            strPassword = "";

            try
            {
                if (String.IsNullOrEmpty(m_strCredentials))
                    return;
                byte[] byCryptedCredentials = Convert.FromBase64String(m_strCredentials);
                using (Aes aes = Aes.Create())
                {
                    aes.IV = new byte[16];
                    aes.Key = Encoding.UTF8.GetBytes(CK);
                    ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                    using (MemoryStream msDecrypt = new MemoryStream(byCryptedCredentials))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                String strData = srDecrypt.ReadToEnd();
                                int nIndexU = strData.IndexOf("u:");
                                int nIndexP = strData.IndexOf("p:");
                                strUser = strData.Substring(nIndexU + 2, nIndexP - nIndexU - 2);
                                strPassword = strData.Substring(nIndexP + 2);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion

        /// <summary>
        /// Returns null for a server that has not been named yet.
        /// </summary>
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Two servers are equal when their IDs match, even if every other setting differs.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            RealtimeDataServer ds = obj as RealtimeDataServer;
            if(ds == null)
                return false;
            return ID.CompareTo(ds.ID) == 0;
        }

        public override int GetHashCode()
        {
            return m_ID.GetHashCode();
        }

        #region ICloneable Members

        /// <summary>
        /// The copy shares the ID, so it compares equal to the original and has the same hash code.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
