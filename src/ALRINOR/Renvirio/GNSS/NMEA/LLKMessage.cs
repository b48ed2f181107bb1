namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// LLK: grid position with GDOP.
    /// $--LLK,hhmmss.ss,mmddyy,eeeeee.eee,M,nnnnnnn.nnn,M,q,nn,g.g,h.hhh,M*hh
    /// (time, date, easting, M, northing, M, quality 0..3, used satellites, GDOP, height, M).
    /// </summary>
    class LLKMessage : LocalGridMessage, ILLKMessage
    {
        public LLKMessage(string strMsg)
            : base(strMsg)
        {
        }

        /// <summary>
        /// Takes time, height, satellites and quality of a GGA sentence; the grid
        /// coordinates follow with SetCoordinates.
        /// </summary>
        public LLKMessage(GGAMessage msgGGA)
            : base(msgGGA)
        {
        }

        public LLKMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get { return NMEAMessageType.LLK; }
        }

        public double GDOP
        {
            get { return NinthField; }
            set { NinthField = value; }
        }

        public static string MessageIdentifier
        {
            get { return "LLK"; }
        }

        protected override string SentenceIdentifier
        {
            get { return MessageIdentifier; }
        }

        protected override string NinthFieldFormat
        {
            get { return "{0:0.0}"; }
        }
    }
}
