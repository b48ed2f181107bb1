/*
 * Writes and reads one set of GPS ionosphere and UTC parameters as a run of single-byte fields
 * that follows the base record header. Save writes the reference time as week and then
 * milliseconds, then the source as one byte, then the fields in declaration order, and ends with
 * FinalizeRecord. Load reads them back in the same order and throws when VerifyChecksum fails.
 * Signed and unsigned bytes must keep matching overloads on both sides.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.IO;
    #endregion

    /// <summary>
    /// Ionosphere (Klobuchar alpha/beta) and UTC parameters of the GPS navigation message, in
    /// the scaled integer form of the broadcast (A0 in 4 bytes, A1 in 3 bytes, LSB first).
    /// </summary>
    public class AlrinorMdbIonosphereUTCRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// Fixed record tag for every instance of this class.
        /// </summary>
        public override MdbRecordType Type
        {
            get { return MdbRecordType.IonosphereUTC; }
        }

        public GNSSTime RefTime;
        /// <summary>
        /// Stored as a single byte. Save casts the enum to byte, so only its low 8 bits are kept,
        /// and Load casts that byte back.
        /// </summary>
        public IonosphereSource eIonUtcSource;

        /// <summary>
        /// The alpha and beta terms are signed single bytes. They are kept in their scaled
        /// broadcast form and are not converted to physical units here.
        /// </summary>
        public sbyte byAlpha0;
        public sbyte byAlpha1;
        public sbyte byAlpha2;
        public sbyte byAlpha3;
        public sbyte byBeta0;
        public sbyte byBeta1;
        public sbyte byBeta2;
        public sbyte byBeta3;
        /// <summary>
        /// A0 is kept as four separate raw bytes and A1 as three. Whoever builds the numeric values
        /// must join them low byte first, in the order Save writes them.
        /// </summary>
        public byte byA0_lsb0;
        public byte byA0_lsb1;
        public byte byA0_lsb2;
        public byte byA0_msb;
        public byte byA1_lsb0;
        public byte byA1_lsb1;
        public byte byA1_msb;
        public byte byTot;
        public byte byWnt;
        /// <summary>
        /// The two leap-second fields are signed; the week and day fields next to them are
        /// unsigned.
        /// </summary>
        public sbyte byDeltaTls;
        public byte byWnlsf;
        public byte byDn;
        public sbyte byDeltaTlsf;

        /// <summary>
        /// FinalizeRecord must stay after the last field so that it covers the whole record.
        /// </summary>
        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            this.Write(this.RefTime.unGPSweek);
            this.Write(this.RefTime.ulGPSMilliSeconds);
            this.Write((byte)eIonUtcSource);
            this.Write(byAlpha0);
            this.Write(byAlpha1);
            this.Write(byAlpha2);
            this.Write(byAlpha3);
            this.Write(byBeta0);
            this.Write(byBeta1);
            this.Write(byBeta2);
            this.Write(byBeta3);
            this.Write(byA0_lsb0);
            this.Write(byA0_lsb1);
            this.Write(byA0_lsb2);
            this.Write(byA0_msb);
            this.Write(byA1_lsb0);
            this.Write(byA1_lsb1);
            this.Write(byA1_msb);
            this.Write(byTot);
            this.Write(byWnt);
            this.Write(byDeltaTls);
            this.Write(byWnlsf);
            this.Write(byDn);
            this.Write(byDeltaTlsf);

            this.FinalizeRecord();
        }

        /// <summary>
        /// Fields are assigned while they are read, so when the checksum fails the exception leaves
        /// the object already filled with the values from the stream.
        /// </summary>
        public override void Load(Stream stm)
        {
            base.Load(stm);

            this.RefTime.unGPSweek = this.ReadUInt16();
            this.RefTime.ulGPSMilliSeconds = this.ReadUInt32();
            this.eIonUtcSource = (IonosphereSource)this.ReadByte();
            this.byAlpha0 = this.ReadSByte();
            this.byAlpha1 = this.ReadSByte();
            this.byAlpha2 = this.ReadSByte();
            this.byAlpha3 = this.ReadSByte();
            this.byBeta0 = this.ReadSByte();
            this.byBeta1 = this.ReadSByte();
            this.byBeta2 = this.ReadSByte();
            this.byBeta3 = this.ReadSByte();
            this.byA0_lsb0 = this.ReadByte();
            this.byA0_lsb1 = this.ReadByte();
            this.byA0_lsb2 = this.ReadByte();
            this.byA0_msb = this.ReadByte();
            this.byA1_lsb0 = this.ReadByte();
            this.byA1_lsb1 = this.ReadByte();
            this.byA1_msb = this.ReadByte();
            this.byTot = this.ReadByte();
            this.byWnt = this.ReadByte();
            this.byDeltaTls = this.ReadSByte();
            this.byWnlsf = this.ReadByte();
            this.byDn = this.ReadByte();
            this.byDeltaTlsf = this.ReadSByte();

            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
