/*
 * GGA, the position fix: time, latitude, longitude (radians), fix quality, satellites used, HDOP,
 * height above the geoid, geoid undulation, age of the corrections and reference station.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    class GGAMessage : NMEAMessage, IGGAMessage
    {
        double m_dLongitude = double.NaN;
        double m_dLatitude = double.NaN;
        double m_dHeight = double.NaN;
        double m_dGeoidUndulation = double.NaN;
        double m_dHDOP = double.NaN;
        System.DateTime m_dtPositionTime;
        int m_nNumUsedSatellites;
        int m_nAgeOfDifferentialData = -1;
        string m_strReferenceStationId = "";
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
            get { return NMEAMessageType.GGA; }
        }

        public static string MessageIdentifier
        {
            get { return "GGA"; }
        }

        public override bool IsValid(string strMsg)
        {
            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                if (!CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }

                string strTime = arrSubstr[1].Length > 9 ? arrSubstr[1].Substring(0, 9) : arrSubstr[1];
                m_dtPositionTime = strTime == "" ? System.DateTime.UtcNow : System.DateTime.ParseExact(strTime.Contains(".") ? strTime : strTime + ".00", "HHmmss.FF", null);
                m_dLatitude = ExtractGeographicPosition(arrSubstr[2], arrSubstr[3]);
                m_dLongitude = ExtractGeographicPosition(arrSubstr[4], arrSubstr[5]);
                int nQuality = arrSubstr[6] == "" ? 0 : int.Parse(arrSubstr[6], m_nfi);
                // the members of NMEAPosSolutionType follow the GGA quality codes 0..9, shifted by one
                m_ePositionSolution = (nQuality >= 0 && nQuality <= 9) ? (NMEAPosSolutionType)(nQuality + 1) : NMEAPosSolutionType.Unknown;
                m_nNumUsedSatellites = arrSubstr[7] == "" ? 0 : int.Parse(arrSubstr[7], m_nfi);
                m_dHDOP = arrSubstr[8] == "" ? double.NaN : double.Parse(arrSubstr[8], m_nfi);
                m_dHeight = arrSubstr[9] == "" ? double.NaN : double.Parse(arrSubstr[9], m_nfi);
                m_dGeoidUndulation = arrSubstr[11] == "" ? double.NaN : double.Parse(arrSubstr[11], m_nfi);
                m_nAgeOfDifferentialData = arrSubstr.Length > 13 && arrSubstr[13] != "" ? (int)double.Parse(arrSubstr[13], m_nfi) : -1;
                m_strReferenceStationId = arrSubstr.Length > 15 ? arrSubstr[14] : "";
            }
            catch (Exception)
            {
                return false;
            }
            return true;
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
        /// <summary>Height above the geoid (metres).</summary>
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
        /// <summary>Seconds; -1 when the sentence has none.</summary>
        public int AgeOfDifferentialData
        {
            get { return m_nAgeOfDifferentialData; }
            set { m_nAgeOfDifferentialData = value; m_strNMEAMessage = null; }
        }
        public string ReferenceStationId
        {
            get { return m_strReferenceStationId; }
            set { m_strReferenceStationId = value; m_strNMEAMessage = null; }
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
                if (m_strNMEAMessage == null)
                    m_strNMEAMessage = CreateMessage();
                return m_strNMEAMessage;
            }
            set { base.Message = value; }
        }

        /// <summary>No fix: quality 0, the coordinates are left out of the sentence.</summary>
        public override void InvalidatePosition()
        {
            m_ePositionSolution = NMEAPosSolutionType.Invalid;
            m_dLatitude = m_dLongitude = m_dHeight = double.NaN;
            base.InvalidatePosition();
        }

        string CreateMessage()
        {
            int nQuality = m_ePositionSolution >= NMEAPosSolutionType.NoFix && m_ePositionSolution <= NMEAPosSolutionType.WAASSolution
                ? (int)m_ePositionSolution - 1 : (m_ePositionSolution == NMEAPosSolutionType.Unknown ? 0 : 2);
            string strMsg = string.Format(m_nfi, "${0}GGA,{1},{2},{3},{4},{5},{6},{7:00},{8},{9},M,{10},M,{11},{12}",
                    m_strTalkerID,
                    m_dtPositionTime.ToString("HHmmss.ff"),
                    CompileGeographicPosition(m_dLatitude, "{0:0000.0000000}"),
                    double.IsNaN(m_dLatitude) ? "" : (m_dLatitude >= 0 ? "N" : "S"),
                    CompileGeographicPosition(m_dLongitude, "{0:00000.0000000}"),
                    double.IsNaN(m_dLongitude) ? "" : (m_dLongitude >= 0 ? "E" : "W"),
                    nQuality,
                    m_nNumUsedSatellites,
                    double.IsNaN(m_dHDOP) ? "" : string.Format(m_nfi, "{0:0.0}", m_dHDOP),
                    double.IsNaN(m_dHeight) ? "" : string.Format(m_nfi, "{0:0.000}", m_dHeight),
                    double.IsNaN(m_dGeoidUndulation) ? "" : string.Format(m_nfi, "{0:0.000}", m_dGeoidUndulation),
                    m_nAgeOfDifferentialData < 0 ? "" : m_nAgeOfDifferentialData.ToString(m_nfi),
                    m_strReferenceStationId);
            AddChecksum(ref strMsg);
            return strMsg;
        }
    }
}
