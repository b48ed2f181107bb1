/*
 * Stores two 32-bit observation logging rates, one static and one moving, after a zero byte. Load
 * reads them back in the same order.
 */
using System;
namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbObsLogRateRecord : AlrinorMdbRecord
    {
        public uint unObsLoggingRateStatic;
        public uint unObsLoggingRateMoving;
        public AlrinorMdbObsLogRateRecord() { }
        public AlrinorMdbObsLogRateRecord(uint unObsRateStatic, uint unObsRateMoving)
        {
            unObsLoggingRateStatic = unObsRateStatic;
            unObsLoggingRateMoving = unObsRateMoving;
        }

        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.ObsLogRate;
            }
        }

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);
            // Reserved zero byte; Load reads and ignores it so the two rates stay aligned.
            this.Write((byte)0x00);
            Write(unObsLoggingRateStatic);
            Write(unObsLoggingRateMoving);
            this.FinalizeRecord();
        }

        public override void Load(System.IO.Stream stm)
        {
            base.Load(stm);

            ReadByte();
            unObsLoggingRateStatic = ReadUInt32();
            unObsLoggingRateMoving = ReadUInt32();
            // Verified after both rates are assigned, so a failed Load still leaves them changed.
            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
