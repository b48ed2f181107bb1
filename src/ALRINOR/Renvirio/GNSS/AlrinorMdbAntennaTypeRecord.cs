/*
 * Serializes an antenna description record to and from a stream in a fixed field order, with
 * optional phase-center blocks selected by two flag bytes. Save writes the base header, then the
 * fixed fields, then the conditional blocks, and calls FinalizeRecord last. Load reads the same
 * sequence back and throws when VerifyChecksum fails afterwards. Bit 0x02 of byAntennaContentFlag
 * gates the whole phase-center section. Inside it, bit 0x01 of byPhaseCenterAntennaContentFlag
 * gates the six L1/L2 offsets and bit 0x02 gates the correction tables, while a clear bit 0x01 in
 * byAntennaContentFlag adds an L2 value after each L1 value. Save and Load must be changed
 * together, since any difference in order breaks round-tripping.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    //System
    using System;
    using System.Text;
    using System.IO;
    using System.Collections.Generic;
    #endregion

    public class AlrinorMdbAntennaTypeRecord : AlrinorMdbRecord
    {
        public override MdbRecordType Type
        {
            get { return MdbRecordType.AntennaType; }
        }

        #region Data fields
        /// <summary>
        /// These lengths are passed to the base string Write and Read overloads, and the same
        /// constant must be used on both sides or every later field shifts.
        /// </summary>
        private const int ANTENNA_NAME_LENGTH = 31;
        private const int IGS_ANTENNA_NAME_LENGTH = 32;
        private const int ANTENNA_SERIAL_ID_LENGTH = 32;

        public Byte byCreator = 0x01;
        public Byte byAntennaType = 0x5a;
        public string strAntennaName;
        public string strIGSAntennaName;
        public string strAntennaSerialID;
        /// <summary>
        /// With the default 0x01, bit 0x02 is clear, so a newly built record writes no phase-center
        /// section, and bit 0x01 is set, so only L1 corrections would be written.
        /// </summary>
        public byte byAntennaContentFlag = 0x01;
        public Byte bySetupID;
        public float fOffsetV;
        public float fOffsetHz;
        public float fL1OffsetE;
        public float fL1OffsetN;
        public float fL1OffsetH;
        public float fL2OffsetE;
        public float fL2OffsetN;
        public float fL2OffsetH;
        public byte byPhaseCenterAntennaContentFlag;
        public Int16 nAzimuthInterval;
        public Int16 nElevationInterval;
        /// <summary>
        /// Corrections are held as doubles but serialized as Int16 tenths, as Save shows.
        /// </summary>
        public List<double> lstL1Corrections;
        public List<double> lstL2Corrections;
        #endregion

        public override void Save(System.IO.Stream stm)
        {
            // The base header goes out before the payload, and FinalizeRecord is called only after
            // the last conditional field has been written.
            base.Save(stm);

            this.Write(this.byAntennaContentFlag);
            this.Write(this.strAntennaName, ANTENNA_NAME_LENGTH, Encoding.Unicode);
            this.Write(this.strAntennaSerialID, ANTENNA_SERIAL_ID_LENGTH, Encoding.UTF8);
            this.Write(this.byAntennaType);
            this.Write(this.strIGSAntennaName, IGS_ANTENNA_NAME_LENGTH, Encoding.UTF8);
            this.Write(this.bySetupID);
            this.Write(this.byCreator);
            this.Write(fOffsetV);
            this.Write(fOffsetHz);

            if ((byAntennaContentFlag & 0x02) == 0x02)
            {
                this.Write(this.byPhaseCenterAntennaContentFlag);
                if ((byPhaseCenterAntennaContentFlag & 0x01) == 0x01)
                {
                    this.Write(fL1OffsetH);
                    this.Write(fL2OffsetH);
                    this.Write(fL1OffsetE);
                    this.Write(fL1OffsetN);
                    this.Write(fL2OffsetE);
                    this.Write(fL2OffsetN);
                }
                if ((byPhaseCenterAntennaContentFlag & 0x02) == 0x02)
                {
                    this.Write(nAzimuthInterval);
                    this.Write(nElevationInterval);
                    // The count goes out as Int16 ahead of the values. lstL1Corrections must be
                    // non-null here, and when bit 0x01 of byAntennaContentFlag is clear,
                    // lstL2Corrections needs at least as many entries because it is indexed with
                    // the same i.
                    this.Write((Int16)lstL1Corrections.Count);
                    for (int i = 0; i < lstL1Corrections.Count; i++)
                    {
                        // Each value is scaled to tenths and rounded, so 15.37 becomes 153.7, is
                        // written as 154 and loads back as 15.4.
                        this.Write((Int16)Math.Round(lstL1Corrections[i] * 10.0));
                        if ((byAntennaContentFlag & 0x01) == 0x00)
                            this.Write((Int16)Math.Round(lstL2Corrections[i] * 10.0));
                    }
                }
            }

            this.FinalizeRecord();
        }

        public override void Load(Stream stm)
        {
            base.Load(stm);

            this.byAntennaContentFlag = this.ReadByte();
            this.Read(out this.strAntennaName, ANTENNA_NAME_LENGTH, Encoding.Unicode);
            this.Read(out this.strAntennaSerialID, ANTENNA_SERIAL_ID_LENGTH, Encoding.UTF8);
            this.byAntennaType = this.ReadByte();
            this.Read(out this.strIGSAntennaName, IGS_ANTENNA_NAME_LENGTH, Encoding.UTF8);
            this.bySetupID = this.ReadByte();
            this.byCreator = this.ReadByte();
            this.fOffsetV = this.ReadFloat();
            this.fOffsetHz = this.ReadFloat();

            // Offsets and lists are reset before the conditional reads, so a record whose flags
            // skip a section ends with zeros and empty lists rather than values left from an
            // earlier Load.
            this.fL1OffsetE = 0;
            this.fL1OffsetN = 0;
            this.fL1OffsetH = 0;
            this.fL2OffsetE = 0;
            this.fL2OffsetN = 0;
            this.fL2OffsetH = 0;
            this.lstL1Corrections = new List<double>();
            this.lstL2Corrections = new List<double>();
            
            if ((byAntennaContentFlag & 0x02) == 0x02)
            {
                byPhaseCenterAntennaContentFlag = this.ReadByte();
                if ((byPhaseCenterAntennaContentFlag & 0x01) == 0x01)
                {
                    fL1OffsetH = this.ReadFloat();
                    fL2OffsetH = this.ReadFloat();
                    fL1OffsetE = this.ReadFloat();
                    fL1OffsetN = this.ReadFloat();
                    fL2OffsetE = this.ReadFloat();
                    fL2OffsetN = this.ReadFloat();
                }
                if ((byPhaseCenterAntennaContentFlag & 0x02) == 0x02)
                {
                    nAzimuthInterval = this.ReadInt16();
                    nElevationInterval = this.ReadInt16();
                    // The loop count comes from the stream. Each pass reads one L1 value and, when
                    // bit 0x01 of byAntennaContentFlag is clear, one L2 value, mirroring Save.
                    Int16 nListSize = this.ReadInt16();
                    for (int i = 0; i < nListSize; i++)
                    {
                        Int16 nValue = this.ReadInt16();
                        lstL1Corrections.Add(nValue / 10.0);
                        if ((byAntennaContentFlag & 0x01) == 0x00)
                        {
                            nValue = this.ReadInt16();
                            lstL2Corrections.Add(nValue / 10.0);
                        }
                    }
                }
            }

            // The checksum is checked only after every field has been consumed; when it fails, the
            // fields already read stay assigned as the exception leaves the method.
            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
