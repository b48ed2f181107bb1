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
            this.Write((byte)bySVID0);
            this.Write((byte)0x01);
            this.Write(unGPSweek);
            this.Write(ulTOW, (byte)24);
            this.Write((byte)bySVID1);
            this.Write((ushort)unIODNav);
            this.Write((double)dM0);
            this.Write((float)fDeltaN);
            this.Write((double)dE);
            this.Write((double)dSqrtA);
            this.Write((double)dOmega0);
            this.Write((double)dI0);
            this.Write((double)dOmega);
            this.Write((double)dOmegaDot);
            this.Write((float)fIDot);
            this.Write((float)fCuc);
            this.Write((float)fCus);
            this.Write((float)fCrc);
            this.Write((float)fCrs);
            this.Write((float)fCic);
            this.Write((float)fCis);
            this.Write(ulToe, (byte)24);
            this.Write((float)fBGD_E5a_E1);
            this.Write((byte)bySISA);
            this.Write((byte)byDataReeptionFlag);
            this.Write((byte)byFNavHealthStatus);
            this.Write((byte)byINavHealthStatus);
            this.Write(ulT0c_E5a_E1, (byte)24);
            this.Write((double)dAf0_E5a_E1);
            this.Write((float)fAf1_E5a_E1);
            this.Write((float)fAf2_E5a_E1);
            this.Write((float)fBGD_E5b_E1);
            this.Write(ulT0c_E5b_E1, (byte)24);
            this.Write((double)dAf0_E5b_E1);
            this.Write((float)fAf1_E5b_E1);
            this.Write((float)fAf2_E5b_E1);

            this.FinalizeRecord();
        }

        public override void Load(Stream stm)
        {
            base.Load(stm);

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

            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
