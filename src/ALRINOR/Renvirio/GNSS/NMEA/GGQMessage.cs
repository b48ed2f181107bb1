/*
 * Reads and writes GGQ sentences the way GGAMessage does: IsValid checks the count, identifier and
 * checksum, then stores the fields, returning false on any parse exception. Setters clear the
 * cached text, and the Message getter rebuilds it on demand. A GGQ can also be built from a parsed
 * GGA, taking over the values both sentences share. Its quality field uses only 0..3, so solution
 * types are folded into four levels when written and come back as Autonomous, RTKFloat or RTKFixed
 * when read.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// GGQ: position with its 3D coordinate quality.
    /// $--GGQ,hhmmss.ss,mmddyy,llll.ll,a,yyyyy.yy,a,q,nn,c.ccc,h.hhh,M*hh
    /// (time, date, latitude, N/S, longitude, E/W, quality 0..3, used satellites, 3D standard
    /// deviation [m], height, M). Quality: 0 no position, 1 navigated/code, 2 phase float,
    /// 3 phase fixed. Latitude and longitude are in degrees.
    /// </summary>
    class GGQMessage : NMEAMessage, IGGQMessage
    {
        /// <summary>
        /// NaN means unset; for latitude and longitude it also leaves the hemisphere letter empty
        /// in a built sentence.
        /// </summary>
        double m_dLongitude = double.NaN;
        double m_dLatitude = double.NaN;
        double m_dHeight = double.NaN;
        double m_dStdDev3D = double.NaN;
        int m_nNumUsedSatellites;
        System.DateTime m_dtPositionTime;
        NMEAPosSolutionType m_ePositionSolution = NMEAPosSolutionType.Invalid;

        public GGQMessage(string strMsg)
        {
            Message = strMsg;
        }

        /// <summary>
        /// Takes position, time, satellites and solution of a GGA sentence.
        /// </summary>
        public GGQMessage(GGAMessage msgGGA)
        {
            // StdDev3D stays NaN here, since a GGA carries no 3D deviation.
            m_dLongitude = msgGGA.Longitude;
            m_dLatitude = msgGGA.Latitude;
            m_dHeight = msgGGA.Height;
            m_nNumUsedSatellites = msgGGA.NumUsedSatellites;
            m_dtPositionTime = msgGGA.PositionTime;
            m_ePositionSolution = msgGGA.PositionSolution;
        }

        public GGQMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get
            {
                return NMEAMessageType.GGQ;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                // Thirteen pieces: identifier, time, date, latitude and N/S, longitude and E/W,
                // quality, satellites, deviation, height, the unit letter at 11, and the checksum
                // last.
                if (arrSubstr.Length < 13
                    || !CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }

                // Time and date are combined into one DateTime, unlike GGA, which carries only a
                // time.
                m_dtPositionTime = NMEAFields.ExtractDateTime(arrSubstr[1], arrSubstr[2]);
                m_dLatitude = ExtractGeographicPosition(arrSubstr[3], arrSubstr[4]);
                m_dLongitude = ExtractGeographicPosition(arrSubstr[5], arrSubstr[6]);
                // Only "1", "2" and "3" are recognised; "0", an empty field and any other text
                // give Invalid without an exception.
                m_ePositionSolution = QualityToSolution(arrSubstr[7]);
                // An empty count reads as 0; a non-numeric one throws and rejects the sentence.
                m_nNumUsedSatellites = arrSubstr[8] == "" ? 0 : int.Parse(arrSubstr[8], m_nfi);
                m_dStdDev3D = NMEAFields.ParseDouble(arrSubstr[9]);
                m_dHeight = NMEAFields.ParseDouble(arrSubstr[10]);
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
        public double StdDev3D
        {
            get { return m_dStdDev3D; }
            set { m_dStdDev3D = value; m_strNMEAMessage = null; }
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
        public NMEAPosSolutionType PositionSolution
        {
            get { return m_ePositionSolution; }
            set { m_ePositionSolution = value; m_strNMEAMessage = null; }
        }
        public override string Message
        {
            get
            {
                // The cached text is returned until a setter clears it.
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
            // The solution is set to Invalid, which SolutionToQuality writes as quality 0.
            m_ePositionSolution = NMEAPosSolutionType.Invalid;
        }

        public static string MessageIdentifier
        {
            get { return "GGQ"; }
        }

        /// <summary>
        /// Solution type to the quality 0..3 of the GGQ, LLK and LLQ sentences.
        /// </summary>
        internal static int SolutionToQuality(NMEAPosSolutionType eSolution)
        {
            // Fixed solutions give 3, float solutions give 2, and Unknown and Invalid give 0;
            // every other type, for example Autonomous, gives 1. Reading back loses detail:
            // PPPConverged is written as 3 and read as RTKFixed.
            switch (eSolution)
            {
                case NMEAPosSolutionType.RTKFixed:
                case NMEAPosSolutionType.PPPConverged:
                    return 3;
                case NMEAPosSolutionType.RTKFloat:
                case NMEAPosSolutionType.PPPFloat:
                case NMEAPosSolutionType.OmnistarHpXp:
                    return 2;
                case NMEAPosSolutionType.Unknown:
                case NMEAPosSolutionType.Invalid:
                    return 0;
                default:
                    return 1;
            }
        }

        internal static NMEAPosSolutionType QualityToSolution(string strQuality)
        {
            switch (strQuality)
            {
                case "1": return NMEAPosSolutionType.Autonomous;
                case "2": return NMEAPosSolutionType.RTKFloat;
                case "3": return NMEAPosSolutionType.RTKFixed;
                default: return NMEAPosSolutionType.Invalid;
            }
        }

        #region Message creation
        string CreateMessage()
        {
            // The date is written as MMddyy from the same DateTime as the time, and the satellite
            // count with at least two digits. Deviation and height get three decimals, and NaN
            // hemispheres are left empty.
            string strMsg = string.Format(m_nfi, "${0}GGQ,{1},{2},{3},{4},{5},{6},{7},{8:00},{9},{10},M",
                    m_strTalkerID,
                    m_dtPositionTime.ToString("HHmmss.ff", m_nfi),
                    m_dtPositionTime.ToString("MMddyy", m_nfi),
                    NMEAMessage.CompileGeographicPosition(m_dLatitude, "{0:0000.0000000}"),
                    double.IsNaN(m_dLatitude) ? "" : (m_dLatitude >= 0 ? "N" : "S"),
                    NMEAMessage.CompileGeographicPosition(m_dLongitude, "{0:00000.0000000}"),
                    double.IsNaN(m_dLongitude) ? "" : (m_dLongitude >= 0 ? "E" : "W"),
                    SolutionToQuality(m_ePositionSolution),
                    m_nNumUsedSatellites,
                    NMEAFields.FormatDouble("{0:0.000}", m_dStdDev3D),
                    NMEAFields.FormatDouble("{0:0.000}", m_dHeight));

            // The checksum is added last, over the finished text.
            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
