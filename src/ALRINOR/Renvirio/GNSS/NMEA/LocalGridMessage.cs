using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Base of the local grid sentences LLK and LLQ, which differ only in the identifier and
    /// in the ninth field (GDOP in LLK, 3D standard deviation in LLQ):
    /// $--LLx,hhmmss.ss,mmddyy,eeeeee.eee,M,nnnnnnn.nnn,M,q,nn,v.vvv,h.hhh,M*hh
    /// (time, date, easting, M, northing, M, quality 0..3, used satellites, ninth field, height, M).
    /// </summary>
    abstract class LocalGridMessage : NMEAMessage
    {
        double m_dEasting = double.NaN;
        double m_dNorthing = double.NaN;
        double m_dHeight = double.NaN;
        double m_dNinthField = double.NaN;
        int m_nNumUsedSatellites;
        Int64 m_nPositionQuality;
        System.DateTime m_dtPositionTime;

        protected LocalGridMessage(string strMsg)
        {
            Message = strMsg;
        }

        /// <summary>
        /// Takes time, height, satellites and quality of a GGA sentence; the grid
        /// coordinates follow with SetCoordinates.
        /// </summary>
        protected LocalGridMessage(GGAMessage msgGGA)
        {
            m_dHeight = msgGGA.Height;
            m_nNumUsedSatellites = msgGGA.NumUsedSatellites;
            m_dtPositionTime = msgGGA.PositionTime;
            m_nPositionQuality = GGQMessage.SolutionToQuality(msgGGA.PositionSolution);
        }

        protected LocalGridMessage()
        {
        }

        /// <summary>The three letters after the talker ID ("LLK", "LLQ").</summary>
        protected abstract string SentenceIdentifier { get; }

        /// <summary>Format of the ninth field in a built sentence ("{0:0.0}", "{0:0.000}").</summary>
        protected abstract string NinthFieldFormat { get; }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                if (arrSubstr.Length < 13
                    || !CheckMessageIdentifier(arrSubstr[0], SentenceIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }

                m_dtPositionTime = NMEAFields.ExtractDateTime(arrSubstr[1], arrSubstr[2]);
                m_dEasting = NMEAFields.ParseDouble(arrSubstr[3]);
                m_dNorthing = NMEAFields.ParseDouble(arrSubstr[5]);
                m_nPositionQuality = arrSubstr[7] == "" ? 0 : Int64.Parse(arrSubstr[7], m_nfi);
                m_nNumUsedSatellites = arrSubstr[8] == "" ? 0 : int.Parse(arrSubstr[8], m_nfi);
                m_dNinthField = NMEAFields.ParseDouble(arrSubstr[9]);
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
        /// <summary>The ninth field: GDOP (LLK) or 3D standard deviation (LLQ).</summary>
        protected double NinthField
        {
            get { return m_dNinthField; }
            set { m_dNinthField = value; m_strNMEAMessage = null; }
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

        #region Message creation
        string CreateMessage()
        {
            string strMsg = string.Format(m_nfi, "${0}{9},{1},{2},{3},M,{4},M,{5},{6:00},{7},{8},M",
                    m_strTalkerID,
                    m_dtPositionTime.ToString("HHmmss.ff", m_nfi),
                    m_dtPositionTime.ToString("MMddyy", m_nfi),
                    NMEAFields.FormatDouble("{0:0.000}", m_dEasting),
                    NMEAFields.FormatDouble("{0:0.000}", m_dNorthing),
                    m_nPositionQuality,
                    m_nNumUsedSatellites,
                    NMEAFields.FormatDouble(NinthFieldFormat, m_dNinthField),
                    NMEAFields.FormatDouble("{0:0.000}", m_dHeight),
                    SentenceIdentifier);

            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
