/*
 * Carries one QZSS satellite ephemeris as a fixed-layout record: a GPS week and millisecond time
 * stamp, a constant byte, then the ephemeris parameters in one flat sequence. Save writes every
 * field in declaration order, and Load reads the same fields in the same order with matching
 * types. Adding, removing, reordering or retyping a field therefore means changing both methods
 * together. There are no optional parts or flags.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbQZSSEphemerisRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// Record time stamp, kept apart from the unGPSweek and ulTOW ephemeris fields below.
        /// </summary>
        public GNSSTime Time;
        public Byte byPRN;
        public uint ulTOW;
        public byte byHealth;
        public byte byIOD1;
        public byte byIOD2;
        /// <summary>
        /// unZweek follows directly; both week values are written as 16-bit fields.
        /// </summary>
        public ushort unGPSweek;
        public ushort unZweek;
        public uint ulToe;
        public double dA;
        public float fDeltaN;
        public double dM0;
        public double dE;
        public double dOmega;
        public float fCuc;
        public float fCus;
        public float fCrc;
        public float fCrs;
        public float fCic;
        public float fCis;
        public double dI0;
        public float fIDot;
        public double dOmega0;
        public double dOmegaDot;
        public ushort unIODC;
        public uint ulToc;
        public float fTgd;
        public float fAf0;
        public float fAf1;
        public float fAf2;
        public byte byAS ;
        public double dN;
        public byte byURA;
        public byte byFitInterval;
        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.QZSSEphemeris;
            }
        }

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            Write(Time.unGPSweek);
            Write(Time.ulGPSMilliSeconds);
            // Constant byte; Load skips it without checking its value.
            Write((byte)0x01);
            Write(byPRN);
            Write(ulTOW);
            Write(byHealth);
            Write(byIOD1);
            Write(byIOD2);
            Write(unGPSweek);
            Write(unZweek);
            Write(ulToe);
            // Each field keeps its declared width in the record: floats stay single precision, and
            // switching one to double changes the layout for Save and Load alike.
            Write(dA);
            Write(fDeltaN);
            Write(dM0);
            Write(dE);
            Write(dOmega);
            Write(fCuc);
            Write(fCus);
            Write(fCrc);
            Write(fCrs);
            Write(fCic);
            Write(fCis);
            Write(dI0);
            Write(fIDot);
            Write(dOmega0);
            Write(dOmegaDot);
            Write(unIODC);
            Write(ulToc);
            Write(fTgd);
            Write(fAf0);
            Write(fAf1);
            Write(fAf2);
            Write(byAS);
            Write(dN);
            Write(byURA);
            Write(byFitInterval);

            FinalizeRecord();
        }
        public override void Load(System.IO.Stream stm)
        {
            base.Load(stm);

            Time.unGPSweek = ReadUInt16();
            Time.ulGPSMilliSeconds = ReadUInt32();
            ReadByte();
            byPRN = ReadByte();
            ulTOW = ReadUInt32();
            byHealth = ReadByte();
            byIOD1 = ReadByte();
            byIOD2 = ReadByte();
            unGPSweek = ReadUInt16();
            unZweek = ReadUInt16();
            ulToe = ReadUInt32();
            dA = ReadDouble();
            fDeltaN = ReadFloat();
            dM0 = ReadDouble();
            dE = ReadDouble();
            dOmega = ReadDouble();
            fCuc = ReadFloat();
            fCus = ReadFloat();
            fCrc = ReadFloat();
            fCrs = ReadFloat();
            fCic = ReadFloat();
            fCis = ReadFloat();
            dI0 = ReadDouble();
            fIDot = ReadFloat();
            dOmega0 = ReadDouble();
            dOmegaDot = ReadDouble();
            unIODC = ReadUInt16();
            ulToc = ReadUInt32();
            fTgd = ReadFloat();
            fAf0 = ReadFloat();
            fAf1 = ReadFloat();
            fAf2 = ReadFloat();
            byAS = ReadByte();
            dN = ReadDouble();
            byURA = ReadByte();
            byFitInterval = ReadByte();                    

            // Verified after all fields are assigned, so a failed Load still overwrites them.
            if (!VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
