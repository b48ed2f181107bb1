/*
 * Reads and writes a GLONASS almanac record that holds a list of per-slot entries. After the base
 * header, Save writes a one-byte entry count and then each entry's fields in a fixed order. Load
 * reads the count, sizes the array from it and fills the entries in that same order before
 * checking the checksum. GetSpecificRecord in AlrinorMdbGenericRecord builds this class for
 * records of type GlonassAlmanac.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.IO;
    #endregion

    /// <summary>
    /// GLONASS almanac: a count byte followed by one entry per slot.
    /// </summary>
    public class AlrinorMdbGlonassAlmanacRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// This is one slot's almanac entry; its fields, including the two inside ObsTime, are
        /// written and read in declaration order.
        /// </summary>
        public struct AlmanacInfo
        {
            public ushort unNA;
            public byte byContentFlag;
            public GNSSTime ObsTime;
            public byte bySlotNumber;
            public byte byTransSlot;
            public byte byFrequencyNumber;
            public ushort unGPSRefWeek;
            public uint ulGPSRefTime;
            public byte bySatType;
            public uint unHealth;
            public double dTLambdaN;
            public double dLambdaN;
            public double dDeltaI;
            public double dEcc;
            public double dArgPerigee;
            public double dDeltaT;
            public double dDeltaTD;
            public double dTau;
        }

        public override MdbRecordType Type
        {
            get { return MdbRecordType.GlonassAlmanac; }
        }

        /// <summary>
        /// The array is empty by default, so a new record saves a count of zero and no entries.
        /// </summary>
        public AlmanacInfo[] arrAlmanac = new AlmanacInfo[0];

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            // The count travels as one byte, so only arrays of up to 255 entries keep their length
            // through a save and load.
            this.Write((byte)arrAlmanac.Length);
            foreach (AlmanacInfo info in arrAlmanac)
            {
                this.Write(info.unNA);
                this.Write(info.byContentFlag);
                this.Write(info.ObsTime.unGPSweek);
                this.Write(info.ObsTime.ulGPSMilliSeconds);
                this.Write(info.bySlotNumber);
                this.Write(info.byTransSlot);
                this.Write(info.byFrequencyNumber);
                this.Write(info.unGPSRefWeek);
                this.Write(info.ulGPSRefTime);
                this.Write(info.bySatType);
                this.Write(info.unHealth);
                this.Write(info.dTLambdaN);
                this.Write(info.dLambdaN);
                this.Write(info.dDeltaI);
                this.Write(info.dEcc);
                this.Write(info.dArgPerigee);
                this.Write(info.dDeltaT);
                this.Write(info.dDeltaTD);
                this.Write(info.dTau);
            }

            this.FinalizeRecord();
        }

        public override void Load(Stream stm)
        {
            base.Load(stm);

            // The array is sized from the count byte before any entry is read; a count of zero
            // leaves it empty and goes straight to the checksum check.
            arrAlmanac = new AlmanacInfo[this.ReadByte()];
            for (int i = 0; i < arrAlmanac.Length; i++)
            {
                // Each entry is set through the array element itself, which for a struct array
                // changes the stored entry and not a copy.
                arrAlmanac[i].unNA = this.ReadUInt16();
                arrAlmanac[i].byContentFlag = this.ReadByte();
                arrAlmanac[i].ObsTime.unGPSweek = this.ReadUInt16();
                arrAlmanac[i].ObsTime.ulGPSMilliSeconds = this.ReadUInt32();
                arrAlmanac[i].bySlotNumber = this.ReadByte();
                arrAlmanac[i].byTransSlot = this.ReadByte();
                arrAlmanac[i].byFrequencyNumber = this.ReadByte();
                arrAlmanac[i].unGPSRefWeek = this.ReadUInt16();
                arrAlmanac[i].ulGPSRefTime = this.ReadUInt32();
                arrAlmanac[i].bySatType = this.ReadByte();
                arrAlmanac[i].unHealth = this.ReadUInt32();
                arrAlmanac[i].dTLambdaN = this.ReadDouble();
                arrAlmanac[i].dLambdaN = this.ReadDouble();
                arrAlmanac[i].dDeltaI = this.ReadDouble();
                arrAlmanac[i].dEcc = this.ReadDouble();
                arrAlmanac[i].dArgPerigee = this.ReadDouble();
                arrAlmanac[i].dDeltaT = this.ReadDouble();
                arrAlmanac[i].dDeltaTD = this.ReadDouble();
                arrAlmanac[i].dTau = this.ReadDouble();
            }

            // This throws after arrAlmanac has been replaced, so a failed check leaves the newly
            // read entries in place.
            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
