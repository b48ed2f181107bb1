using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// LLQ: grid position with its 3D coordinate quality.
    /// $--LLQ,hhmmss.ss,mmddyy,eeeeee.eee,M,nnnnnnn.nnn,M,q,nn,c.ccc,h.hhh,M*hh
    /// (time, date, easting, M, northing, M, quality 0..3, used satellites, 3D standard deviation [m], height, M).
    /// </summary>
    class LLQMessage : NMEAMessage, ILLQMessage
    {
        double m_dEasting = double.NaN;
        double m_dNorthing = double.NaN;
        double m_dHeight = double.NaN;
        double m_dStdDev3D = double.NaN;
        int m_nNumUsedSatellites;
        Int64 m_nPositionQuality;
        System.DateTime m_dtPositionTime;

        public LLQMessage(string strMsg)
        {
            Message = strMsg;
        }

        /// <summary>
        /// Takes time, height, satellites and quality of a GGA sentence; the grid
        /// coordinates follow with SetCoordinates.
        /// </summary>
        public LLQMessage(GGAMessage msgGGA)
        {
            m_dHeight = msgGGA.Height;
            m_nNumUsedSatellites = msgGGA.NumUsedSatellites;
            m_dtPositionTime = msgGGA.PositionTime;
            m_nPositionQuality = GGQMessage.SolutionToQuality(msgGGA.PositionSolution);
        }

        public LLQMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get
            {
                return NMEAMessageType.LLQ;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                if (arrSubstr.Length < 13
                    || !CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }

                m_dtPositionTime = NMEAFields.ExtractDateTime(arrSubstr[1], arrSubstr[2]);
                m_dEasting = NMEAFields.ParseDouble(arrSubstr[3]);
                m_dNorthing = NMEAFields.ParseDouble(arrSubstr[5]);
                m_nPositionQuality = arrSubstr[7] == "" ? 0 : Int64.Parse(arrSubstr[7], m_nfi);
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

        /// <summary>
        /// Sets easting, northing and height (in this order, metres).
        /// </summary>
        public void SetCoordinates(ref double[] dCoord)
        {
            m_dEasting = dCoord[0];
            m_dNorthing = dCoord[1];
            m_dHeight = dCoord[2];
            m_strNMEAMessage = null;
        }

        public double Easting
        {
            get { return m_dEasting; }
        }
        public double Northing
        {
            get { return m_dNorthing; }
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
        }
        public int NumUsedSatellites
        {
            get { return m_nNumUsedSatellites; }
            set { m_nNumUsedSatellites = value; m_strNMEAMessage = null; }
        }
        public Int64 PositionQuality
        {
            get { return m_nPositionQuality; }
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
            m_nPositionQuality = 0;
        }

        public static string MessageIdentifier
        {
            get { return "LLQ"; }
        }

        #region Message creation
        string CreateMessage()
        {
            string strMsg = string.Format(m_nfi, "${0}LLQ,{1},{2},{3},M,{4},M,{5},{6:00},{7},{8},M",
                    m_strTalkerID,
                    m_dtPositionTime.ToString("HHmmss.ff", m_nfi),
                    m_dtPositionTime.ToString("MMddyy", m_nfi),
                    NMEAFields.FormatDouble("{0:0.000}", m_dEasting),
                    NMEAFields.FormatDouble("{0:0.000}", m_dNorthing),
                    m_nPositionQuality,
                    m_nNumUsedSatellites,
                    NMEAFields.FormatDouble("{0:0.000}", m_dStdDev3D),
                    NMEAFields.FormatDouble("{0:0.000}", m_dHeight));

            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
