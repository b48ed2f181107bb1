/*
 * Parses and builds the GST sentence that carries position error statistics. IsValid splits a
 * received sentence and checks its identifier and checksum. It then fills the time and seven
 * statistics, using NaN for each empty field. Every setter clears the cached sentence text, so the
 * next read of Message rebuilds it through CreateMessage from the current values, and NaN values
 * become empty fields again.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Summary description for GSTMessage.
    /// </summary>
    class GSTMessage : NMEAMessage, IGSTMessage
    {
        /// <summary>
        /// Set only by IsValid or the setter; it keeps the default DateTime when neither has run.
        /// </summary>
        System.DateTime m_dtPositionTime;
        double m_dStdDevLat = double.NaN;
        double m_dStdDevLon = double.NaN;
        double m_dStdDevHeight = double.NaN;
        double m_dOriSemiMajorAxis = double.NaN;
        double m_dStdDevSemiMajorAxis = double.NaN;
        double m_dStdDevSemiMinorAxis = double.NaN;
        double m_dStdDevRangeInputs = double.NaN;

        public GSTMessage(string strMsg)
        {
            Message = strMsg;
        }

        public GSTMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get
            {
                return NMEAMessageType.GST;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                // Splitting on both ',' and '*' makes the last element the text after '*', which
                // CheckChecksum compares against the whole sentence.
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                if (!CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }
                //implementation
                m_dtPositionTime = arrSubstr[1] == "" ? System.DateTime.UtcNow : System.DateTime.ParseExact(arrSubstr[1], new string[] { "HHmmss.ff", "HHmmss", "HHmmss.f", "HHmmss.fff" }, null, System.Globalization.DateTimeStyles.None);
                // An empty time field above falls back to the current UTC time. A time-only value
                // gets its date part from the current date, and a time with more than three
                // fraction digits fails to parse, so IsValid returns false. Fields 2 to 8 hold, in
                // order: range-input deviation, semi-major and semi-minor deviation, orientation,
                // then latitude, longitude and height deviation.
                m_dStdDevRangeInputs = arrSubstr[2] == "" ? double.NaN : double.Parse(arrSubstr[2], m_nfi);
                m_dStdDevSemiMajorAxis = arrSubstr[3] == "" ? double.NaN : double.Parse(arrSubstr[3], m_nfi);
                m_dStdDevSemiMinorAxis = arrSubstr[4] == "" ? double.NaN : double.Parse(arrSubstr[4], m_nfi);
                m_dOriSemiMajorAxis = arrSubstr[5] == "" ? double.NaN : double.Parse(arrSubstr[5], m_nfi);
                m_dStdDevLat = arrSubstr[6] == "" ? double.NaN : double.Parse(arrSubstr[6], m_nfi);
                m_dStdDevLon = arrSubstr[7] == "" ? double.NaN : double.Parse(arrSubstr[7], m_nfi);
                m_dStdDevHeight = arrSubstr[8] == "" ? double.NaN : double.Parse(arrSubstr[8], m_nfi);
                //End implementation
            }
            catch (Exception)
            {
                // A sentence with too few fields or an unparsable number ends here; fields
                // assigned before the failure keep their new values.
                bValid = false;
            }

            return bValid;
        }

        public double StdDevLat
        {
            get { return m_dStdDevLat; }
            set
            {
                m_dStdDevLat = value;
                // Clearing the cache forces Message to rebuild the sentence; every setter below
                // does the same.
                m_strNMEAMessage = null;
            }
        }
        public double StdDevLon
        {
            get { return m_dStdDevLon; }
            set
            {
                m_dStdDevLon = value;
                m_strNMEAMessage = null;
            }
        }
        public double StdDevHeight
        {
            get { return m_dStdDevHeight; }
            set
            {
                m_dStdDevHeight = value;
                m_strNMEAMessage = null;
            }
        }
        public double OrientationSemiMajorAxis
        {
            get { return m_dOriSemiMajorAxis; }
            set
            {
                m_dOriSemiMajorAxis = value;
                m_strNMEAMessage = null;
            }
        }
        public double StdDevSemiMajorAxis
        {
            get { return m_dStdDevSemiMajorAxis; }
            set
            {
                m_dStdDevSemiMajorAxis = value;
                m_strNMEAMessage = null;
            }
        }
        public double StdDevSemiMinorAxis
        {
            get { return m_dStdDevSemiMinorAxis; }
            set
            {
                m_dStdDevSemiMinorAxis = value;
                m_strNMEAMessage = null;
            }
        }
        public double StdDevRangeInputs
        {
            get { return m_dStdDevRangeInputs; }
            set
            {
                m_dStdDevRangeInputs = value;
                m_strNMEAMessage = null;
            }
        }
        public System.DateTime PositionTime
        {
            get { return m_dtPositionTime; }
            set
            {
                m_dtPositionTime = value;
                m_strNMEAMessage = null;
            }
        }
        public override string Message
        {
            get
            {
                // Returns the cached text if present; otherwise it builds the text once and keeps
                // it until a setter clears it.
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
            get { return "GST"; }
        }

        #region Message creation
        string CreateMessage()
        {
            // Orientation gets four decimals and the other statistics three, so 0.0064 is written
            // as 0.006. The time always gets two fraction digits, so a parsed 172814.123 comes
            // back as 172814.12.
            string strMsg = string.Format(m_nfi, "${0}GST,{1},{2},{3},{4},{5},{6},{7},{8}",
                    m_strTalkerID,
                    m_dtPositionTime.ToString("HHmmss.ff"),
                    double.IsNaN(m_dStdDevRangeInputs) ? "" : string.Format(m_nfi, "{0:0.000}", m_dStdDevRangeInputs),
                    double.IsNaN(m_dStdDevSemiMajorAxis) ? "" : string.Format(m_nfi, "{0:0.000}", m_dStdDevSemiMajorAxis),
                    double.IsNaN(m_dStdDevSemiMinorAxis) ? "" : string.Format(m_nfi, "{0:0.000}", m_dStdDevSemiMinorAxis),
                    double.IsNaN(m_dOriSemiMajorAxis) ? "" : string.Format(m_nfi, "{0:0.0000}", m_dOriSemiMajorAxis),
                    double.IsNaN(m_dStdDevLat) ? "" : string.Format(m_nfi, "{0:0.000}", m_dStdDevLat),
                    double.IsNaN(m_dStdDevLon) ? "" : string.Format(m_nfi, "{0:0.000}", m_dStdDevLon),
                    double.IsNaN(m_dStdDevHeight) ? "" : string.Format(m_nfi, "{0:0.000}", m_dStdDevHeight)
                    );

            // Passed by reference so the checksum suffix can be added onto the same string.
            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
