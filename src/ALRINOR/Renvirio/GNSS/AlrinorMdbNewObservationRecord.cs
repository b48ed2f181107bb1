/*
 * Encodes and decodes one epoch of GNSS observations as a storage record. The record has a
 * byte-aligned header (GPS week, milliseconds, flag byte, static byte, time status, three length
 * bytes, satellite count), followed by bit-packed satellite blocks, each holding one entry per
 * frequency. Save and Load must mirror each other in field order and bit width. unDataAvailFlag
 * and bDopplerOn decide whether optional Doppler and MMT fields appear in every entry. Ranges and
 * phases are stored as scaled integers, later frequencies relative to the first, with
 * FrequencyManager giving the wavelength that links cycles and metres.
 */
using System;
using System.Collections.Generic;
using ALRINOR.Renvirio.GNSS.Utilities;
using System.IO;
using log4net;
namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbNewObservationRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// Epoch of the observations, stored as GPS week and milliseconds at the start of the
        /// header.
        /// </summary>
        public GNSSTime         ObsTime;
        public byte             byTimeStatus = 20;
        /// <summary>
        /// When set, every frequency entry carries a 32-bit Doppler slot; it travels as bit 0x2 of
        /// the flag byte.
        /// </summary>
        public bool             bDopplerOn;
        /// <summary>
        /// Only OBS_STATIC, OBS_TIME_REC_SYNC and OBS_MMT_INFO are read or written here, each
        /// mapped to its own header bit or byte.
        /// </summary>
        public ushort           unDataAvailFlag;
        /// <summary>
        /// Save skips and does not count satellites whose arrFreq is null; Load never adds a
        /// satellite with zero frequencies.
        /// </summary>
        public List<ObsData>    lstObs;

        public class ObsData
        {
            public byte             bySatID;
            public SatelliteSystem  eSatSys;
            public sbyte            sbyMEChannelNo;
            /// <summary>
            /// Used only for Glonass. It is stored with a +13 offset in a 5-bit field, so -13 to 18
            /// round-trip. Other systems write 0 here.
            /// </summary>
            public sbyte            sbyGlonassChannelNo;
            /// <summary>
            /// The first entry is the reference: its range is stored whole and every later entry's
            /// range is stored relative to it.
            /// </summary>
            public FreqData[]       arrFreq;
        }

        /// <summary>
        /// A value type, so Save can fill in a missing range or phase on its local copy without
        /// altering lstObs.
        /// </summary>
        public struct FreqData
        {
            /// <summary>
            /// Written in a 6-bit field, so only flag values up to 63 survive Save and Load.
            /// </summary>
            [Flags]
            public enum Flags
            {
                CodeLocked      = 1,
                PhaseLocked     = 2,
                DopplerOn       = 4,
                LossOfLock      = 8,

                // Names used by callers (aliases share the value they stand for).
                isCodeLocked = CodeLocked,
                isPhaseLocked = PhaseLocked,
                hasCycleSlip = LossOfLock,
                /// <summary>
                /// Unlike the aliases above, this has its own bit.
                /// </summary>
                isParityKnown = 16
            }

            public Flags            eFlags;
            public FrequencyType    eFreqType;
            public byte             byStdDev;
            public byte             bySlipCount;
            /// <summary>
            /// Carrier phase in cycles; dRange in metres equals dPhase times the wavelength used in
            /// Save and Load.
            /// </summary>
            public double           dPhase;
            public double           dRange;
            /// <summary>
            /// Stored in 0.05 steps in 11 bits, so 0 to 102.35 round-trips. For example, 45.32 is
            /// written as 906 and read back as 45.3.
            /// </summary>
            public float            fQuality;
            /// <summary>
            /// Rounded to a whole number on Save, since it is stored as a 32-bit integer.
            /// </summary>
            public float            fDoppler;
        }

        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.ObservationNew;
            }
        }

        /// <summary>
        /// Satellite header bit count: 6+3+5+7+3 = 24.
        /// </summary>
        public const int OBS_HEADER_LENGTH               = 24;
        /// <summary>
        /// Bit counts of one frequency entry: 3+6+11+8+8+32+20 = 88 for the first, and
        /// 3+6+11+8+8+14+20 = 70 for later ones.
        /// </summary>
        public const int OBS_CHANNEL_LENGTH_FIRSTFREQ    = 88;
        public const int OBS_CHANNEL_LENGTH_OTHERFREQ    = 70;

        /// <summary>
        /// OBS_STATIC is stored inverted in its own byte; the other two map to bits of the flag
        /// byte.
        /// </summary>
        public const int OBS_STATIC                      = 0x1;
        public const int OBS_TIME_REC_SYNC               = 0x2;
        public const int OBS_MMT_INFO                    = 0x80;

        public override void Save(Stream stm)
        {
            // An epoch with no satellites produces no record at all, not even the base framing.
            if (lstObs == null || lstObs.Count == 0)
                return;

            base.Save(stm);

            ClearWriteBuffer();

            Write(ObsTime.unGPSweek);
            Write(ObsTime.ulGPSMilliSeconds);
            Write(FormatFlag);
            // Written inverted: 0 when OBS_STATIC is set, 1 otherwise. Load turns a 0 back into
            // OBS_STATIC.
            Write((byte)((unDataAvailFlag&OBS_STATIC)==OBS_STATIC?0x0:0x1));
            Write(byTimeStatus);
            Write((byte)OBS_HEADER_LENGTH);
            // With Doppler and MMT info both on, this writes 88+32+16 = 136 and the next byte
            // 70+32+16 = 118.
            Write((byte)(OBS_CHANNEL_LENGTH_FIRSTFREQ 
                        +(bDopplerOn?32:0)
                        +((unDataAvailFlag&OBS_MMT_INFO)==OBS_MMT_INFO?16:0)));
            Write((byte)(OBS_CHANNEL_LENGTH_OTHERFREQ 
                        +(bDopplerOn?32:0)
                        +((unDataAvailFlag&OBS_MMT_INFO)==OBS_MMT_INFO?16:0)));
            // Counts only satellites with frequency data, matching the blocks the loop below
            // actually writes.
            Write((byte)lstObs.FindAll(o => o.arrFreq != null).Count);
            
            for (int i = 0; i < lstObs.Count; i++)
            {
                ObsData obs = lstObs[i];
                if (obs.arrFreq == null)
                    continue;

                Write(obs.bySatID, 6);
                Write((byte)obs.eSatSys, 3);
                // For example, Glonass channel -7 is written as 6; Load subtracts 13 again.
                Write(obs.eSatSys == SatelliteSystem.Glonass ? obs.sbyGlonassChannelNo + 13 : 0, 5);
                Write(obs.sbyMEChannelNo, 7);
                Write((byte)obs.arrFreq.Length, 3);

                // Carries the first frequency's rounded range into the later frequencies of the
                // same satellite.
                double dRef = 0.0;
                for (int j = 0; j < obs.arrFreq.Length; j++)
                {
                    FreqData freq = obs.arrFreq[j];

                    Write((byte)freq.eFreqType, 3);
                    Write((byte)freq.eFlags, 6);
                    Write((ushort)Math.Round(freq.fQuality / 0.05), 11);
                    Write(freq.byStdDev, 8);
                    Write(freq.bySlipCount, 8);

                    // Needed to convert between phase in cycles and range in metres for this
                    // system, frequency and Glonass channel.
                    double dWaveLength = FrequencyManager.GetWaveLength(obs.eSatSys, freq.eFreqType, obs.sbyGlonassChannelNo);

                    // A missing range is taken from the phase, and a missing phase from the range,
                    // so both always have a value to encode.
                    if ((freq.eFlags & FreqData.Flags.CodeLocked) != FreqData.Flags.CodeLocked)
                    {
                        freq.dRange = freq.dPhase * dWaveLength;
                    }
                    if ((freq.eFlags & FreqData.Flags.PhaseLocked) != FreqData.Flags.PhaseLocked)
                    {
                        freq.dPhase = freq.dRange / dWaveLength;
                    }

                    if (j == 0)
                    {
                        // For example, 20,000,000.013 m / 0.02 = 1,000,000,000.65, which rounds to
                        // 1,000,000,001, so dRef becomes 20,000,000.02 m.
                        double dIntg = freq.dRange / 0.02;   // Lei integer always in 2cm
                        if(dIntg<0 || dIntg > uint.MaxValue)
                            log.Error(String.Format("Range overflow SatID: {0}: Range: {1:0.000} Phase: {2:0.000}",obs.bySatID,freq.dRange,freq.dPhase));

                        uint unIntergerRange = (uint)Math.Round(dIntg);

                        Write(unIntergerRange, 32);

                        // dRef uses the rounded integer, not the raw range, so Load rebuilds
                        // exactly the same reference.
                        dRef = unIntergerRange * 0.02;
                        // Phase is stored as carrier range minus dRef in 0.5 mm units. 20 signed
                        // bits cover ±524,288 units, about ±262 m; a value outside this is logged
                        // and still written.
                        double dPhase = (freq.dPhase * dWaveLength - dRef) / 0.0005;

                        if( dPhase < -524288 || dPhase > 524288)
                            log.Error(String.Format("Phase overflow SatID: {0}: Range: {1:0.000} Phase: {2:0.000}",obs.bySatID,freq.dRange,freq.dPhase));

                        Write((int)Math.Round(dPhase), 20);                        
                    }
                    else
                    {
                        // Stores only the difference from dRef in 2 cm units. 14 signed bits cover
                        // ±8192 units, about ±164 m.
                        double dRange = (freq.dRange - dRef) / 0.02;

                        if( dRange < -8192 || dRange > 8192)
                            log.Error(String.Format("Range overflow SatID: {0}: Range: {1:0.000} Phase: {2:0.000}",obs.bySatID,freq.dRange,freq.dPhase));

                        Write((int)Math.Round(dRange), 14);

                        // The reference here is this frequency's rounded range, the same value
                        // Load rebuilds as dRange before adding the phase offset.
                        double dPhase = (freq.dPhase * dWaveLength - ((int)Math.Round(dRange) * 0.02 + dRef)) / 0.0005;

                        if( dPhase < -524288 || dPhase > 524288)
                            log.Error(String.Format("Phase overflow SatID: {0}: Range: {1:0.000} Phase: {2:0.000}",obs.bySatID,freq.dRange,freq.dPhase));

                        Write((int)Math.Round(dPhase), 20);
                    }

                    // Written for every entry while bDopplerOn is set, as 0 when the entry's own
                    // DopplerOn flag is clear, so entry sizes stay fixed.
                    if (bDopplerOn)
                        Write((freq.eFlags & FreqData.Flags.DopplerOn) == FreqData.Flags.DopplerOn
                            ? (int)Math.Round(freq.fDoppler) : 0, 32);

                    // Sixteen zero bits fill the MMT slot; Load reads and discards them.
                    if ((unDataAvailFlag & OBS_MMT_INFO) == OBS_MMT_INFO)
                        Write((short)0, 16);
                }
            }

            // FinalizeRecord must come last: it patches the length field and appends the checksum
            // over everything written before.
            FlushWriteBuffer();
            FinalizeRecord();
        }

        private static ILog log = LogManager.GetLogger(typeof(AlrinorMdbNewObservationRecord));

        public override void Load(Stream stm)
        {
            base.Load(stm);
            
            ObsTime.unGPSweek = ReadUInt16();
            ObsTime.ulGPSMilliSeconds = ReadUInt32();

            byte byFlag = ReadByte();
            // Flag bits are 0x1 time sync, 0x2 Doppler and 0x4 MMT info, the inverse of
            // FormatFlag.
            bDopplerOn = (byFlag & 0x2) == 0x2;
            // Cleared first so bits from an earlier Load on the same object do not carry over.
            unDataAvailFlag = 0;
            if ((byFlag & 0x1) == 0x1)
                unDataAvailFlag |= OBS_TIME_REC_SYNC;
            if ((byFlag & 0x4) == 0x4)
                unDataAvailFlag |= OBS_MMT_INFO;

            if (ReadByte() == 0)
                unDataAvailFlag |= OBS_STATIC;
            byTimeStatus = ReadByte();

            // The three length bytes are skipped; the entry layout is derived from the flags
            // instead.
            ReadByte();
            ReadByte();
            ReadByte();
            
            byte byNumSV = ReadByte();

            lstObs = new List<ObsData>();

            // 18 bytes are already consumed (5 framing plus 13 header), so this reads the rest of
            // the body counted by the length field.
            Read(m_nRecLength - 18);

            for (int i = 0; i < byNumSV; i++)
            {
                ObsData obs = new ObsData();
                obs.bySatID = ReadByte(6);
                obs.eSatSys = (SatelliteSystem)ReadByte(3);
                // Read as an unsigned 5-bit value; for Glonass the +13 offset is removed, so 6
                // becomes -7.
                obs.sbyGlonassChannelNo = (sbyte)ReadByte(5);

                if (obs.eSatSys == SatelliteSystem.Glonass)
                    obs.sbyGlonassChannelNo -= 13;

                obs.sbyMEChannelNo = ReadSByte(7);

                byte byFrequencies = ReadByte(3);

                // A satellite with zero frequencies is not added to lstObs.
                if (byFrequencies == 0)
                    continue;

                
                double dRef = 0.0;

                obs.arrFreq = new FreqData[byFrequencies];

                for (int j = 0; j < byFrequencies; j++)
                {
                    obs.arrFreq[j].eFreqType = (FrequencyType)ReadByte(3);
                    obs.arrFreq[j].eFlags = (FreqData.Flags)ReadByte(6);
                    obs.arrFreq[j].fQuality = ReadUInt16(11) * 0.05f;
                    obs.arrFreq[j].byStdDev = ReadByte(8);
                    obs.arrFreq[j].bySlipCount = ReadByte(8);

                    double dWaveLength = FrequencyManager.GetWaveLength(obs.eSatSys, obs.arrFreq[j].eFreqType, obs.sbyGlonassChannelNo);

                    if (j == 0)
                    {
                        uint unIntergerRange = ReadUInt32(32);                                
                        // Range is the integer times 0.02 m, and the same value becomes the
                        // reference for later frequencies.
                        obs.arrFreq[j].dRange = unIntergerRange * 0.02;
                        dRef = unIntergerRange * 0.02;

                        int nPhase = ReadInt32(20);
                        // Phase in cycles is (offset × 0.0005 m + reference range) / wavelength.
                        obs.arrFreq[j].dPhase = (nPhase * 0.0005 + dRef) / dWaveLength;
                    }
                    else
                    {
                        int nRangeDiff = ReadInt32(14);
                        obs.arrFreq[j].dRange = nRangeDiff * 0.02 + dRef;

                        int nPhase = ReadInt32(20);
                        // The phase offset is relative to this frequency's own range, matching
                        // Save.
                        obs.arrFreq[j].dPhase = (nPhase * 0.0005 + obs.arrFreq[j].dRange) / dWaveLength;
                    }

                    if (bDopplerOn)
                        obs.arrFreq[j].fDoppler = ReadInt32(32);

                    if((unDataAvailFlag&OBS_MMT_INFO)==OBS_MMT_INFO)
                        ReadInt16(16);
                }

                lstObs.Add(obs);
            }

            // Checked only after the whole body is read, so the fields are already overwritten
            // when this throws.
            if (!VerifyChecksum())
                throw new Exception("checksum mismatch");
        }

        /// <summary>
        /// Packs the header flag byte; for example, time sync plus Doppler gives 0x3. OBS_STATIC is
        /// not included because it has its own byte.
        /// </summary>
        private byte FormatFlag
        {
            get
            {
                byte byFlag = 0x0;
                if((unDataAvailFlag & OBS_TIME_REC_SYNC) != 0)
                    byFlag|=0x1;
                if(bDopplerOn)
                    byFlag|=0x2;
                if((unDataAvailFlag & OBS_MMT_INFO) != 0)
                    byFlag|=0x4;
                
                return byFlag;
            }
        }
    }

}
