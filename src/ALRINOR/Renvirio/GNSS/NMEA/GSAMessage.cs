/*
 * Reads and writes GSA sentences with fix mode, fix type, up to twelve used satellite PRNs and the
 * three DOP values. IsValid checks the count, identifier and checksum, then refills the fields and
 * the PRN list, returning false on any parse exception. CreateMessage is called lazily by the
 * Message getter after a setter clears the cache, and it pads the PRN list back to twelve fields.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// GSA: DOP and active satellites.
    /// $--GSA,a,x,pp,pp,pp,pp,pp,pp,pp,pp,pp,pp,pp,pp,p.p,h.h,v.v[,s]*hh
    /// (mode M/A, fix type 1/2/3, twelve PRN fields of the used satellites, PDOP, HDOP, VDOP,
    /// optional system ID).
    /// </summary>
    class GSAMessage : NMEAMessage, IGSAMessage
    {
        double m_dPDOP = double.NaN;
        double m_dHDOP = double.NaN;
        double m_dVDOP = double.NaN;
        NMEAPosFixMode m_ePosFixMode = NMEAPosFixMode.Unknown;
        NMEAPosFixType m_ePosFixType = NMEAPosFixType.Undefined;
        List<Int32> m_lstUsedSatellites = new List<Int32>();
        string m_strSystemID = null;

        public GSAMessage(string strMsg)
        {
            Message = strMsg;
        }

        public GSAMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get
            {
                return NMEAMessageType.GSA;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                // Nineteen pieces are needed without the optional system ID: identifier, mode, fix
                // type, twelve PRN slots at 3..14, PDOP, HDOP, VDOP and the checksum. With the
                // system ID there are twenty.
                if (arrSubstr.Length < 19
                    || !CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }

                switch (arrSubstr[1])
                {
                    // Any mode other than M or A, an empty one included, is stored as Unknown.
                    case "M": m_ePosFixMode = NMEAPosFixMode.Manual; break;
                    case "A": m_ePosFixMode = NMEAPosFixMode.Automatic; break;
                    default: m_ePosFixMode = NMEAPosFixMode.Unknown; break;
                }
                // The numeric fix type is cast straight to the enum; an empty field gives
                // Undefined.
                m_ePosFixType = arrSubstr[2] == "" ? NMEAPosFixType.Undefined : (NMEAPosFixType)int.Parse(arrSubstr[2], m_nfi);

                // The list is cleared first so a second parse does not add to the old PRNs. Empty
                // slots are skipped, so the list holds only the filled ones, in slot order.
                m_lstUsedSatellites.Clear();
                for (int i = 3; i < 15; i++)
                {
                    if (arrSubstr[i] != "")
                        m_lstUsedSatellites.Add(int.Parse(arrSubstr[i], m_nfi));
                }

                m_dPDOP = NMEAFields.ParseDouble(arrSubstr[15]);
                m_dHDOP = NMEAFields.ParseDouble(arrSubstr[16]);
                m_dVDOP = NMEAFields.ParseDouble(arrSubstr[17]);
                // With twenty pieces the system ID sits at 18, just before the checksum; otherwise
                // it is null and left out when writing.
                m_strSystemID = arrSubstr.Length > 19 ? arrSubstr[18] : null;
            }
            catch (Exception)
            {
                bValid = false;
            }

            return bValid;
        }

        public double PDOP
        {
            get { return m_dPDOP; }
            set { m_dPDOP = value; m_strNMEAMessage = null; }
        }
        public double HDOP
        {
            get { return m_dHDOP; }
            set { m_dHDOP = value; m_strNMEAMessage = null; }
        }
        public double VDOP
        {
            get { return m_dVDOP; }
            set { m_dVDOP = value; m_strNMEAMessage = null; }
        }
        public NMEAPosFixMode PosFixMode
        {
            get { return m_ePosFixMode; }
            set { m_ePosFixMode = value; m_strNMEAMessage = null; }
        }
        public NMEAPosFixType PosFixType
        {
            get { return m_ePosFixType; }
            set { m_ePosFixType = value; m_strNMEAMessage = null; }
        }
        /// <summary>
        /// There is no setter: the PRNs change only through IsValid.
        /// </summary>
        public IEnumerable<Int32> UsedSatellites
        {
            get { return m_lstUsedSatellites; }
        }
        public override string Message
        {
            get
            {
                if (m_strNMEAMessage == null)
                {
                    m_strNMEAMessage = CreateMessage();
                }
                return m_strNMEAMessage;
            }
            set
            {
                base.Message = value;
            }
        }

        public override void InvalidatePosition()
        {
            base.InvalidatePosition();
            // Sets the fix type to NotAvailable, which CreateMessage writes as it is.
            m_ePosFixType = NMEAPosFixType.NotAvailable;
        }

        public static string MessageIdentifier
        {
            get { return "GSA"; }
        }

        #region Message creation
        string CreateMessage()
        {
            // Twelve PRN slots are always written. The mode is written as M only for Manual, so
            // Unknown becomes A.
            string[] arrSats = new string[12];
            for (int i = 0; i < arrSats.Length; i++)
            {
                // Slots beyond the list are empty fields, and each PRN gets at least two digits,
                // so [5, 12] gives 05,12 followed by ten empty slots.
                arrSats[i] = i < m_lstUsedSatellites.Count ? m_lstUsedSatellites[i].ToString("00", m_nfi) : "";
            }

            // An undefined fix type is written as "fix not available".
            string strMsg = string.Format(m_nfi, "${0}GSA,{1},{2},{3},{4},{5},{6}{7}",
                    m_strTalkerID,
                    m_ePosFixMode == NMEAPosFixMode.Manual ? "M" : "A",
                    m_ePosFixType == NMEAPosFixType.Undefined ? (int)NMEAPosFixType.NotAvailable : (int)m_ePosFixType,
                    string.Join(",", arrSats),
                    NMEAFields.FormatDouble("{0:0.0}", m_dPDOP),
                    NMEAFields.FormatDouble("{0:0.0}", m_dHDOP),
                    NMEAFields.FormatDouble("{0:0.0}", m_dVDOP),
                    m_strSystemID == null ? "" : "," + m_strSystemID);

            // The checksum is added after the optional system ID, so it covers the whole text.
            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
