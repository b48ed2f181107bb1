/*
 * Reads and writes one GSV sentence of a series. IsValid reads the series counts and detects an
 * optional signal ID from the number of trailing fields. It turns each four-field group that has a
 * PRN into a satellite entry whose system comes from the talker ID, and any parse exception gives
 * false. The values have no setters, so CreateMessage builds the text only when no cached sentence
 * exists.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// GSV: satellites in view.
    /// $--GSV,t,n,ss,pp,ee,aaa,cc,...[,s]*hh
    /// (number of sentences, sentence number, satellites in view, then up to four groups of
    /// PRN, elevation, azimuth, SNR; optional signal ID). The satellite system follows the
    /// talker ID (GP: GPS, or SBAS for PRN 33..64; GL, GA, GB/BD, GQ); for GN it follows the PRN.
    /// </summary>
    class GSVMessage : NMEAMessage, IGSVMessage
    {
        int m_nMessageNumber;
        int m_nTotalNumberOfMessages;
        int m_nTotalNumberOfSatsInView;
        List<IGNSSSatelliteInfo> m_lstSatelliteInfo = new List<IGNSSSatelliteInfo>();
        string m_strSignalID = null;

        public GSVMessage(string strMsg)
        {
            Message = strMsg;
        }

        public GSVMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get
            {
                return NMEAMessageType.GSV;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                // Five pieces are the minimum, for a sentence with no satellite groups:
                // identifier, sentence count, sentence number, satellites in view and the
                // checksum.
                if (arrSubstr.Length < 5
                    || !CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }

                // These two counts have no empty check, so an empty field throws and the sentence
                // is rejected.
                m_nTotalNumberOfMessages = int.Parse(arrSubstr[1], m_nfi);
                m_nMessageNumber = int.Parse(arrSubstr[2], m_nfi);
                m_nTotalNumberOfSatsInView = arrSubstr[3] == "" ? 0 : int.Parse(arrSubstr[3], m_nfi);

                // Fields between the count and the checksum: groups of four, maybe one signal ID.
                int nFields = arrSubstr.Length - 5;
                // Two groups plus a signal ID give 14 pieces: 14 - 5 = 9 and 9 % 4 = 1, so the ID
                // is taken from piece 12. Without it, 13 pieces give 8 % 4 = 0 and null.
                m_strSignalID = nFields % 4 == 1 ? arrSubstr[arrSubstr.Length - 2] : null;

                m_lstSatelliteInfo.Clear();
                // A group is read only when all four of its fields lie before the checksum. With
                // 14 pieces, i runs 4 and 8, and the signal ID at 12 is not read as a PRN.
                for (int i = 4; i + 3 < arrSubstr.Length - 1; i += 4)
                {
                    // Groups with an empty PRN are skipped; an empty elevation, azimuth or SNR
                    // reads as 0.
                    if (arrSubstr[i] == "")
                        continue;

                    GNSSSatelliteInfo sat = new GNSSSatelliteInfo(int.Parse(arrSubstr[i], m_nfi),
                        arrSubstr[i + 1] == "" ? 0 : int.Parse(arrSubstr[i + 1], m_nfi),
                        arrSubstr[i + 2] == "" ? 0 : int.Parse(arrSubstr[i + 2], m_nfi),
                        arrSubstr[i + 3] == "" ? 0 : int.Parse(arrSubstr[i + 3], m_nfi));
                    sat.Type = SystemOfSatellite(sat.SatelliteNr, sat.Type);
                    // A satellite counts as tracked only when its SNR is above 0, so an empty SNR
                    // means visible.
                    sat.Usage = sat.SignalNoiseRatio > 0 ? SatelliteUsage.Tracked : SatelliteUsage.Visible;
                    m_lstSatelliteInfo.Add(sat);
                }
            }
            catch (Exception)
            {
                bValid = false;
            }

            return bValid;
        }

        public int MessageNumber
        {
            get { return m_nMessageNumber; }
        }
        public int TotalNumberOfMessages
        {
            get { return m_nTotalNumberOfMessages; }
        }
        public int TotalNumberOfSatsInView
        {
            get { return m_nTotalNumberOfSatsInView; }
        }
        public IEnumerable<IGNSSSatelliteInfo> SatelliteInfo
        {
            get { return m_lstSatelliteInfo; }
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

        public static string MessageIdentifier
        {
            get { return "GSV"; }
        }

        /// <summary>
        /// For GP, PRN 40 gives SBAS and PRN 12 gives GPS. Talker IDs not listed, such as GN, keep
        /// the type the new entry already has.
        /// </summary>
        GNSSSystem SystemOfSatellite(int nPRN, GNSSSystem eByNumber)
        {
            switch (m_strTalkerID)
            {
                case "GP": return nPRN >= 33 && nPRN <= 64 ? GNSSSystem.SBAS : GNSSSystem.GPS;
                case "GL": return GNSSSystem.Glonass;
                case "GA": return GNSSSystem.Galileo;
                case "GB":
                case "BD": return GNSSSystem.BeiDou;
                case "GQ": return GNSSSystem.QZSS;
                default: return eByNumber;
            }
        }

        #region Message creation
        string CreateMessage()
        {
            // The counts are written as read; satellites in view get at least two digits.
            string strMsg = string.Format(m_nfi, "${0}GSV,{1},{2},{3:00}",
                    m_strTalkerID,
                    m_nTotalNumberOfMessages,
                    m_nMessageNumber,
                    m_nTotalNumberOfSatsInView);

            foreach (IGNSSSatelliteInfo sat in m_lstSatelliteInfo)
            {
                // Each group has a two-digit PRN and elevation, a three-digit azimuth, and an SNR
                // with two digits or left empty when 0, which IsValid reads back as 0.
                strMsg += string.Format(m_nfi, ",{0:00},{1:00},{2:000},{3}",
                    sat.SatelliteNr, sat.Elevation, sat.Azimuth,
                    sat.SignalNoiseRatio > 0 ? sat.SignalNoiseRatio.ToString("00", m_nfi) : "");
            }

            if (m_strSignalID != null)
                strMsg += "," + m_strSignalID;

            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
