/*
 * Decodes a range-observation message into a list of per-satellite records. After base.Read(),
 * Read takes a 32-bit count and then reads that many fixed-size entries in sequence.
 * Single-precision fields are decoded by copying four bytes into the pinned m_byBuffer and
 * reinterpreting them through a float pointer. The CRC word after the last entry is checked only
 * once the whole list is built, and a mismatch throws.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS
{
    internal class NovatelObservationMessage : NovatelMessage
    {
        public List<SatelliteRangeInfo> m_lstSatInfo;

        public NovatelObservationMessage() :base() { }

        public NovatelObservationMessage(byte[] Msg) : base(Msg) { }

        public override NovatelMessageType Type
        {
            get { return NovatelMessageType.Observation; }
        }

        public unsafe override void Read()
        {
            base.Read();

            // m_byBuffer is pinned for the whole loop so that p stays valid. It must hold at least
            // four bytes, and each float read overwrites its first four bytes as scratch.
            fixed (byte* p = &m_byBuffer[0])
            {
                // The count comes from the message itself. A zero or negative value skips the loop
                // and leaves an empty list. Each call to Read replaces any list built by an
                // earlier call.
                Int64 lObservations = m_BinaryReader.ReadInt32();
                m_lstSatInfo = new List<SatelliteRangeInfo>();
                for (Int64 i = 0; i < lObservations; i++)
                {
                    SatelliteRangeInfo SatInfo = new SatelliteRangeInfo();

                    SatInfo.unPRN = m_BinaryReader.ReadUInt16();
                    SatInfo.nGlonassFreqChannelNo = m_BinaryReader.ReadInt16();
                    SatInfo.dPseudorange = m_BinaryReader.ReadDouble();

                    // A short read throws here instead of decoding bytes left in the buffer by the
                    // previous float.
                    if (4 != m_BinaryReader.Read(m_byBuffer, 0, 4))
                        throw new EndOfStreamException();
                    SatInfo.fStdDevPseudorange = *((float*)p);

                    SatInfo.dCycles = m_BinaryReader.ReadDouble();

                    if (4 != m_BinaryReader.Read(m_byBuffer, 0, 4))
                        throw new EndOfStreamException();
                    SatInfo.fStdDevCycles = *((float*)p);

                    if (4 != m_BinaryReader.Read(m_byBuffer, 0, 4))
                        throw new EndOfStreamException();
                    SatInfo.fDopplerFrequency = *((float*)p);

                    if (4 != m_BinaryReader.Read(m_byBuffer, 0, 4))
                        throw new EndOfStreamException();
                    SatInfo.fCarrierToNoiseRatio = *((float*)p);

                    if (4 != m_BinaryReader.Read(m_byBuffer, 0, 4))
                        throw new EndOfStreamException();
                    SatInfo.fLocktime = *((float*)p);

                    SatInfo.ulChannelTrackingStatus = m_BinaryReader.ReadUInt32();

                    m_lstSatInfo.Add(SatInfo);
                }
            }
            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new Exception("Corrupt data! CRC check failed");
            }
        }

        /// <summary>
        /// Each entry is 44 bytes on the wire: 2 + 2 + 8 + 4 + 8 + 4 + 4 + 4 + 4 + 4. Because this
        /// is a struct, the list holds copies, and changing an item taken from the list does not
        /// change the stored entry.
        /// </summary>
        public struct SatelliteRangeInfo
        {
            public UInt16 unPRN;
            public Int16 nGlonassFreqChannelNo;
            public Double dPseudorange;
            public float fStdDevPseudorange;
            public Double dCycles;
            public float fStdDevCycles;
            public float fDopplerFrequency;
            public float fCarrierToNoiseRatio;
            public float fLocktime;
            public UInt32 ulChannelTrackingStatus;
        };
    }
}
