using System;
using System.Collections.Generic;

using ALRINOR.Renvirio.GNSS.Utilities;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// RANGECMP4 log - used to test message decompression.
    /// See OEM615 manual - Chapter 3: Standard Abbreviated ASCII ans Binary Data Logs - RANGE messasge.
    /// This message has data structure that cannot be represented using .Net structures.
    /// </summary>
    class NovatelRangeCompact4Message : NovatelObservationMessage
    {
        /// <summary>
        /// Reads bit fields of arbitrary length from a byte buffer - used for decompression.
        /// </summary>
        public class BitReader
        {
            // number of bits in the Data array.
            private int m_nNumBits;

            // data buffer to read from.
            private Byte[] m_arrData;

            private bool m_bLittleEndian;

            public BitReader()
            {

            }

            /// <summary>
            /// Sets the Data array.
            /// </summary>
            public Byte[] Data
            {
                set
                {
                    m_arrData = value;
                    m_nNumBits = m_arrData.Length * 8;
                }
                get { return m_arrData; }
            }

            /// <summary>
            /// Current bit index that determines where the next copy operation is going to take place.
            /// </summary>
            public int Index { get; set; }

            public bool LittleEndian { set { m_bLittleEndian = value; } }

            /// <summary>
            /// Determine if endianess is little.
            /// </summary>
            public bool IsLittleEndian()
            {
                return m_bLittleEndian;
            }

            /// <summary>
            /// Reads bits from the next free position to fill the array.
            /// It is assumed that little endian ordering is required on the data. 
            /// </summary>
            public Byte[] Read(int nNumBits, bool bSigned)
            {
                int nAbsoluteStartIndex = this.Index;
                int nAbsoluteEndIndex = this.Index + nNumBits - 1;

                // validate the start index and end index
                // examples - buffer 2 bytes long, index 9, num bits 8
                //   from 9 to 16 is not valid as the data will be emtpy
                //   should be checked in the high level class.
                if (nAbsoluteEndIndex < nAbsoluteStartIndex || nAbsoluteEndIndex >= m_nNumBits )
                    throw new Exception("InvalidDataException");

                int nByteStartIndex = nAbsoluteStartIndex / 8;
                int nByteEndIndex = nAbsoluteEndIndex / 8;

                int nBitStartIndex = nAbsoluteStartIndex % 8;
                int nBitEndIndex = 8 - nBitStartIndex;

                // calculate the number of target buffer (return value buffer) bytes required. 
                // if the specified bits do not fit into the calculated number of bytes, the return array will be
                // padded with zeros to match this number of bytes. 
                int nBytesCountReturn = (int)(Math.Ceiling(nNumBits / (double)8.0));
                Byte[] data = new Byte[nBytesCountReturn];

                // copy the desired bits from the source buffer into the destination
                for (int nTargetByteIndex = 0, nSourceByteIndex = nByteStartIndex;
                    nTargetByteIndex < nBytesCountReturn;
                    nTargetByteIndex++, nSourceByteIndex++)
                {
                    data[IsLittleEndian() ? nTargetByteIndex : nBytesCountReturn - 1 - nTargetByteIndex] = (Byte)(
                        (int)(m_arrData[nSourceByteIndex] >> nBitStartIndex) |
                        (Byte)(((nBitStartIndex != 0 && nSourceByteIndex != nByteEndIndex) ? m_arrData[nSourceByteIndex + 1] : 0) << nBitEndIndex));
                }

                // padding to match the outgoing buffer size
                int nRawBitsCount = nNumBits % 8;
                if (nRawBitsCount != 0)
                {
                    // bits count
                    int nBitsCount = nRawBitsCount;

                    // the byte in the result buffer to apply masking
                    int nLastByteIndex = BitConverter.IsLittleEndian ? nBytesCountReturn - 1 : 0;

                    // mask to use for left side of the buffer be it 0 or 1 depending on signed flag
                    Byte byMask = 0;

                    // check if any masking is required - 1 vs 0 padding to 8 bits
                    // if bytes read is more than return buffer - more masking required.
                    if (bSigned && ((data[nLastByteIndex] & ((Byte)(1 << (nBitsCount - 1)))) != 0))
                    {
                        // building mask of all 1's first
                        for (int nBitIndex = 0; nBitIndex < (8 - nBitsCount); nBitIndex++)
                        {
                            byMask = (Byte)((byMask >> 1) | 0x80);
                        }
                        data[nLastByteIndex] |= byMask;
                    }
                    else
                    {
                        // padd all 0's first
                        for (int nBitIndex = 0; nBitIndex < nBitsCount; nBitIndex++)
                        {
                            byMask = (Byte)((byMask << 1) | 1);
                        }
                        data[nLastByteIndex] &= byMask;
                    }
                }

                // move index to increment for the number of bits read
                this.Index += nNumBits;

                // return the data
                return data;
            }

            public unsafe Byte ReadByte(int nNumBits)
            {
                fixed (Byte* pb = &Read(1, nNumBits, false)[0])
                {
                    return *pb;
                }
            }

            public unsafe sbyte ReadSByte(int nNumBits)
            {
                fixed (Byte* pb = &Read(1, nNumBits, true)[0])
                {
                    return *((sbyte*)pb);
                }
            }

            public unsafe Int16 ReadInt16(int nNumBits)
            {
                fixed (Byte* pb = &Read(2, nNumBits, true)[0])
                {
                    return *((Int16*)pb);
                }
            }

            public unsafe UInt16 ReadUInt16(int nNumBits)
            {
                fixed (Byte* pb = &Read(2, nNumBits, false)[0])
                {
                    return *((UInt16*)pb);
                }
            }

            public unsafe Int32 ReadInt32(int nNumBits)
            {
                fixed (Byte* pb = &Read(4, nNumBits, true)[0])
                {
                    return *((Int32*)pb);
                }
            }

            public unsafe UInt32 ReadUInt32(int nNumBits)
            {
                fixed (Byte* pb = &Read(4, nNumBits, false)[0])
                {
                    return *((UInt32*)pb);
                }
            }

            public unsafe Int64 ReadInt64(int nNumBits)
            {
                fixed (Byte* pb = &Read(8, nNumBits, true)[0])
                {
                    return *((Int64*)pb);
                }
            }

            public unsafe UInt64 ReadUInt64(int nNumBits)
            {
                fixed (Byte* pb = &Read(8, nNumBits, false)[0])
                {
                    return *((UInt64*)pb);
                }
            }

            private Byte[] Read(int nSizeOfType, int nNumBits, bool bSigned)
            {
                if (nNumBits > 8 * nSizeOfType)
                    throw new Exception("InvalidDataException");

                // read the actual number of bytes
                Byte[] data = Read(nNumBits, bSigned);

                // pad the bytes read to the size of expected type
                if (nSizeOfType <= data.Length)
                    return data;

                // create the array of the required size
                Byte[] dataPadded = new Byte[nSizeOfType];

                // copy all the bytes read
                for (int nByteIndex = 0; nByteIndex < data.Length; nByteIndex++)
                {
                    dataPadded[nByteIndex] = data[nByteIndex];
                }

                // pad for signed (only last byte)
                if (bSigned)
                {
                    int nLastByteIndex = BitConverter.IsLittleEndian ? data.Length - 1 : 0;

                    if ((dataPadded[nLastByteIndex] & 0x80) != 0)
                    {
                        for (int nByteIndex = data.Length; nByteIndex < dataPadded.Length; nByteIndex++)
                        {
                            dataPadded[nByteIndex] = 0xff;
                        }
                    }
                }

                return dataPadded;
            }
        };

        struct SatSignalInfo
        {
            /// <summary>
            /// PRN of the satellite.
            /// </summary>
            public ushort unPRN;

            /// <summary>
            /// Signal type for the satellite.
            /// </summary>
            public List<FrequencyType> lstSignals;
        };

        private NovatelRangeCompact4Message()
        {
        }

        /// <summary>
        /// Creates a NovatelRangeCompact4Message object from the message in the binary form specified.
        /// </summary>
        /// <param name="Msg">Binary form of the message.</param>
        public NovatelRangeCompact4Message(Byte[] Msg)
            : base(Msg)
        {
        }

        /// <summary>
        /// Returns the NovatelMessageType of the current message.
        /// Valid values are Binary and ASCII.
        /// </summary>
        public override NovatelMessageType Type
        {
            get { return NovatelMessageType.RangeCompact4; }
        }

        public override void Read()
        {
            ReadHeader();

            m_lstSatInfo = new List<SatelliteRangeInfo>();
            
            // See OEM615 manual: RNAGECMP4 - Satellite Signal Block
            // There is a single Satellite Signal Block for each satellite system

            // There are 6 bit-fields in Satellite Signal Block
            // #1 Satellite bit-field
            // When a bit is set it means that there is a satellite measurement at this slot - index where from the beginning
            // we enumerate all set bits.

            BitReader satSigBlockReader = new BitReader();
            satSigBlockReader.Data = this.m_BinaryReader.ReadBytes(this.m_BinaryReader.ReadInt32());
            satSigBlockReader.LittleEndian = true;

            UInt64 unVal = 1;
            UInt16 unGNSC = satSigBlockReader.ReadUInt16(16);

            // indicates to the receiver which systems have data present in the following Satellite Signal Blocks.
            List<SatelliteSystem> valueGlobalNavSatSys = new List<SatelliteSystem>();
            for (Byte byGNSS=0; byGNSS < 16; byGNSS++)
            {
                if ((unGNSC & unVal) != 0)
                {
                    valueGlobalNavSatSys.Add(ConvertSatSys(byGNSS));
                }
                unVal <<= 1;
            }

            foreach (SatelliteSystem valueSatSys in valueGlobalNavSatSys)
            {
                List<SatSignalInfo> valuesSatInfo = ReadSatelliteSignalBlock(valueSatSys, satSigBlockReader);

                foreach (SatSignalInfo valueSatInfo in valuesSatInfo)
                {
                    Byte byDifferentialMeasurementBlock = satSigBlockReader.ReadByte(1);

                    if (1 == byDifferentialMeasurementBlock)
                    {
                        throw new NotSupportedException("Differential Measurement Blocks not supported");
                    }

                    byte reserved1 = satSigBlockReader.ReadByte(3);
                    byte byGLONASSsatChannel = (valueSatSys == SatelliteSystem.Glonass) ? satSigBlockReader.ReadByte(5) : (Byte)0;

                    bool bFirstBlock = true;
                    foreach (FrequencyType valueFreqType in valueSatInfo.lstSignals)
                    {
                        SatelliteRangeInfo satInfo = new SatelliteRangeInfo();
                        satInfo.unPRN = valueSatInfo.unPRN;
                        satInfo.nGlonassFreqChannelNo = byGLONASSsatChannel;

                        ReadMeasurementSignalBlock(valueSatSys, bFirstBlock, valueFreqType, ref satInfo, satSigBlockReader);

                        bFirstBlock = false;

                        m_lstSatInfo.Add(satInfo);
                    }
                }
            }
        }

        private byte ConvertSatSys(SatelliteSystem eSatSys)
        {
            byte byRet = 7;
            switch (eSatSys)
            {
                case SatelliteSystem.GPS: byRet = 0; break;
                case SatelliteSystem.Glonass: byRet = 1; break;
                case SatelliteSystem.SBAS: byRet = 2; break;
                case SatelliteSystem.Galileo: byRet = 3; break;
                case SatelliteSystem.BeiDou: byRet = 4; break;
                case SatelliteSystem.QZSS: byRet = 5; break;
            }
            return byRet;
        }

        private SatelliteSystem ConvertSatSys(byte bySatSys)
        {
            SatelliteSystem eRet = SatelliteSystem.Unknown;
            switch (bySatSys)
            {
                case 0: eRet = SatelliteSystem.GPS; break;
                case 1: eRet = SatelliteSystem.Glonass; break;
                case 2: eRet = SatelliteSystem.SBAS; break;
                case 5: eRet = SatelliteSystem.Galileo; break;
                case 6: eRet = SatelliteSystem.BeiDou; break;
                case 7: eRet = SatelliteSystem.QZSS; break;
            }
            return eRet;
        }

        private UInt16 AdjustSatIds(SatelliteSystem eSatSys, UInt16 nSatId)
        {
            switch (eSatSys)
            {
                case SatelliteSystem.Glonass: nSatId = (UInt16)(nSatId < 24 ? nSatId + 38 : nSatId + 1); break;
                case SatelliteSystem.SBAS:
                    if (nSatId <= 38)
                    {
                        nSatId += 120;
                    }
                    else if (nSatId >= 53 && nSatId <= 58)
                    {
                        nSatId += 130;
                    }
                    else
                    {
                        nSatId = 0;
                    }
                    break;
                case SatelliteSystem.QZSS: nSatId += 193; break;
                default: nSatId++; break; // add one for those satellite systems so the ids do not overlap
            }
            return nSatId;
        }

        private Byte ConvertFrequencyToSignalType(SatelliteSystem eSatSys, FrequencyType eFreqType)
        {
            Byte byRet = 31;
            switch (eSatSys)
            {
                case SatelliteSystem.GPS:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1: byRet = 0; break;
                        case FrequencyType.L2_P: byRet = 9; break;
                        case FrequencyType.L5: byRet = 17; break;
                        case FrequencyType.L2_semiP: byRet = 5; break;
                        case FrequencyType.L5DFMC: byRet = 14; break;
                    }
                    break;

                case SatelliteSystem.Glonass:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1: byRet = 0; break;
                        case FrequencyType.L5: byRet = 1; break;
                        case FrequencyType.L2_semiP: byRet = 5; break;
                    }
                    break;

                case SatelliteSystem.SBAS:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1: byRet = 0; break;
                    }
                    break;

                case SatelliteSystem.Galileo:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1: byRet = 2; break;
                        case FrequencyType.L2: byRet = 12; break;
                        case FrequencyType.L2_semiP: byRet = 17; break;
                        case FrequencyType.L2_P: byRet = 20; break;
                    }
                    break;

                case SatelliteSystem.BeiDou:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1: byRet = 0; break;
                        case FrequencyType.L2_semiP: byRet = 1; break;
                    }
                    break;

                case SatelliteSystem.QZSS:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1: byRet = 0; break;
                        case FrequencyType.L5: byRet = 17; break;
                        case FrequencyType.L5DFMC: byRet = 14; break;
                    }
                    break;
            }
            return byRet;
        }

        private FrequencyType ConvertSignalBitToFrequencyType(SatelliteSystem eSatSys, int nSignal)
        {

            FrequencyType eFreqType = FrequencyType.Unknown;
            switch (eSatSys)
            {
                case SatelliteSystem.GPS:
                    switch (nSignal)
                    {
                        case 1: eFreqType = FrequencyType.L1; break;
                        case 2: break;
                        case 3: break;
                        case 4: eFreqType = FrequencyType.L2_P; break;
                        case 5: eFreqType = FrequencyType.L5; break;
                        case 6: eFreqType = FrequencyType.L2_semiP; break;
                        case 7: eFreqType = FrequencyType.L5DFMC; break;
                        case 15: eFreqType = FrequencyType.Unknown; break;
                    }
                    break;

                case SatelliteSystem.Glonass:
                    switch (nSignal)
                    {
                        case 1: eFreqType = FrequencyType.L1; break;
                        case 3: eFreqType = FrequencyType.L5; break;
                        case 4: eFreqType = FrequencyType.L2_semiP; break;
                        case 6: eFreqType = FrequencyType.Unknown; break;
                    }
                    break;

                case SatelliteSystem.SBAS:
                    switch (nSignal)
                    {
                        case 1: eFreqType = FrequencyType.L1; break;
                        case 2: eFreqType = FrequencyType.Unknown; break;
                    }
                    break;

                case SatelliteSystem.Galileo:
                    switch (nSignal)
                    {
                        case 1: eFreqType = FrequencyType.L1; break;
                        case 2: eFreqType = FrequencyType.L2; break;
                        case 3: eFreqType = FrequencyType.L2_semiP; break;
                        case 4: eFreqType = FrequencyType.L2_P; break;
                    }
                    break;

                case SatelliteSystem.BeiDou:
                    switch (nSignal)
                    {
                        case 1: 
                        case 2: eFreqType = FrequencyType.L1; break;
                        case 3: 
                        case 4: eFreqType = FrequencyType.L2_semiP; break;
                        case 5:
                        case 6: eFreqType = FrequencyType.Unknown; break;
                    }
                    break;

                case SatelliteSystem.QZSS:
                    switch (nSignal)
                    {
                        case 1: eFreqType = FrequencyType.L1; break;
                        case 2: break;
                        case 3: eFreqType = FrequencyType.L5; break;
                        case 4: eFreqType = FrequencyType.L5DFMC; break;
                        case 8: eFreqType = FrequencyType.Unknown; break;
                    }
                    break;
            }          
            return eFreqType;
        }

        private List<SatSignalInfo> ReadSatelliteSignalBlock(SatelliteSystem eSatSys, BitReader bitReader)
        {
            UInt64 ulValue = 1;
            List<SatSignalInfo> lstSignalObservations = new List<SatSignalInfo>();

            UInt64 ullSMASK = bitReader.ReadUInt64(64);      // Bit Field
            for (UInt16 unPRNSlot = 0; unPRNSlot < 64; unPRNSlot++)
            {
                if ((ullSMASK & ulValue) != 0)
                {
                    UInt16 unPRN = AdjustSatIds(eSatSys, unPRNSlot);

                    SatSignalInfo satSigObs = new SatSignalInfo();
                    satSigObs.unPRN = unPRN;
                    satSigObs.lstSignals = new List<FrequencyType>();
                    lstSignalObservations.Add(satSigObs);
                }
                ulValue <<= 1;
            }

            // #2 Signal Mask bit-field
            // When a bit is set it means that there is a signal measurement at this slot -index where from the beginning
            // we enumerate all set bits.
            ulValue = 1;
            List<Byte> lstSignalTypes = new List<Byte>();
            UInt16 unSMASK = bitReader.ReadUInt16(16);      // Bit Field
            for (Byte byMask = 0; byMask < 16; byMask++)
            {
                if ((unSMASK & ulValue) != 0)
                {
                    lstSignalTypes.Add((Byte)(byMask + 1));
                }
                ulValue <<= 1;
            }

            // Index into the obs bit field
            int nBitCount = lstSignalTypes.Count;

            // #3 Signal Present bit-field - has bits for each satellite in the #1 bit field
            // bit set means that the signal for this satellite is present.

            // format of the bit-field
            //                   E1  E5b
            // satellite1		1		1	
            // satellite2		1		1
            // satellite3		0		1
            // satellite4		1		0
            // Split the ranging data back up. We do this by separating the Signal Present bit field out (#3) into groups
            // of bits. The length of each group is determined by the Signal Mask (in #2). Loop through each group/frequency
            // and assign data appropriately.

            for (int nPRNIndex = 0; nPRNIndex < lstSignalObservations.Count; nPRNIndex++)
            {
                ulValue = 1;
                UInt16 unSPRES = bitReader.ReadUInt16(nBitCount);

                // now, we loop through this group
                for (int index = 0; index < lstSignalTypes.Count; index++)
                {
                    // check for this satellite whether a signal exists or not based upon the bit-field #3 parsed above
                    if ((unSPRES & ulValue) != 0)
                    {
                        // add this frequency as available
                        lstSignalObservations[nPRNIndex].lstSignals.Add(ConvertSignalBitToFrequencyType(eSatSys, lstSignalTypes[index]));
                    }
                    ulValue <<= 1;
                }
            }

            return lstSignalObservations;
        }

        private void ReadMeasurementSignalBlock(SatelliteSystem eSatSys, bool bFirstBlock, FrequencyType eFreqType, ref SatelliteRangeInfo satInfo, BitReader bitReader)
        {
            Byte byParityKnownFlag = bitReader.ReadByte(1);

            // V2 disturbance flag - NOT supported now - so not used at all.
            // possible values:
            // 0 = disturbance not detected
            // 1 = moderate disturbance likely
            // 2 = severe distrubance likely
            // 3 = disturbance detected, use with caution
            byte reserved1 = bitReader.ReadByte(1); // byStatusCHDistFlag

            ushort unGPS_ReceivedSignalStrengthIndicator = bitReader.ReadUInt16(11);
            // lock time index
            Byte byLockTimeIndex = bitReader.ReadByte(4);
            // standard deviation of the pseudorange to the nearest cm
            Byte byStdDevPseudorange = bitReader.ReadByte(4);
            // standard deviation of cycle standard deviation to nearest 1/32 cycle
            Byte byStdDevCycles = bitReader.ReadByte(4);
            Int64 nPseudo = (bFirstBlock) ? (Int64)bitReader.ReadUInt64(37) : bitReader.ReadInt32(20);
            Int32 nDiffCarrier = bitReader.ReadInt32(23);
            Int32 nDiffDopplerFreq = bFirstBlock ? bitReader.ReadInt32(26) : bitReader.ReadInt16(14);

            double dWaveLength = FrequencyManager.GetWaveLength(eSatSys, eFreqType, (short)(satInfo.nGlonassFreqChannelNo - 7));

            satInfo.fCarrierToNoiseRatio = 0.05f * unGPS_ReceivedSignalStrengthIndicator;
            satInfo.fLocktime = (float)((byLockTimeIndex < 15) ? NovatelBinaryMsgFormat.s_arrLockTime[byLockTimeIndex] / 1000d : NovatelBinaryMsgFormat.s_arrLockTime[15] / 1000d);
            satInfo.fStdDevCycles = (float)(byStdDevCycles < 15 ? NovatelBinaryMsgFormat.s_arrCycle[byStdDevCycles] : NovatelBinaryMsgFormat.s_arrCycle[14] + 1.0d);
            satInfo.fStdDevPseudorange = (float)(byStdDevPseudorange < 15 ? NovatelBinaryMsgFormat.s_arrStdDev[byStdDevPseudorange] : NovatelBinaryMsgFormat.s_arrStdDev[14] + 1.0d);

            NovatelBinaryMsgFormat.ChannelTrackingStatus chanTrackStatus = new NovatelBinaryMsgFormat.ChannelTrackingStatus();

            chanTrackStatus.bySatelliteSystem = ConvertSatSys(eSatSys);
            chanTrackStatus.bySignalType = ConvertFrequencyToSignalType(eSatSys, eFreqType);
            chanTrackStatus.sbySVChannelNumber = 0;
            chanTrackStatus.bCodeLockedFlag = (bFirstBlock && nPseudo != 137438953471) || (!bFirstBlock && nPseudo != -524288 && m_dPrimaryPseudorange != 0.0);
            chanTrackStatus.bPhaseLockFlag = (nDiffCarrier != -4194304);
            chanTrackStatus.bParityKnownFlag = (byParityKnownFlag == 1) && ((bFirstBlock && nDiffDopplerFreq != -33554432) ||
                (!bFirstBlock && nDiffDopplerFreq != -8192));

            NovatelBinaryMsgFormat.ConvertChannelTrackingStatus(chanTrackStatus, ref satInfo.ulChannelTrackingStatus);

            if (bFirstBlock)
            {
                m_dPrimaryPseudorange = chanTrackStatus.bCodeLockedFlag ? 0.0005 * nPseudo : 0.0;
                if (chanTrackStatus.bCodeLockedFlag)
                    satInfo.dPseudorange = m_dPrimaryPseudorange;

                satInfo.fDopplerFrequency = (float)(m_dPrimaryDoppler = 0.0001 * nDiffDopplerFreq);
            }
            else
            {
                if (chanTrackStatus.bCodeLockedFlag)
                    satInfo.dPseudorange = m_dPrimaryPseudorange + 0.0005 * nPseudo;

                satInfo.fDopplerFrequency = (float)(m_dPrimaryDoppler + 0.0001 * nDiffDopplerFreq);
            }

            if (chanTrackStatus.bParityKnownFlag)
                satInfo.fDopplerFrequency /= (-1.0f * (float)dWaveLength);

            if (chanTrackStatus.bCodeLockedFlag && chanTrackStatus.bPhaseLockFlag)
                satInfo.dCycles = (satInfo.dPseudorange + 0.0001 * nDiffCarrier) / dWaveLength;
        }

        double m_dPrimaryDoppler, m_dPrimaryPseudorange;

    }
}
