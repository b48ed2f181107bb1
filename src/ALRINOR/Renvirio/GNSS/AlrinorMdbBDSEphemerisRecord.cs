/*
 * Serializes an ephemeris record of the BDS type. Save writes the base header, a GNSSTime stamp, a
 * reserved byte, then orbit and clock fields in a fixed order, and finishes with FinalizeRecord.
 * Load reads the identical sequence and throws on checksum failure. Field types matter as much as
 * their order, because floats, doubles and the two 24-width values each take their own size in the
 * stream, and a change on one side shifts everything after it.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.IO;
    #endregion

    public class AlrinorMdbBDSEphemerisRecord : AlrinorMdbRecord
    {
        public override MdbRecordType Type
        {
            get { return MdbRecordType.BDSEphemeris; }
        }

        /// <summary>
        /// This is the record time stamp, separate from the unGPSweek field below; its week and
        /// milliseconds are written before any ephemeris field.
        /// </summary>
        public GNSSTime Time;

        public byte bySVID;
        public ushort unGPSweek;
        public uint ulToe;
        public byte byURAI;
        public byte bySatH1;
        public float fTGD1;
        public float fTGD2;
        public byte byIODC;
        public byte byIODE;
        public uint ulToc;
        public float fAf0;
        public float fAf1;
        public float fAf2;
        public double dSqrtA;
        public double dE;
        public double dOmega;
        public float fDeltaN;
        public double dM0;
        public double dOmega0;
        public float fOmegaDot;
        public double dI0;
        public float fIDot;
        public float fCuc;
        public float fCus;
        public float fCrc;
        public float fCrs;
        public float fCic;
        public float fCis;

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            this.Write(this.Time.unGPSweek);
            this.Write(this.Time.ulGPSMilliSeconds);
            // The reserved byte is written as 1, and Load discards it without checking its value.
            this.Write((byte)1);
            this.Write(bySVID);
            this.Write(unGPSweek);
            // The 24 passed here, and again for ulToc, must match the ReadUInt32(24) calls in Load
            // so both sides use the same width.
            this.Write(ulToe, 24);
            this.Write(byURAI);
            this.Write(bySatH1);
            this.Write(fTGD1);
            this.Write(fTGD2);
            this.Write(byIODC);
            this.Write(byIODE);
            this.Write(ulToc, 24);
            this.Write(fAf0);
            this.Write(fAf1);
            this.Write(fAf2);
            this.Write(dSqrtA);
            this.Write(dE);
            this.Write(dOmega);
            this.Write(fDeltaN);
            this.Write(dM0);
            this.Write(dOmega0);
            this.Write(fOmegaDot);
            this.Write(dI0);
            this.Write(fIDot);
            this.Write(fCuc);
            this.Write(fCus);
            this.Write(fCrc);
            this.Write(fCrs);
            this.Write(fCic);
            this.Write(fCis);

            this.FinalizeRecord();
        }

        public override void Load(Stream stm)
        {
            base.Load(stm);

            // Reads mirror Save one for one, so adding or moving a field needs the same change in
            // both methods.
            this.Time.unGPSweek = this.ReadUInt16();
            this.Time.ulGPSMilliSeconds = this.ReadUInt32();
            /* Dummy read reserved  */ this.ReadByte();
            this.bySVID = this.ReadByte();
            this.unGPSweek = this.ReadUInt16();
            this.ulToe = this.ReadUInt32(24);
            this.byURAI = this.ReadByte();
            this.bySatH1 = this.ReadByte();
            this.fTGD1 = this.ReadFloat();
            this.fTGD2 = this.ReadFloat();
            this.byIODC = this.ReadByte();
            this.byIODE = this.ReadByte();
            this.ulToc = this.ReadUInt32(24);
            this.fAf0 = this.ReadFloat();
            this.fAf1 = this.ReadFloat();
            this.fAf2 = this.ReadFloat();
            this.dSqrtA = this.ReadDouble();
            this.dE = this.ReadDouble();
            this.dOmega = this.ReadDouble();
            this.fDeltaN = this.ReadFloat();
            this.dM0 = this.ReadDouble();
            this.dOmega0 = this.ReadDouble();
            this.fOmegaDot = this.ReadFloat();
            this.dI0 = this.ReadDouble();
            this.fIDot = this.ReadFloat();
            this.fCuc = this.ReadFloat();
            this.fCus = this.ReadFloat();
            this.fCrc = this.ReadFloat();
            this.fCrs = this.ReadFloat();
            this.fCic = this.ReadFloat();
            this.fCis = this.ReadFloat();

            // Fields read before a mismatch stay assigned when the exception is thrown.
            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
