/*
 * Reads and writes GGA sentences. IsValid splits the text at commas and asterisks and checks the
 * field count, identifier and checksum, then stores each field; any parse exception makes it
 * return false. Every property setter clears the cached sentence text, and the Message getter
 * rebuilds it with CreateMessage only when that cache is empty. The string constructor hands its
 * text to the base Message setter.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// GGA: global positioning system fix data.
    /// $--GGA,hhmmss.ss,llll.ll,a,yyyyy.yy,a,q,nn,h.h,a.a,M,g.g,M,d.d,rrrr*hh
    /// (time, latitude, N/S, longitude, E/W, quality, used satellites, HDOP, height above
    /// the geoid, M, geoid undulation, M, age of differential data, reference station ID).
    /// Latitude and longitude are in degrees.
    /// </summary>
    class GGAMessage : NMEAMessage, IGGAMessage
    {
        /// <summary>
        /// NaN is the unset state; for latitude and longitude it also leaves the hemisphere letter
        /// empty in a built sentence.
        /// </summary>
        double m_dLongitude = double.NaN;
        double m_dLatitude = double.NaN;
        double m_dHeight = double.NaN;
        double m_dGeoidUndulation = double.NaN;
        double m_dHDOP = double.NaN;
        double m_dAgeOfDifferentialData = double.NaN;
        int m_nNumUsedSatellites;
        string m_strReferenceStationId = "";
        System.DateTime m_dtPositionTime;
        NMEAPosSolutionType m_ePositionSolution = NMEAPosSolutionType.Invalid;

        public GGAMessage(string strMsg)
        {
            Message = strMsg;
        }

        public GGAMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get
            {
                return NMEAMessageType.GGA;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                // Sixteen pieces are needed: the identifier at 0, fields 1 to 14, and the checksum
                // as the last piece after the asterisk. The unit letters at 10 and 12 are never
                // read.
                if (arrSubstr.Length < 16
                    || !CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }

                m_dtPositionTime = NMEAFields.ExtractTime(arrSubstr[1]);
                m_dLatitude = ExtractGeographicPosition(arrSubstr[2], arrSubstr[3]);
                m_dLongitude = ExtractGeographicPosition(arrSubstr[4], arrSubstr[5]);
                // An empty quality means Invalid; a non-numeric one throws, and the sentence is
                // rejected.
                m_ePositionSolution = arrSubstr[6] == "" ? NMEAPosSolutionType.Invalid : QualityToSolution(int.Parse(arrSubstr[6], m_nfi));
                m_nNumUsedSatellites = arrSubstr[7] == "" ? 0 : int.Parse(arrSubstr[7], m_nfi);
                m_dHDOP = NMEAFields.ParseDouble(arrSubstr[8]);
                m_dHeight = NMEAFields.ParseDouble(arrSubstr[9]);
                m_dGeoidUndulation = NMEAFields.ParseDouble(arrSubstr[11]);
                m_dAgeOfDifferentialData = NMEAFields.ParseDouble(arrSubstr[13]);
                // The station ID is kept as read, so it is empty when the field is empty.
                m_strReferenceStationId = arrSubstr[14];
            }
            catch (Exception)
            {
                bValid = false;
            }

            return bValid;
        }

        public double Longitude
        {
            get { return m_dLongitude; }
            set { m_dLongitude = value; m_strNMEAMessage = null; }
        }
        public double Latitude
        {
            get { return m_dLatitude; }
            set { m_dLatitude = value; m_strNMEAMessage = null; }
        }
        public double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; m_strNMEAMessage = null; }
        }
        public double GeoidUndulation
        {
            get { return m_dGeoidUndulation; }
            set { m_dGeoidUndulation = value; m_strNMEAMessage = null; }
        }
        public double HDOP
        {
            get { return m_dHDOP; }
            set { m_dHDOP = value; m_strNMEAMessage = null; }
        }
        public System.DateTime PositionTime
        {
            get { return m_dtPositionTime; }
            set { m_dtPositionTime = value; m_strNMEAMessage = null; }
        }
        public int NumUsedSatellites
        {
            get { return m_nNumUsedSatellites; }
            set { m_nNumUsedSatellites = value; m_strNMEAMessage = null; }
        }
        public int AgeOfDifferentialData
        {
            // NaN reads as 0 and other values are cut toward zero, so 2.7 s gives 2.
            get { return double.IsNaN(m_dAgeOfDifferentialData) ? 0 : (int)m_dAgeOfDifferentialData; }
            set { m_dAgeOfDifferentialData = value; m_strNMEAMessage = null; }
        }
        public String ReferenceStationId
        {
            get { return m_strReferenceStationId; }
            // Null is stored as an empty string, so CreateMessage writes an empty field.
            set { m_strReferenceStationId = value ?? ""; m_strNMEAMessage = null; }
        }
        public NMEAPosSolutionType PositionSolution
        {
            get { return m_ePositionSolution; }
            set { m_ePositionSolution = value; m_strNMEAMessage = null; }
        }
        public override string Message
        {
            get
            {
                // The cached text is returned until a setter clears it, so repeated reads do not
                // reformat.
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
            // The solution is also set to Invalid, which SolutionToQuality turns into quality 0.
            m_ePositionSolution = NMEAPosSolutionType.Invalid;
        }

        public static string MessageIdentifier
        {
            get { return "GGA"; }
        }

        /// <summary>
        /// GGA quality indicator 0..9 (invalid, GPS, DGPS, PPS, RTK fixed, RTK float,
        /// estimated, manual, simulator, SBAS) to the solution type.
        /// </summary>
        internal static NMEAPosSolutionType QualityToSolution(int nQuality)
        {
            // Quality n maps to enum value n + 1, so quality 4 gives value 5; anything outside
            // 0..9 gives Unknown.
            return nQuality >= 0 && nQuality <= 9 ? (NMEAPosSolutionType)(nQuality + 1) : NMEAPosSolutionType.Unknown;
        }

        /// <summary>
        /// Solution type to the GGA quality indicator (0 for an invalid or unknown solution).
        /// </summary>
        internal static int SolutionToQuality(NMEAPosSolutionType eSolution)
        {
            switch (eSolution)
            {
                // PPP and OmniSTAR solutions are not in the GGA quality list, so they are reported
                // as 4 (RTK fixed) or 5 (RTK float).
                case NMEAPosSolutionType.PPPConverged: return 4;
                case NMEAPosSolutionType.PPPFloat:
                case NMEAPosSolutionType.OmnistarHpXp: return 5;
            }
            int nSolution = (int)eSolution;
            // Otherwise this is the inverse of QualityToSolution: enum value 6 gives 5, and values
            // outside 1..10 give 0.
            return nSolution >= 1 && nSolution <= 10 ? nSolution - 1 : 0;
        }

        #region Message creation
        string CreateMessage()
        {
            // Time is written as HHmmss.ff and the satellite count with at least two digits (7
            // becomes 07). The hemisphere letter comes from the sign of the value and is left
            // empty when the value is NaN; the unit letters M are fixed text.
            string strMsg = string.Format(m_nfi, "${0}GGA,{1},{2},{3},{4},{5},{6},{7:00},{8},{9},M,{10},M,{11},{12}",
                    m_strTalkerID,
                    m_dtPositionTime.ToString("HHmmss.ff", m_nfi),
                    NMEAMessage.CompileGeographicPosition(m_dLatitude, "{0:0000.0000000}"),
                    double.IsNaN(m_dLatitude) ? "" : (m_dLatitude >= 0 ? "N" : "S"),
                    NMEAMessage.CompileGeographicPosition(m_dLongitude, "{0:00000.0000000}"),
                    double.IsNaN(m_dLongitude) ? "" : (m_dLongitude >= 0 ? "E" : "W"),
                    SolutionToQuality(m_ePositionSolution),
                    m_nNumUsedSatellites,
                    NMEAFields.FormatDouble("{0:0.0}", m_dHDOP),
                    NMEAFields.FormatDouble("{0:0.000}", m_dHeight),
                    NMEAFields.FormatDouble("{0:0.000}", m_dGeoidUndulation),
                    NMEAFields.FormatDouble("{0:0.0}", m_dAgeOfDifferentialData),
                    m_strReferenceStationId);

            // The checksum is appended only after all fields are in place, since it covers the
            // finished text.
            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
