/*
 * Holds a record whose type is known only from its header byte. Load reads the header through the
 * base class, keeps the rest of the data as raw bytes and checks the checksum, and Save writes
 * those bytes back unchanged. GetSpecificRecord then picks the record class that matches the type
 * byte, rebuilds the full record bytes in memory and lets that class load them. The typed record
 * is therefore parsed from the same bytes the file held.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.IO;
    #endregion

    /// <summary>
    /// A record of any type: keeps the record data as read, so the record can be checked and
    /// then turned into the record class of its type.
    /// </summary>
    public class AlrinorMdbGenericRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// The array starts empty, so Save on a record that was never loaded writes a header with
        /// no data.
        /// </summary>
        private byte[] m_arrData = new byte[0];

        public override MdbRecordType Type
        {
            get { return (MdbRecordType)m_byRecType; }
        }

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);

            this.Write(m_arrData, 0, m_arrData.Length);

            this.FinalizeRecord();
        }

        public override void Load(Stream stm)
        {
            base.Load(stm);

            // A length shorter than the data offset would give a negative array size; a length
            // equal to REC_DATA_INDEX gives an empty data array.
            if (m_nRecLength < REC_DATA_INDEX)
                throw new Exception("record length mismatch");

            m_arrData = new byte[m_nRecLength - REC_DATA_INDEX];
            this.Read(m_arrData, 0, m_arrData.Length);

            if (!this.VerifyChecksum())
                throw new Exception("checksum mismatch");
        }

        /// <summary>
        /// The record loaded into the record class of its type; this record itself for a type
        /// without a record class.
        /// </summary>
        public AlrinorMdbRecord GetSpecificRecord()
        {
            AlrinorMdbRecord record;
            switch (Type)
            {
                case MdbRecordType.AntennaType: record = new AlrinorMdbAntennaTypeRecord(); break;
                case MdbRecordType.DateTimePos: record = new AlrinorMdbDateTimePosRecord(); break;
                case MdbRecordType.Point: record = new AlrinorMdbPointRecord(); break;
                case MdbRecordType.GPSEphemeris: record = new AlrinorMdbGPSEphemerisRecord(); break;
                case MdbRecordType.SatelliteSettings: record = new AlrinorMdbSatelliteSettingsRecord(); break;
                case MdbRecordType.ObservationNew: record = new AlrinorMdbNewObservationRecord(); break;
                case MdbRecordType.IonosphereUTC: record = new AlrinorMdbIonosphereUTCRecord(); break;
                case MdbRecordType.Page25_5: record = new AlrinorMdbPage25_5Record(); break;
                case MdbRecordType.Page25_4: record = new AlrinorMdbPage25_4Record(); break;
                case MdbRecordType.TimeZone: record = new AlrinorMdbTimeZoneRecord(); break;
                case MdbRecordType.CanceledPoint: record = new AlrinorMdbCanceledPointRecord(); break;
                case MdbRecordType.ObsLogRate: record = new AlrinorMdbObsLogRateRecord(); break;
                case MdbRecordType.Survey: record = new AlrinorMdbSurveyRecord(); break;
                case MdbRecordType.GlonassAlmanac: record = new AlrinorMdbGlonassAlmanacRecord(); break;
                case MdbRecordType.GlonassEphemeris: record = new AlrinorMdbGlonassEphemerisRecord(); break;
                case MdbRecordType.GalileoEphemeris: record = new AlrinorMdbGalileoEphemerisRecord(); break;
                case MdbRecordType.BDSEphemeris: record = new AlrinorMdbBDSEphemerisRecord(); break;
                case MdbRecordType.QZSSEphemeris: record = new AlrinorMdbQZSSEphemerisRecord(); break;
                // Any type without a case returns this generic record itself, raw data included.
                default: return this;
            }

            // The record once more as it stands in the file: sync bytes, length, type, data, checksum.
            MemoryStream stm = new MemoryStream();
            // The checksum is the 16-bit negative of the byte sum of length, type and data, so the
            // sum plus the checksum wraps to zero. For length 0x0123, type 0x05 and data 0x10
            // 0x20, the sum is 0x59 and the checksum is 0xFFA7.
            ushort unSum = (ushort)(m_nRecLength & 0xFF);
            unSum += (ushort)(m_nRecLength >> 8);
            unSum += m_byRecType;
            foreach (byte by in m_arrData)
                unSum += by;
            ushort unChecksum = (ushort)(0 - unSum);

            stm.WriteByte(REC_SYNC_BYTE1);
            stm.WriteByte(REC_SYNC_BYTE2);
            stm.Write(BitConverter.GetBytes(m_nRecLength), 0, 2);
            stm.WriteByte(m_byRecType);
            stm.Write(m_arrData, 0, m_arrData.Length);
            stm.Write(BitConverter.GetBytes(unChecksum), 0, 2);
            // Writing left the position at the end; rewinding lets Load read from the first sync
            // byte.
            stm.Position = 0;

            record.Load(stm);
            return record;
        }
    }
}
