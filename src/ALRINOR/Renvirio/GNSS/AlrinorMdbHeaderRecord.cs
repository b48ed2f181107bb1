/*
 * Writes and reads the MDB header record. Save writes, in a fixed order, the GPS time, the format
 * main and sub version, a count of record types, that many pairs of type code and version byte,
 * and a fixed-width previous-file name. If m_tm is not valid, Save first stamps it with the
 * current time. Save then ends with FinalizeRecord. Load reads the remaining body bytes and throws
 * if the checksum does not match.
 */
using System;
using System.Text;

namespace ALRINOR.Renvirio.GNSS
{
    using System.IO;

    /// <summary>
    /// An MDB header record
    /// </summary>
    public class AlrinorMdbHeaderRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// Width in bytes of the previous-file field. Readers expect the field at this exact width,
        /// so changing it shifts the record layout.
        /// </summary>
        private const int MDB_NAME_OF_PREV_FILE_LENGTH = 64;
        
        /// <summary>
        /// If this is not valid when Save runs, it is replaced with GNSSTime.Now() and kept, so
        /// later saves reuse that stamp.
        /// </summary>
        public GNSSTime m_tm;
		/// <summary>
		/// Defaults to empty, so the fixed-width name field is still written when no previous file
		/// is set.
		/// </summary>
		public string m_strPreviousFile = "";

		public AlrinorMdbHeaderRecord()
		{
		}

        public override MdbRecordType Type
        {
            get { return MdbRecordType.HEADER; }
        }

        /// <summary>
        /// Save the record to the stream.
        /// </summary>
        /// <param name="stm">Desitination stream for the record.</param>
        public override void Save(Stream stm)
        {
            base.Save(stm);
            // The replacement is stored back into m_tm rather than used only for this write.
            if (!m_tm.IsValid())
            {
                m_tm = GNSSTime.Now();
            }

            // Time goes out as the GPS week followed by the milliseconds within it.
            Write(m_tm.unGPSweek);
            Write(m_tm.ulGPSMilliSeconds);

            Write(MdbDataStorage.MDB_MAIN_VERSION);
            Write(MdbDataStorage.MDB_SUB_VERSION);
            // This count must equal the pairs written below. There are 24 named, 3 for Galileo,
            // BeiDou and QZSS, and 14 numeric, which gives 41, matching 0x29.
            Write(MdbDataStorage.NUMBER_OF_RECORD_TYPES);

            // Each entry is a type byte followed by its version byte. Some entries write a literal
            // version byte instead of a MdbDataStorage constant, so editing that constant does not
            // change them.
            Write(((byte)MdbRecordType.HEADER));
            Write(MdbDataStorage.HEADER_REC_VERSION);
            Write(((byte)MdbRecordType.JOB));
            Write(MdbDataStorage.JOB_REC_VERSION);
            Write(((byte)MdbRecordType.SYSTEM));
            Write(MdbDataStorage.SYSTEM_REC_VERSION);
            Write(((byte)MdbRecordType.ANTENNA_TYPE));
            Write((byte)0x11);
            Write(((byte)MdbRecordType.MOVING_ANTENNA_HEIGHT));
            Write((byte)0x31);
            Write(((byte)MdbRecordType.DATE_TIME_POS));
            Write(MdbDataStorage.DATE_TIME_POS_REC_VERSION);
            Write(((byte)MdbRecordType.INITIALIZATION));
            Write(MdbDataStorage.INITIALIZATION_REC_VERSION);
            Write(((byte)MdbRecordType.POINT));
            Write(MdbDataStorage.POINT_REC_VERSION);
            Write(((byte)MdbRecordType.GPS_EPHEMERIS));
            Write(MdbDataStorage.GPS_EPHEMERIS_REC_VERSION);
            Write(((byte)MdbRecordType.SATELLITE_SETTINGS));
            Write((byte)0x31);
            Write(((byte)MdbRecordType.OBSERVATION));
            Write(MdbDataStorage.OBSERVATION_REC_VERSION);
            Write(((byte)MdbRecordType.NEW_OBSERVATION));
            Write((byte)0x11);
            Write(((byte)MdbRecordType.GPS_ALMANAC));
            Write(MdbDataStorage.GPS_ALMANAC_REC_VERSION);
            Write(((byte)MdbRecordType.IONOSPHERE_UTC));
            Write(MdbDataStorage.IONOSPHERE_UTC_REC_VERSION);
            Write(((byte)MdbRecordType.PAGE25_5));
            Write((byte)0x01);
            Write(((byte)MdbRecordType.PAGE25_4));
            Write(MdbDataStorage.PAGE25_4_REC_VERSION);
            Write(((byte)MdbRecordType.TIME_ZONE));
            Write(MdbDataStorage.TIME_ZONE_REC_VERSION);
            Write(((byte)MdbRecordType.CANCELLED_POINT));
            Write(MdbDataStorage.CANCELED_POINT_REC_VERSION);
            Write(((byte)MdbRecordType.OBS_LOG_RATE));
            Write(MdbDataStorage.OBS_LOG_RATE_REC_VERSION);
            Write(((byte)MdbRecordType.SURVEY));
            Write(MdbDataStorage.SURVEY_REC_VERSION);
            Write(((byte)MdbRecordType.INTERVAL));
            Write((byte)0x11);
            Write(((byte)MdbRecordType.GLONASS_ALMANAC));
            Write(MdbDataStorage.GLONASS_ALMANAC_REC_VERSION);
            Write(((byte)MdbRecordType.GLONASS_EPH));
            Write(MdbDataStorage.GLONASS_EPHEMERIS_REC_VERSION);
            Write(((byte)MdbRecordType.GLONASS_CLOCK_INFO));
            Write((byte)0x21);

            Write(((byte)MdbRecordType.GALILEO_EPH));
            Write((byte)0x11);

            Write(((byte)MdbRecordType.BEIDOU_EPH));
            Write((byte)0x11);

            Write(((byte)MdbRecordType.QZSS_EPH));
            Write((byte)0x11);

            // These codes are written as raw numbers in the listed order, 149 before 148. The byte
            // layout follows this order exactly.
            Write((byte)141);
            Write((byte)0x11);
            Write((byte)142);
            Write((byte)0x11);
            Write((byte)143);
            Write((byte)0x01);
            Write((byte)144);
            Write((byte)0x01);
            Write((byte)145);
            Write((byte)0x01);
            Write((byte)146);
            Write((byte)0x01);
            Write((byte)147);
            Write((byte)0x01);
            Write((byte)149);
            Write((byte)0x01);
            Write((byte)148);
            Write((byte)0x01);
            Write((byte)150);
            Write((byte)0x01);
            Write((byte)151);
            Write((byte)0x01);
            Write((byte)153);
            Write((byte)0x01);
            Write((byte)154);
            Write((byte)0x01);
            Write((byte)155);
            Write((byte)0x01);

            // The name is ASCII-encoded into a field of MDB_NAME_OF_PREV_FILE_LENGTH (64) bytes.
            Write(m_strPreviousFile, MDB_NAME_OF_PREV_FILE_LENGTH, Encoding.ASCII);

            // Runs after every field is written, so any new field must be written before this
            // call.
            FinalizeRecord();
        }

        /// <summary>
        /// Read a record from the stream.
        /// </summary>
        /// <param name="stm">Source stream from which to read the record.</param>
        public override void Load(Stream stm)
        {
            base.Load(stm);

            // The buffer is sized to m_nRecLength, but only m_nRecLength - 3 bytes are read. This
            // parallels FindRecord, which skips RecordLength - 3 bytes after the length and type
            // fields.
            byte[] rgbData = new byte[m_nRecLength];

            Read(rgbData, 0, m_nRecLength - 3);
            
            if (!VerifyChecksum())
            {
                // A mismatch is reported as a plain Exception, not a specific exception type.
                throw (new Exception("checksum mismatch"));
            }
        }
    }
}
