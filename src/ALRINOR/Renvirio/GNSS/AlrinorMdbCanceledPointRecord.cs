/*
 * Stores a time stamp and a six-byte interval identifier as one record. Save substitutes the
 * current time when the stored time is not valid, and Load reads the same layout back and checks
 * the checksum.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    //System
    using System;
    using System.IO;
    #endregion

    public class AlrinorMdbCanceledPointRecord : AlrinorMdbRecord
    {
        public GNSSTime m_tm;
        /// <summary>
        /// Save and Load copy exactly bytes 0 to 5, so a replacement array must keep at least six
        /// bytes.
        /// </summary>
        public byte[] byCurrentIntervalID = new byte[6];


        #region Public Properties
        public override MdbRecordType Type
        {
            get { return MdbRecordType.CanceledPoint; }
        }
        #endregion
        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            if (!m_tm.IsValid())
            {
                // This assigns m_tm itself, so after Save the record holds the time that was
                // actually written.
                m_tm = GNSSTime.Now();
            }
            this.Write(m_tm.unGPSweek);
            this.Write(m_tm.ulGPSMilliSeconds);
            this.Write((byte)0); //reserved
            this.Write(byCurrentIntervalID, 0, 6);

            this.FinalizeRecord();
        }


        public override void Load(Stream stm)
        {
            base.Load(stm);

            this.m_tm.unGPSweek = this.ReadUInt16();
            this.m_tm.ulGPSMilliSeconds = this.ReadUInt32();
            /* Dummy read reserved  */ this.ReadByte();
            this.Read(byCurrentIntervalID, 0, 6);

            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
