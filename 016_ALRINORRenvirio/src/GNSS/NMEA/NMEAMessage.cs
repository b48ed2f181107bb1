using System;
using System.Globalization;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Base of the NMEA sentences. It keeps the sentence text and its talker ID, checks and
    /// adds the checksum ('*' and two hex digits: the XOR of all characters between '$' and '*')
    /// and converts geographic positions (radians) from and to the NMEA form ddmm.mmmm / dddmm.mmmm.
    /// A sentence text always ends with CR LF.
    /// </summary>
    abstract class NMEAMessage : INMEAMessage
    {
        protected NumberFormatInfo m_nfi = NumberFormatInfo.InvariantInfo;

        /// <summary>
        /// The sentence text; null when it has to be built again from the fields.
        /// </summary>
        protected string m_strNMEAMessage;

        protected string m_strTalkerID = "GP";

        private bool m_bValid;

        /// <summary>
        /// Parses a sentence. Returns null for an unknown sentence or one that does not parse
        /// (bad checksum, bad fields).
        /// </summary>
        public static INMEAMessage CreateObject(string strMsg)
        {
            if (string.IsNullOrEmpty(strMsg))
                return null;

            string strSentence = strMsg.Trim();
            int nComma = strSentence.IndexOf(',');
            if (!strSentence.StartsWith("$") || nComma < 4)
                return null;

            NMEAMessage msg;
            switch (strSentence.Substring(nComma - 3, 3))
            {
                case "GGA": msg = new GGAMessage(strSentence); break;
                case "GSA": msg = new GSAMessage(strSentence); break;
                case "GSV": msg = new GSVMessage(strSentence); break;
                case "GST": msg = new GSTMessage(strSentence); break;
                case "RMC": msg = new RMCMessage(strSentence); break;
                case "VTG": msg = new VTGMessage(strSentence); break;
                case "GGQ": msg = new GGQMessage(strSentence); break;
                case "LLK": msg = new LLKMessage(strSentence); break;
                case "LLQ": msg = new LLQMessage(strSentence); break;
                default: return null;
            }

            return msg.m_bValid ? msg : null;
        }

        /// <summary>
        /// Appends '*', the checksum and CR LF to a sentence that starts with '$'.
        /// </summary>
        public static void AddChecksum(ref string strMsg)
        {
            strMsg = strMsg.TrimEnd('\r', '\n');
            strMsg = string.Format(NumberFormatInfo.InvariantInfo, "{0}*{1:X2}\r\n", strMsg, ComputeChecksum(strMsg, strMsg.Length));
        }

        /// <summary>
        /// Writes a latitude or longitude (radians) as degrees and minutes (ddmm.mmmm), the
        /// sign left out. NaN gives an empty field.
        /// </summary>
        /// <param name="dValue">Angle in radians</param>
        /// <param name="strFormat">Format of the number ddmm.mmmm, e.g. "{0:0000.0000000}"</param>
        public static string CompileGeographicPosition(double dValue, string strFormat)
        {
            if (double.IsNaN(dValue))
                return "";

            double dDegrees = Math.Abs(dValue) * 180.0 / Math.PI;
            double dWhole = Math.Floor(dDegrees);
            double dMinutes = (dDegrees - dWhole) * 60.0;
            if (Math.Round(dMinutes, 7) >= 60.0)
            {
                dWhole += 1.0;
                dMinutes = 0.0;
            }

            return string.Format(NumberFormatInfo.InvariantInfo, strFormat, dWhole * 100.0 + dMinutes);
        }

        /// <summary>
        /// Gets or sets the talker ID (GP, GN, GL...). Setting it builds the sentence again.
        /// </summary>
        public string TalkerID
        {
            get { return m_strTalkerID; }
            set
            {
                m_strTalkerID = value;
                m_strNMEAMessage = null;
            }
        }

        /// <summary>
        /// Gets or sets the sentence. Setting it parses the fields (see IsValid).
        /// </summary>
        public virtual string Message
        {
            get { return m_strNMEAMessage; }
            set
            {
                m_strNMEAMessage = null;
                m_bValid = value != null && IsValid(value.Trim());
                if (m_bValid)
                {
                    m_strNMEAMessage = value.Trim() + "\r\n";
                }
            }
        }

        public abstract bool IsValid(string strMsg);

        public abstract NMEAMessageType MessageType { get; }

        /// <summary>
        /// Marks the position of the sentence as invalid.
        /// </summary>
        public virtual void InvalidatePosition()
        {
            m_strNMEAMessage = null;
        }

        /// <summary>
        /// Checks the checksum field (the text after '*') against the sentence.
        /// </summary>
        protected bool CheckChecksum(string strMsg, string strChecksum)
        {
            int nStar = strMsg.LastIndexOf('*');
            if (nStar < 0 || strChecksum == null)
                return false;

            strChecksum = strChecksum.Trim();
            int nChecksum;
            if (strChecksum.Length != 2
                || !int.TryParse(strChecksum, NumberStyles.AllowHexSpecifier, NumberFormatInfo.InvariantInfo, out nChecksum))
            {
                return false;
            }

            return nChecksum == ComputeChecksum(strMsg, nStar);
        }

        /// <summary>
        /// Checks the address field ("$GPGGA") for the sentence identifier and takes the
        /// talker ID from it.
        /// </summary>
        protected bool CheckMessageIdentifier(string strField, string strIdentifier)
        {
            if (strField == null || !strField.StartsWith("$") || !strField.EndsWith(strIdentifier)
                || strField.Length < strIdentifier.Length + 1)
            {
                return false;
            }

            m_strTalkerID = strField.Substring(1, strField.Length - 1 - strIdentifier.Length);
            return true;
        }

        /// <summary>
        /// Reads a latitude (ddmm.mmmm, N/S) or longitude (dddmm.mmmm, E/W) into radians,
        /// negative for S and W. An empty field gives NaN.
        /// </summary>
        protected double ExtractGeographicPosition(string strValue, string strDirection)
        {
            if (string.IsNullOrEmpty(strValue))
                return double.NaN;

            double dValue = double.Parse(strValue, NumberStyles.Float, m_nfi);
            double dWhole = Math.Floor(dValue / 100.0);
            double dDegrees = dWhole + (dValue - dWhole * 100.0) / 60.0;
            if (strDirection == "S" || strDirection == "W")
                dDegrees = -dDegrees;

            return dDegrees * Math.PI / 180.0;
        }

        /// <summary>
        /// Reads the UTC time field hhmmss(.ss) as a time of today (UTC). An empty field gives
        /// the current time.
        /// </summary>
        protected DateTime ExtractTime(string strTime)
        {
            if (string.IsNullOrEmpty(strTime))
                return DateTime.UtcNow;

            double dSeconds = double.Parse(strTime.Substring(4), NumberStyles.Float, m_nfi);
            return DateTime.UtcNow.Date
                .AddHours(int.Parse(strTime.Substring(0, 2), m_nfi))
                .AddMinutes(int.Parse(strTime.Substring(2, 2), m_nfi))
                .AddMilliseconds(Math.Round(dSeconds * 1000.0));
        }

        protected double ParseDouble(string strValue)
        {
            return strValue == "" ? double.NaN : double.Parse(strValue, NumberStyles.Float, m_nfi);
        }

        protected string FormatDouble(string strFormat, double dValue)
        {
            return double.IsNaN(dValue) ? "" : string.Format(m_nfi, strFormat, dValue);
        }

        private static int ComputeChecksum(string strMsg, int nEnd)
        {
            int nChecksum = 0;
            for (int i = strMsg.StartsWith("$") ? 1 : 0; i < nEnd; i++)
            {
                nChecksum ^= strMsg[i];
            }

            return nChecksum;
        }
    }
}
