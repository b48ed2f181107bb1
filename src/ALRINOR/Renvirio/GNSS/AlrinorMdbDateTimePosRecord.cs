/*
 * Writes an observation time, a zero reserved byte, and then latitude, longitude and height as
 * doubles, between the base header and FinalizeRecord. Load reads the fields back in the same
 * order and throws on checksum mismatch.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using Directives
    //System
    using System;
    using System.IO;
    #endregion

    public class AlrinorMdbDateTimePosRecord : AlrinorMdbRecord
    {
        public double m_dLat;
        public double m_dLon;
        public double m_dHgt;
        public GNSSTime ObsTime;

        #region Public Properties
        public override MdbRecordType Type
        {
            get { return MdbRecordType.DateTimePos; }
        }
        #endregion
        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            // ObsTime is written as it stands, with no validity check and no substitution of the
            // current time, unlike the canceled-point record.
            this.Write(ObsTime.unGPSweek);
            this.Write(ObsTime.ulGPSMilliSeconds);
            this.Write((byte)0); //reserved
            this.Write(m_dLat);
            this.Write(m_dLon);
            this.Write(m_dHgt);

            this.FinalizeRecord();
        }


        public override void Load(Stream stm)
        {
            // Field reads must stay in the order of Save; the reserved byte is skipped, not
            // checked.
            base.Load(stm);

            ObsTime.unGPSweek = this.ReadUInt16();
            ObsTime.ulGPSMilliSeconds = this.ReadUInt32();
            /* Dummy read reserved  */ this.ReadByte();
            m_dLat = this.ReadDouble();
            m_dLon = this.ReadDouble();
            m_dHgt = this.ReadDouble();

            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
