/*
 * Decodes one binary observation record from a stream into the AlrinorMdbNewObservationRecord
 * given to the constructor; Save throws, so nothing is ever written. Load checks the two sync
 * bytes and the record type, then reads a fixed header: flags, time status, GPS time and satellite
 * count. It then reads, for each satellite, a set of frequency entries whose ranges and phases are
 * scaled and chained to the first entry. The flag byte from the header decides which optional
 * fields follow in every frequency entry, so the reads must stay in this exact order to stay
 * aligned with the stream.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ALRINOR.Renvirio.Data;
using ALRINOR.Renvirio.GNSS.Utilities;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    class MeasurementDataConverter : DataStorageRecord<MeasurementDataConverter>
    {
        /// <summary>
        /// Load throws unless a record opens with these two bytes in this order.
        /// </summary>
        public const byte REC_SYNC_BYTE1 = 0x9C;
        public const byte REC_SYNC_BYTE2 = 0xAE;

        /// <summary>
        /// Target filled by Load; each call replaces its lstObs list and overwrites its header
        /// fields.
        /// </summary>
        AlrinorMdbNewObservationRecord m_mdbObs;

        public MeasurementDataConverter(AlrinorMdbNewObservationRecord mdbObs)
        {
            m_mdbObs = mdbObs;
        }

        /// <summary>The converter is its own record type: it reads one kind of record only.</summary>
        public override MeasurementDataConverter Type
        {
            get { return this; }
        }

        /// <summary>The converter only reads observation records; writing them is not supported.</summary>
        public override void Save(Stream stm)
        {
            throw new NotSupportedException();
        }

        public override void Load(Stream stm)
        {
            // Stored first because the Read helpers below take no stream argument.
            m_stm = stm;

            byte[] arrSync = new byte[8];
            Read(arrSync, 0, 2);

            if (arrSync[0] != REC_SYNC_BYTE1 ||
                arrSync[1] != REC_SYNC_BYTE2)
                throw new Exception("Invalid record");


            UInt16 unRecSize = ReadUInt16();

            Byte recType = ReadByte();

            if (recType != 14)
                throw new Exception("Invalid record");

            // Flag bits: 2 turns on a Doppler value per frequency, 1 sets unDataAvailFlag to 2
            // (otherwise 0), 4 adds a 16-bit field that is read and discarded, and 8 adds
            // high-resolution corrections.
            Byte unSubRec = ReadByte();
            m_mdbObs.bDopplerOn = (unSubRec & 2) == 2;
            m_mdbObs.unDataAvailFlag = (unSubRec & 1) == 1 ? (ushort)2 : (ushort)0;
            m_mdbObs.byTimeStatus = ReadByte();

            m_mdbObs.ObsTime.ulGPSMilliSeconds = ReadUInt32();
            m_mdbObs.ObsTime.unGPSweek = ReadUInt16();

            ReadByte(); // skip
            ReadByte(); // skip
            ReadByte(); // skip
            byte byNoOfMeasure = ReadByte();

            m_mdbObs.lstObs = new List<AlrinorMdbNewObservationRecord.ObsData>();

            // 17 equals the header bytes read so far: 2 sync, 2 size, 1 type, 1 flags, 1 status, 4
            // milliseconds, 2 week, 3 skipped and 1 count.
            Read(unRecSize - 17);
            for (int i = 0; i < byNoOfMeasure; i++)
            {
                AlrinorMdbNewObservationRecord.ObsData obsData = new AlrinorMdbNewObservationRecord.ObsData();
                obsData.bySatID = ReadByte(6);
                obsData.eSatSys = (SatelliteSystem)ReadByte(3);
                // The stored channel number is offset by 7, so a raw 10 becomes 3 and a raw 0
                // becomes -7.
                obsData.sbyGlonassChannelNo = (SByte)(ReadSByte(5) - 7);
                obsData.sbyMEChannelNo = ReadSByte(7);

                byte byNoOfFreq = ReadByte(3);
                // A satellite with zero frequencies consumes only its own header fields and is not
                // added, so lstObs can hold fewer entries than byNoOfMeasure.
                if (byNoOfFreq != 0)
                {
                    double dBaseRange = 0;

                    obsData.arrFreq = new AlrinorMdbNewObservationRecord.FreqData[byNoOfFreq];

                    for (int j = 0; j < byNoOfFreq; j++)
                    {
                        obsData.arrFreq[j].eFreqType = (FrequencyType)ReadByte(3);
                        obsData.arrFreq[j].eFlags = (AlrinorMdbNewObservationRecord.FreqData.Flags)ReadByte(6);
                        obsData.arrFreq[j].fQuality = (float)(ReadUInt16(11) * 0.05);
                        obsData.arrFreq[j].byStdDev = ReadByte(8);
                        obsData.arrFreq[j].bySlipCount = ReadByte(8);

                        double dWaveLength = FrequencyManager.GetWaveLength(obsData.eSatSys, obsData.arrFreq[j].eFreqType, obsData.sbyGlonassChannelNo);

                        // Only the first frequency carries a full unsigned range; later ones carry
                        // a signed offset from it. Example: a first R of 1000000 gives 20000.0,
                        // and a later R of -50 gives 19999.0.
                        if (j == 0)
                        {
                            uint R = ReadUInt32(32);
                            obsData.arrFreq[j].dRange = R * 0.02;
                            dBaseRange = R * 0.02;

                            int L = ReadInt32(20);
                            obsData.arrFreq[j].dPhase = ((L * 0.0005) + dBaseRange) / dWaveLength;
                        }
                        else
                        {
                            int R = ReadInt32(14);
                            obsData.arrFreq[j].dRange = (R) * 0.02 + dBaseRange;

                            int L = ReadInt32(20);
                            obsData.arrFreq[j].dPhase = ((L * 0.0005) + obsData.arrFreq[j].dRange) / dWaveLength;
                        }

                        if (m_mdbObs.bDopplerOn)
                        {
                            obsData.arrFreq[j].fDoppler = ReadInt32(32);
                        }

                        if ((unSubRec & 4) == 4)
                        { // Measurement Information Record:  not now
                            ReadInt16(16);
                        }

                        if ((unSubRec & 8) == 8) // high resolution data
                        {
                            // These corrections are applied after dPhase was computed, so they do
                            // not feed into the phase, and dBaseRange used by later frequencies
                            // stays uncorrected.
                            obsData.arrFreq[j].dRange += (ReadByte(6)) * 0.0005;
                            obsData.arrFreq[j].dPhase += (ReadByte(7)) * 0.000005;
                        }
                    }
                    m_mdbObs.lstObs.Add(obsData);
                }
            }
        }
    }
}
