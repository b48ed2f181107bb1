/*
 * Supplies the framing shared by every storage record: two sync bytes, a 16-bit length, a type
 * byte, the subclass fields, then a 16-bit checksum. Subclasses call base.Save, write their
 * fields, then call FinalizeRecord, which patches the length and appends the checksum. On reading,
 * they call base.Load, read their fields, then call VerifyChecksum. Type must be overridden
 * because both framing methods use it.
 */
using System;
using System.IO;
using ALRINOR.Renvirio.Data;

namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbRecord : DataStorageRecord<MdbRecordType>
    {
        /// <summary>
        /// Offset of the length field; subclass data starts after the 5 framing bytes.
        /// </summary>
        protected const int REC_LEN_INDEX = 2;
        protected const int REC_DATA_INDEX = 5;

        protected const byte REC_SYNC_BYTE1 = 0x9C;
        protected const byte REC_SYNC_BYTE2 = 0xAE;

        protected byte m_byRecType;
        protected ushort m_nRecLength;

        public override MdbRecordType Type
        {
            get
            {
                throw new Exception("Override this property!");
            }
        }

        public override void Save(Stream stm)
        {
            m_stm = stm;
            // The record start is remembered so that the length and checksum are measured from it.
            m_lOfs = m_stm == null ? 0 : m_stm.Position;

            Write(REC_SYNC_BYTE1);
            Write(REC_SYNC_BYTE2);
            // Placeholder; FinalizeRecord overwrites it with the real length.
            Write((ushort)0);
            Write((byte)Type);
        }

        public override void Load(Stream stm)
        {
            m_stm = stm;

            byte[] sync = new byte[8];

            Read(sync, 0, 2);

            if (sync[0] != REC_SYNC_BYTE1 || sync[1] != REC_SYNC_BYTE2)
                throw new Exception("Synchronization bytes not read");

            // Reset just before the length field, which is the first byte the checksum covers.
            m_unChecksum = 0;
            m_nRecLength = ReadUInt16();
            m_byRecType = ReadByte();

            if (m_byRecType != (byte)Type)
                throw new Exception("Record type mismatch");
        }

        protected void FinalizeRecord()
        {
            // The length counts bytes from the sync bytes to the end of the data, not the
            // checksum.
            long lPos = (m_stm.Position-m_lOfs);
            if (lPos < 0 || lPos > ushort.MaxValue)
                throw new OverflowException();
            Seek(REC_LEN_INDEX, SeekOrigin.Begin);
            m_nRecLength = (ushort)lPos;
            Write(m_nRecLength);
            // ComputeChecksum re-reads from the length field to the end of the data, leaving the
            // position there, so the checksum lands right after the data. For example, bytes
            // summing to 0x0123 give 0xFEDD, and the two add to zero modulo 65536.
            Write(ComputeChecksum((ushort)(lPos-2)));
        }

        protected bool VerifyChecksum()
        {            
            // Compares the negated running sum with the stored checksum that follows the data.
            return (ushort)(0 - m_unChecksum) == ReadUInt16();
        }

        private ushort ComputeChecksum(ushort unRecLen)
        {
            ushort unChk = 0;
            Seek(REC_LEN_INDEX, SeekOrigin.Begin);
            for (ushort i = 0; i < unRecLen; i++)
                unChk += (ushort)m_stm.ReadByte();

            unChk = (ushort)(0 - unChk);
            return unChk;
        }
    }
}
