/*
 * Base of the NMEA 0183 sentence classes (GST, RMC, VTG ...): talker ID, the invariant number
 * format, the checksum (XOR of the characters between '$' and '*', two hex digits), the
 * ddmm.mmmm <-> degrees conversion of positions, and CreateObject, which picks the sentence class
 * by the three-letter identifier after the talker ID. Positions are in radians, as in GNSSPosition.
 */
using System;
using System.Globalization;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    abstract class NMEAMessage : INMEAMessage
    {
        protected static readonly NumberFormatInfo s_nfi = CultureInfo.InvariantCulture.NumberFormat;

        protected NumberFormatInfo m_nfi = s_nfi;
        protected string m_strNMEAMessage;
        protected string m_strTalkerID = "GP";

        public abstract NMEAMessageType MessageType { get; }

        public abstract bool IsValid(string strMsg);

        /// <summary>The sentence; setting parses it and throws FormatException when it is not valid.</summary>
        public virtual string Message
        {
            get { return m_strNMEAMessage; }
            set
            {
                if (!IsValid(value))
                    throw new FormatException("Invalid NMEA sentence: " + value);
                m_strNMEAMessage = value;
            }
        }

        /// <summary>Two letters after '$' (GP, GN, GL ...); changing it makes the sentence be built again.</summary>
        public string TalkerID
        {
            get { return m_strTalkerID; }
            set
            {
                m_strTalkerID = value;
                m_strNMEAMessage = null;
            }
        }

        /// <summary>Marks the position of the sentence as not valid; the sentence is built again.</summary>
        public virtual void InvalidatePosition()
        {
            m_strNMEAMessage = null;
        }

        /// <summary>The sentence class for <paramref name="strMsg"/>, or null when unknown or not valid.</summary>
        public static INMEAMessage CreateObject(string strMsg)
        {
            if (string.IsNullOrEmpty(strMsg) || strMsg.Length < 6 || strMsg[0] != '$')
                return null;

            try
            {
                switch (strMsg.Substring(3, 3))
                {
                    case "GST": return new GSTMessage(strMsg);
                    case "RMC": return new RMCMessage(strMsg);
                    case "VTG": return new VTGMessage(strMsg);
                    case "GGA": return new GGAMessage(strMsg);
                    case "GSA": return new GSAMessage(strMsg);
                    case "GSV": return new GSVMessage(strMsg);
                }
            }
            catch (FormatException)
            {
            }
            return null;
        }

        /// <summary>Appends '*' and the checksum to a sentence that starts with '$'.</summary>
        public static void AddChecksum(ref string strMsg)
        {
            strMsg = string.Format("{0}*{1:X2}", strMsg, ComputeChecksum(strMsg, strMsg.Length));
        }

        /// <summary>ddmm.mmmm (dddmm.mmmm) of |radians| in <paramref name="strFormat"/>; "" for NaN.</summary>
        public static string CompileGeographicPosition(double dRadians, string strFormat)
        {
            if (double.IsNaN(dRadians))
                return "";
            double dAbs = Math.Abs(dRadians) * 180.0 / Math.PI;
            double dDeg = Math.Floor(dAbs);
            return string.Format(s_nfi, strFormat, dDeg * 100.0 + (dAbs - dDeg) * 60.0);
        }

        /// <summary>Radians of a ddmm.mmmm field, negative for S and W; NaN for an empty field.</summary>
        protected double ExtractGeographicPosition(string strValue, string strDirection)
        {
            if (string.IsNullOrEmpty(strValue))
                return double.NaN;
            double dValue = double.Parse(strValue, m_nfi);
            double dDeg = Math.Floor(dValue / 100.0);
            double dResult = (dDeg + (dValue - dDeg * 100.0) / 60.0) * Math.PI / 180.0;
            return (strDirection == "S" || strDirection == "W") ? -dResult : dResult;
        }

        /// <summary>True when the first field is '$' + talker + <paramref name="strIdentifier"/>; keeps the talker.</summary>
        protected bool CheckMessageIdentifier(string strField, string strIdentifier)
        {
            if (strField == null || strField.Length != 6 || strField[0] != '$' || strField.Substring(3) != strIdentifier)
                return false;
            m_strTalkerID = strField.Substring(1, 2);
            return true;
        }

        /// <summary>True when the field after '*' holds the checksum of the sentence.</summary>
        protected bool CheckChecksum(string strMsg, string strChecksumField)
        {
            int nStar = strMsg.LastIndexOf('*');
            if (nStar < 0 || strChecksumField == null || strChecksumField.Trim().Length < 2)
                return false;
            int nChecksum;
            if (!int.TryParse(strChecksumField.Trim().Substring(0, 2), NumberStyles.HexNumber, s_nfi, out nChecksum))
                return false;
            return nChecksum == ComputeChecksum(strMsg, nStar);
        }

        static int ComputeChecksum(string strMsg, int nEnd)
        {
            int nChecksum = 0;
            for (int i = strMsg.StartsWith("$") ? 1 : 0; i < nEnd; i++)
                nChecksum ^= strMsg[i];
            return nChecksum;
        }
    }
}
