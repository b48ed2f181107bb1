/*
 * Stores time-zone settings as a zero byte, a flag byte, a signed 16-bit time zone and a signed
 * leap-second count. Load reads them back in the same order.
 */
using System;
namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbTimeZoneRecord : AlrinorMdbRecord
    {
        public short        m_nTimeZone;
        public byte         m_byTimeZoneFlg;
        public sbyte        m_byLeapSeconds;
        public GNSSTime     ObsTime;

        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.TimeZone;
            }
        }

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);
            // Reserved byte; Load reads and discards it.
            Write((byte)0);
            Write(m_byTimeZoneFlg);
            Write(m_nTimeZone);
            Write(m_byLeapSeconds);
            FinalizeRecord();
        }

        public override void Load(System.IO.Stream stm)
        {
            base.Load(stm);
            ReadByte();
            m_byTimeZoneFlg = ReadByte();
            m_nTimeZone = ReadInt16();
            m_byLeapSeconds = ReadSByte();

            if (!VerifyChecksum())
                throw new Exception("checksum mismatch");
        }

        /// <summary>
        /// A new record starts with flag 1 and the current leap-second count, ready for Save.
        /// </summary>
        public AlrinorMdbTimeZoneRecord()
        {
            m_byTimeZoneFlg = 1;
            // The cast keeps the whole-second count in a signed byte, the width Save writes.
            m_byLeapSeconds = (sbyte)GNSSTime.LEAP_SECONDS.TotalSeconds;
        }
    }
}
