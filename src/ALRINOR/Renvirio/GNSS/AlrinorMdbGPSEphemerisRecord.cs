/*
 * Reads and writes one GPS ephemeris record. The header goes through the base Save and Load, the
 * satellite's clock and orbit fields follow in one fixed order, and the record is finalized or
 * checked at the end. AlrinorMdbGenericRecord.GetSpecificRecord builds this class for records of
 * type GPSEphemeris and feeds it the rebuilt record bytes. Save and Load must list the same fields
 * in the same order with the same widths, because the stored data carries no field names. Moving a
 * field in only one of the two methods shifts every field after it.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.IO;
    #endregion

    /// <summary>
    /// Broadcast ephemeris of one GPS satellite.
    /// </summary>
    public class AlrinorMdbGPSEphemerisRecord : AlrinorMdbRecord
    {
        public override MdbRecordType Type
        {
            // This type is fixed, unlike the generic record's, which reports whatever type byte it
            // read.
            get { return MdbRecordType.GPSEphemeris; }
        }

        /// <summary>
        /// Load fills these public fields and Save writes them, both in the order below; each field
        /// keeps its stored width, and the enum fields travel as one byte each.
        /// </summary>
        public byte byPrnID;
        public SatelliteHealthType eSatelliteHealth;
        public ushort unGPSweek;
        public ushort unUserRangeAccuracy;
        public ushort unAntiSpoofingFlag;
        public ushort unAlertFlag;
        public SVConfiguration eSVConfig;
        public P2CodeType eL2Code;
        public P2DataFlag eL2PCode;
        public ushort unIssueOfDataClock;
        public float fTgd;
        public uint ulToc;
        public float fAf0;
        public float fAf1;
        public float fAf2;
        public uint ulToe;
        public double dM0;
        public float fDeltaN;
        public double dE;
        public double dSqrtA;
        public double dOmega0;
        public double dInclinationAngle;
        public double dArgumentPerigee;
        public float fOmegaDot;
        public float fRateOfInclinationAngle;
        public float fCuc;
        public float fCus;
        public float fCrc;
        public float fCrs;
        public float fCic;
        public float fCis;

        public override void Save(System.IO.Stream stm)
        {
            // The base header goes out first and FinalizeRecord comes only after the last field,
            // the same order the other record classes keep.
            base.Save(stm);

            this.Write(byPrnID);
            // Enum fields are narrowed to a byte here and widened back with ReadByte in Load.
            this.Write((byte)eSatelliteHealth);
            this.Write(unGPSweek);
            this.Write(unUserRangeAccuracy);
            this.Write(unAntiSpoofingFlag);
            this.Write(unAlertFlag);
            this.Write((byte)eSVConfig);
            this.Write((byte)eL2Code);
            this.Write((byte)eL2PCode);
            this.Write(unIssueOfDataClock);
            this.Write(fTgd);
            this.Write(ulToc);
            this.Write(fAf0);
            this.Write(fAf1);
            this.Write(fAf2);
            this.Write(ulToe);
            this.Write(dM0);
            this.Write(fDeltaN);
            this.Write(dE);
            this.Write(dSqrtA);
            this.Write(dOmega0);
            this.Write(dInclinationAngle);
            this.Write(dArgumentPerigee);
            this.Write(fOmegaDot);
            this.Write(fRateOfInclinationAngle);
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

            this.byPrnID = this.ReadByte();
            this.eSatelliteHealth = (SatelliteHealthType)this.ReadByte();
            this.unGPSweek = this.ReadUInt16();
            this.unUserRangeAccuracy = this.ReadUInt16();
            this.unAntiSpoofingFlag = this.ReadUInt16();
            this.unAlertFlag = this.ReadUInt16();
            this.eSVConfig = (SVConfiguration)this.ReadByte();
            this.eL2Code = (P2CodeType)this.ReadByte();
            this.eL2PCode = (P2DataFlag)this.ReadByte();
            this.unIssueOfDataClock = this.ReadUInt16();
            this.fTgd = this.ReadFloat();
            this.ulToc = this.ReadUInt32();
            this.fAf0 = this.ReadFloat();
            this.fAf1 = this.ReadFloat();
            this.fAf2 = this.ReadFloat();
            this.ulToe = this.ReadUInt32();
            this.dM0 = this.ReadDouble();
            this.fDeltaN = this.ReadFloat();
            this.dE = this.ReadDouble();
            this.dSqrtA = this.ReadDouble();
            this.dOmega0 = this.ReadDouble();
            this.dInclinationAngle = this.ReadDouble();
            this.dArgumentPerigee = this.ReadDouble();
            this.fOmegaDot = this.ReadFloat();
            this.fRateOfInclinationAngle = this.ReadFloat();
            this.fCuc = this.ReadFloat();
            this.fCus = this.ReadFloat();
            this.fCrc = this.ReadFloat();
            this.fCrs = this.ReadFloat();
            this.fCic = this.ReadFloat();
            this.fCis = this.ReadFloat();

            // The fields are already overwritten when this throws, so a record that fails the
            // check keeps the values just read rather than its earlier ones.
            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
