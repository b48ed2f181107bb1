/*
 * Writes and reads one GLONASS ephemeris as a fixed run of binary fields that follows the record
 * header handled by the base class. Save writes the header, then the epoch as week and then
 * milliseconds, then every field in declaration order, and ends with FinalizeRecord. Load reads
 * the same fields in the same order and types, then throws if VerifyChecksum fails. Save and Load
 * must change together: a field added, dropped or moved in only one of them shifts every later
 * field on read.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.IO;
    #endregion

    /// <summary>
    /// Broadcast ephemeris of one GLONASS satellite (position, velocity and lunisolar
    /// acceleration in PZ-90, clock offsets).
    /// </summary>
    public class AlrinorMdbGlonassEphemerisRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// Fixed record tag for every instance of this class, whatever its field values are.
        /// </summary>
        public override MdbRecordType Type
        {
            get { return MdbRecordType.GlonassEphemeris; }
        }

        /// <summary>
        /// Not written as one value: Save and Load move it as two fields, the 16-bit week first and
        /// then the 32-bit millisecond count.
        /// </summary>
        public GNSSTime Time;

        public byte bySlotNumber;
        /// <summary>
        /// Signed byte, so Save and Load must keep using the sbyte overloads; the byte overload
        /// would change how negative values are stored and read back.
        /// </summary>
        public sbyte sbyFreqNumber;
        public byte bySatelliteType;
        public ushort unReferenceWeek;
        public uint ulReferenceTime;
        public int lGPSGlonassTimeOffset;
        public ushort unDateNumber;
        public uint ulIssue;
        public uint ulHealth;
        public double dPosX;
        public double dPosY;
        public double dPosZ;
        public double dVelX;
        public double dVelY;
        public double dVelZ;
        public double dLSAccuracyX;
        public double dLSAccuracyY;
        public double dLSAccuracyZ;
        public double dTau;
        public double dDeltaTau;
        public double dFreqCorrectionGamma;
        public uint ulTimeOfFrameStart;
        public uint ulTechParameter;
        public uint ulUserRange;
        public uint ulAgeOfData;
        public uint ulFlags;

        /// <summary>
        /// FinalizeRecord must remain the last call, after every field is written, so that it
        /// covers the complete record.
        /// </summary>
        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            this.Write(this.Time.unGPSweek);
            this.Write(this.Time.ulGPSMilliSeconds);
            this.Write(bySlotNumber);
            this.Write(sbyFreqNumber);
            this.Write(bySatelliteType);
            this.Write(unReferenceWeek);
            this.Write(ulReferenceTime);
            this.Write(lGPSGlonassTimeOffset);
            this.Write(unDateNumber);
            this.Write(ulIssue);
            this.Write(ulHealth);
            this.Write(dPosX);
            this.Write(dPosY);
            this.Write(dPosZ);
            this.Write(dVelX);
            this.Write(dVelY);
            this.Write(dVelZ);
            this.Write(dLSAccuracyX);
            this.Write(dLSAccuracyY);
            this.Write(dLSAccuracyZ);
            this.Write(dTau);
            this.Write(dDeltaTau);
            this.Write(dFreqCorrectionGamma);
            this.Write(ulTimeOfFrameStart);
            this.Write(ulTechParameter);
            this.Write(ulUserRange);
            this.Write(ulAgeOfData);
            this.Write(ulFlags);

            this.FinalizeRecord();
        }

        /// <summary>
        /// Each field is assigned as soon as it is read. When the checksum does not match, the
        /// exception is thrown after the whole object already holds the values read from the
        /// stream.
        /// </summary>
        public override void Load(Stream stm)
        {
            base.Load(stm);

            this.Time.unGPSweek = this.ReadUInt16();
            this.Time.ulGPSMilliSeconds = this.ReadUInt32();
            this.bySlotNumber = this.ReadByte();
            this.sbyFreqNumber = this.ReadSByte();
            this.bySatelliteType = this.ReadByte();
            this.unReferenceWeek = this.ReadUInt16();
            this.ulReferenceTime = this.ReadUInt32();
            this.lGPSGlonassTimeOffset = this.ReadInt32();
            this.unDateNumber = this.ReadUInt16();
            this.ulIssue = this.ReadUInt32();
            this.ulHealth = this.ReadUInt32();
            this.dPosX = this.ReadDouble();
            this.dPosY = this.ReadDouble();
            this.dPosZ = this.ReadDouble();
            this.dVelX = this.ReadDouble();
            this.dVelY = this.ReadDouble();
            this.dVelZ = this.ReadDouble();
            this.dLSAccuracyX = this.ReadDouble();
            this.dLSAccuracyY = this.ReadDouble();
            this.dLSAccuracyZ = this.ReadDouble();
            this.dTau = this.ReadDouble();
            this.dDeltaTau = this.ReadDouble();
            this.dFreqCorrectionGamma = this.ReadDouble();
            this.ulTimeOfFrameStart = this.ReadUInt32();
            this.ulTechParameter = this.ReadUInt32();
            this.ulUserRange = this.ReadUInt32();
            this.ulAgeOfData = this.ReadUInt32();
            this.ulFlags = this.ReadUInt32();

            // Runs only after the last field, so a truncated or misaligned record shows up here
            // unless an earlier read has already failed.
            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
