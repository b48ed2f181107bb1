/*
 * Serializes an ephemeris record of the Galileo type. Save writes the base header, a GNSSTime
 * stamp, bySVID0, a constant byte, and then week, orbit, harmonic and two clock-correction groups
 * in a fixed order before FinalizeRecord. Load reads the same sequence back and throws on checksum
 * failure. Four fields use the 24-width integer overloads and the rest use their natural sizes, so
 * Save and Load must keep identical types and order.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.IO;
    #endregion

    public class AlrinorMdbGalileoEphemerisRecord : AlrinorMdbRecord
    {
        public override MdbRecordType Type
        {
            get { return MdbRecordType.GalileoEphemeris; }
        }

        /// <summary>
        /// This time stamp is written ahead of the ephemeris fields and is separate from unGPSweek
        /// and ulTOW.
        /// </summary>
        public GNSSTime Time;

        public byte bySVID0;
        public ushort unGPSweek;
        public uint ulTOW;
        public byte bySVID1;
        public ushort unIODNav;
        public double dM0;
        public float fDeltaN;
        public double dE;
        public double dSqrtA;
        public double dOmega0;
        public double dI0;
        public double dOmega;
        public double dOmegaDot;
        public float fIDot;
        public float fCuc;
        public float fCus;
        public float fCrc;
        public float fCrs;
        public float fCic;
        public float fCis;
        public uint ulToe;
        public float fBGD_E5a_E1;
        public byte bySISA;
        public byte byDataReeptionFlag;
        public byte byFNavHealthStatus;
        public byte byINavHealthStatus;
        public uint ulT0c_E5a_E1;
        public double dAf0_E5a_E1;
        public float fAf1_E5a_E1;
        public float fAf2_E5a_E1;
        public float fBGD_E5b_E1;
        public uint ulT0c_E5b_E1;
        public double dAf0_E5b_E1;
        public float fAf1_E5b_E1;
        public float fAf2_E5b_E1;

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            this.Write(Time.unGPSweek);
            this.Write(Time.ulGPSMilliSeconds);
            this.Write(bySVID0);
            // A constant 0x01 sits between bySVID0 and unGPSweek; Load skips this byte without
            // checking it, so a different value would still load.
            this.Write((byte)0x01);
            this.Write(unGPSweek);
            // The 24-width overload is used for ulTOW, ulToe, ulT0c_E5a_E1 and ulT0c_E5b_E1, and
            // each one needs the matching ReadUInt32(24) in Load.
            this.Write(ulTOW, 24);
            this.Write(bySVID1);
            this.Write(unIODNav);
            this.Write(dM0);
            this.Write(fDeltaN);
            this.Write(dE);
            this.Write(dSqrtA);
            this.Write(dOmega0);
            this.Write(dI0);
            this.Write(dOmega);
            // dOmegaDot is a double here, while fIDot and the harmonic terms are floats; changing
            // any type changes its byte count and shifts all later fields.
            this.Write(dOmegaDot);
            this.Write(fIDot);
            this.Write(fCuc);
            this.Write(fCus);
            this.Write(fCrc);
            this.Write(fCrs);
            this.Write(fCic);
            this.Write(fCis);
            this.Write(ulToe, 24);
            // The E5a/E1 and E5b/E1 groups share one shape (float, 24-width time, double, float,
            // float) but are written in separate places, so each group must keep its own position.
            this.Write(fBGD_E5a_E1);
            this.Write(bySISA);
            this.Write(byDataReeptionFlag);
            this.Write(byFNavHealthStatus);
            this.Write(byINavHealthStatus);
            this.Write(ulT0c_E5a_E1, 24);
            this.Write(dAf0_E5a_E1);
            this.Write(fAf1_E5a_E1);
            this.Write(fAf2_E5a_E1);
            this.Write(fBGD_E5b_E1);
            this.Write(ulT0c_E5b_E1, 24);
            this.Write(dAf0_E5b_E1);
            this.Write(fAf1_E5b_E1);
            this.Write(fAf2_E5b_E1);

            this.FinalizeRecord();
        }

        public override void Load(Stream stm)
        {
            base.Load(stm);

            // Load mirrors Save field for field, including the skipped constant byte after
            // bySVID0.
            this.Time.unGPSweek = this.ReadUInt16();
            this.Time.ulGPSMilliSeconds = this.ReadUInt32();
            this.bySVID0 = this.ReadByte();
            /*Dummy read 0x01*/     this.ReadByte();
            this.unGPSweek = this.ReadUInt16();
            this.ulTOW = this.ReadUInt32(24);
            this.bySVID1 = this.ReadByte();
            this.unIODNav = this.ReadUInt16();
            this.dM0 = this.ReadDouble();
            this.fDeltaN = this.ReadFloat();
            this.dE = this.ReadDouble();
            this.dSqrtA = this.ReadDouble();
            this.dOmega0 = this.ReadDouble();
            this.dI0 = this.ReadDouble();
            this.dOmega = this.ReadDouble();
            this.dOmegaDot = this.ReadDouble();
            this.fIDot = this.ReadFloat();
            this.fCuc = this.ReadFloat();
            this.fCus = this.ReadFloat();
            this.fCrc = this.ReadFloat();
            this.fCrs = this.ReadFloat();
            this.fCic = this.ReadFloat();
            this.fCis = this.ReadFloat();
            this.ulToe = this.ReadUInt32(24);
            this.fBGD_E5a_E1 = this.ReadFloat();
            this.bySISA = this.ReadByte();
            this.byDataReeptionFlag = this.ReadByte();
            this.byFNavHealthStatus = this.ReadByte();
            this.byINavHealthStatus = this.ReadByte();
            this.ulT0c_E5a_E1 = this.ReadUInt32(24);
            this.dAf0_E5a_E1 = this.ReadDouble();
            this.fAf1_E5a_E1 = this.ReadFloat();
            this.fAf2_E5a_E1 = this.ReadFloat();
            this.fBGD_E5b_E1 = this.ReadFloat();
            this.ulT0c_E5b_E1 = this.ReadUInt32(24);
            this.dAf0_E5b_E1 = this.ReadDouble();
            this.fAf1_E5b_E1 = this.ReadFloat();
            this.fAf2_E5b_E1 = this.ReadFloat();

            // Fields read before a mismatch stay assigned when the exception is thrown.
            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
