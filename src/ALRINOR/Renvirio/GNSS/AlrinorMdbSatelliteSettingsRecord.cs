/*
 * Records the satellite cut-off angle as a zero byte followed by one signed byte, so angles from
 * -128 to 127 fit.
 */
using System;
namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbSatelliteSettingsRecord : AlrinorMdbRecord
    {
        public sbyte sbyCutOffAngle;
        public AlrinorMdbSatelliteSettingsRecord() { }
        public AlrinorMdbSatelliteSettingsRecord(sbyte sbyCOA)
        {
            sbyCutOffAngle = sbyCOA;
        }

        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.SatelliteSettings;
            }
        }

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);
            // Reserved byte; Load reads and skips it.
            Write((byte)0x00);
            Write(sbyCutOffAngle);
            FinalizeRecord();
        }

        public override void Load(System.IO.Stream stm)
        {
            base.Load(stm);
            ReadByte();
            sbyCutOffAngle = ReadSByte();
            // Verified after the angle is assigned, so a failed Load still changes it.
            if (!VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
