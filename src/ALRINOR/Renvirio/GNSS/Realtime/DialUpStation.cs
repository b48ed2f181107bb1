/*
 * Holds one dial-up station profile: name, user ID, password, protocol, whether to send the user
 * ID, phone number, data rate, connection type, a GUID identity and a modification time. Each
 * field is tagged with its XML element name. Every property setter also stamps the modification
 * time with local DateTime.Now. Identity rests on the GUID alone: Equals and GetHashCode use only
 * ID. Clone makes a memberwise copy that keeps the same ID, so a clone always equals its original
 * and maps to the same key in DialUpStationManager.
 */
using System;
using ALRINOR.Renvirio.Devices;

namespace ALRINOR.Renvirio.GNSS.Realtime {
    [Serializable]
    [System.Xml.Serialization.XmlType("DialUpStation", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
    internal class DialUpStation : ICloneable {

        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        private string m_strName;

        [System.Xml.Serialization.XmlElement(ElementName = "UserID")]
        private string m_strUserId;

        [System.Xml.Serialization.XmlElement(ElementName = "Password")]
        private string m_strPassword;

        [System.Xml.Serialization.XmlElement(ElementName = "Protocol")]
        private DialUpProtocol m_eDialUpProtocol;

        /// <summary>
        /// Starts false, so a new profile does not send the user ID unless SendUserID is set.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "SendUserId")]
        private bool m_bSendUserId = false;

        [System.Xml.Serialization.XmlElement(ElementName = "PhoneNumber")]
        private string m_strPhoneNumber;

        [System.Xml.Serialization.XmlElement(ElementName = "DataRate")]
        private int m_nNetDataRate;

        [System.Xml.Serialization.XmlElement(ElementName = "ConnectionType")]
        private RealtimeSourceConnectionType m_eRtSourceConnectionType;

        /// <summary>
        /// A fresh GUID per instance; with no ID setter, this value is the station's key in
        /// DialUpStationManager and the sole basis of equality and hashing.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ID")]

        private Guid m_ID = Guid.NewGuid();

        /// <summary>
        /// Set to local time at construction; afterwards changed only by the property setters
        /// below.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ModificationDate")]
        private DateTime m_dtModificationDate = DateTime.Now;


        public DialUpStation() {
        }
    
        public Guid ID {
            get { return m_ID; }
        }
        public string Name {
            get {
                return m_strName;
            }
            set {
                m_strName = value;
                // Every setter stamps the time even when the new value equals the old one, so
                // ModificationDate records the last assignment, not the last real change.
                m_dtModificationDate = DateTime.Now;
            }
        }

        public bool SendUserID {
            get {
                return m_bSendUserId;
            }
            set {
                m_bSendUserId = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public string UserID {
            get {
                return m_strUserId;
            }
            set {
                m_strUserId = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public string Password {
            get {
                return m_strPassword;
            }
            set {
                m_strPassword = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public string PhoneNumber {
            get {
                return m_strPhoneNumber;
            }
            set {
                m_strPhoneNumber = value;
                m_dtModificationDate = DateTime.Now;
            }
        }
            
        public DialUpProtocol Protocol {
            get {
                return m_eDialUpProtocol;
            }
            set {
                m_eDialUpProtocol = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public RealtimeSourceConnectionType ConnectionType {
            get {
                return m_eRtSourceConnectionType;
            }
            set {
                m_eRtSourceConnectionType = value;
                m_dtModificationDate = DateTime.Now;
            }
        }

        public int DataRate {
            get {
                return m_nNetDataRate;
            }
            set {
                m_nNetDataRate = value;
                m_dtModificationDate = DateTime.Now;
            }
        }
            
        public DateTime ModificationDate {
            get { return m_dtModificationDate; }
        }

        #region Overrides ..........................................................

        /// <summary>
        /// Overrides the object string representation.
        /// </summary>
        /// <returns>Returns the profile name</returns>
        public override string ToString() { return Name; }

        /// <summary>
        /// Overrides object comparison.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if both items are the same, false otherwise.</returns>
        public override bool Equals(object obj) {

            if (obj == null)
                return false;

            // The as-cast yields null for any other type, which counts as not equal.
            DialUpStation other = obj as DialUpStation;
            if (other == null)
                return false;

            // Only IDs are compared, so a clone that has since been renamed still equals its
            // original.
            return ID.CompareTo(other.ID) == 0;
        }

        /// <summary>
        /// Retrieves the hash code for this object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() {
            // Hashes the same field Equals compares, so equal stations always hash alike.
            return m_ID.GetHashCode();
        }
        #endregion


        #region ICloneable Members

        public object Clone() {
            // A shallow copy: the strings are shared and the other fields are copied by value. The
            // ID is copied too, so adding the clone to DialUpStationManager next to its original
            // is ignored as a duplicate.
            return MemberwiseClone();
        }

        #endregion
    }
}
