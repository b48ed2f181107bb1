namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// LLQ: grid position with its 3D coordinate quality.
    /// $--LLQ,hhmmss.ss,mmddyy,eeeeee.eee,M,nnnnnnn.nnn,M,q,nn,c.ccc,h.hhh,M*hh
    /// (time, date, easting, M, northing, M, quality 0..3, used satellites, 3D standard deviation [m], height, M).
    /// </summary>
    class LLQMessage : LocalGridMessage, ILLQMessage
    {
        public LLQMessage(string strMsg)
            : base(strMsg)
        {
        }

        /// <summary>
        /// Takes time, height, satellites and quality of a GGA sentence; the grid
        /// coordinates follow with SetCoordinates.
        /// </summary>
        public LLQMessage(GGAMessage msgGGA)
            : base(msgGGA)
        {
        }

        public LLQMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get { return NMEAMessageType.LLQ; }
        }

        public double StdDev3D
        {
            get { return NinthField; }
            set { NinthField = value; }
        }

        public static string MessageIdentifier
        {
            get { return "LLQ"; }
        }

        protected override string SentenceIdentifier
        {
            get { return MessageIdentifier; }
        }

        protected override string NinthFieldFormat
        {
            get { return "{0:0.000}"; }
        }
    }
}
