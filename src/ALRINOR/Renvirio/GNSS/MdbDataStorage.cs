using System;
using System.IO;
using log4net;
using ALRINOR.Renvirio.Data;


namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// This is a storage class using MDB binary files
    /// </summary>
    public class MdbDataStorage : IDataStorage, 
                                  IDataStorageWriter<AlrinorMdbRecord>, 
                                  IDataStorageReader<MdbRecordType, AlrinorMdbRecord>
    {
        /*
		 * Public constants
		 */
		public const byte MDB_MAIN_VERSION						= 0x01;
		public const byte MDB_SUB_VERSION						= 0x07;
		public const byte NUMBER_OF_RECORD_TYPES				= 0x29;	// 41 Record types

		// Record version numbers (almost all 1.7, except..)
		public const byte HEADER_REC_VERSION						= 0x11;	// 0x65 (101) Header Record, version 1.7
		public const byte JOB_REC_VERSION							= 0x11;	// 0x66 (102) Job Info Record, version 1.7
		public const byte SYSTEM_REC_VERSION						= 0x31;	// 0x68 (104) System Information Record, version 49
		public const byte ANTENNA_TYPE_REC_VERSION					= 0x31;	// 0x69 (105) Antenna Type Record, version 49
		public const byte MOVING_ANTENNA_HEIGHT_REC_VERSION			= 0x11;	// 0x6c (108) Moving Antenna Height Record, version 1.7
		public const byte DATE_TIME_POS_REC_VERSION					= 0x11;	// 0x6d (109) Date, Time, Position Record, version 1.7
		public const byte INITIALIZATION_REC_VERSION				= 0x11;	// 0x6e (110) Initialization Record, version 1.7
		public const byte POINT_REC_VERSION							= 0x31;	// 0x6f (111) Point Record, version 49
		public const byte GPS_EPHEMERIS_REC_VERSION					= 0x11;	// 0x70 (112) GPS L1/L2 Ephemeris Record, version 1.7
		public const byte SATELLITE_SETTINGS_REC_VERSION			= 0x11;	// 0x71 (113) Satellite Settings Record, version 1.7
		public const byte OBSERVATION_REC_VERSION					= 0x21;	// 0x72 (114) Observation Record, version 33
		public const byte NEWOBSERVATION_REC_VERSION				= 0x01;	// 0x73 (115) New Observation Record, version 1.0
		public const byte GPS_ALMANAC_REC_VERSION					= 0x11;	// 0x74 (116) GPS Almanac Record, version 1.7
		public const byte IONOSPHERE_UTC_REC_VERSION				= 0x11;	// 0x75 (117) Ionosphere and UTC Record, version 1.7
		public const byte PAGE25_5_REC_VERSION						= 0x11;	// 0x77 (119) Page 25 Record Type 5, version 1.1
		public const byte PAGE25_4_REC_VERSION						= 0x11;	// 0x79 (121) Page 25 Record Type 4, version 1.7
		public const byte TIME_ZONE_REC_VERSION						= 0x11;	// 0x7a (122) Time Zone Record, version 1.7
		public const byte CANCELED_POINT_REC_VERSION				= 0x11;	// 0x7b (123) Point Record (Cancelled), version 1.7
		public const byte OBS_LOG_RATE_REC_VERSION					= 0x11;	// 0x7c (124) Observation Logging Rate Change, version 1.7
		public const byte SURVEY_REC_VERSION						= 0x11;	// 0x7d (125) Survey Record, version 1.7

		public const byte INTERVAL_REC_VERSION						= 0x21;	// 0x7f (127) Interval Record, version 33
		public const byte GLONASS_ALMANAC_REC_VERSION				= 0x11;	// 0x80 (128) GLONASS Almanac Record, version 1.7
		public const byte GLONASS_EPHEMERIS_REC_VERSION				= 0x11;	// 0x82 (130) GLONASS Ephemeris Record, version 1.7
		public const byte GLONASS_CLOCK_INFO_REC_VERSION			= 0x11;	// 0x83 (131) GLONASS Clock Information, version 1.7
		public const byte GALILEO_EPHEMERIS_REC_VERSION				= 0x01;	// 0x84 (132) Galileo Ephemeris, version 1
		public const byte BEIDOU_EPHEMERIS_REC_VERSION				= 0x01;	// 0x85 (133) BeiDou Ephemeris, version 1
		public const byte QZSS_EPHEMERIS_REC_VERSION				= 0x01;	// 0x8C (140) QZSS Ephemeris, version 1

        #region Fields

        private Stream m_fs;
        private string m_strStorageName;
        private byte[] m_byCurrentIntervalID = new byte[6];
        private MdbRecordType m_NextRecordToFind;
        private Object m_objLock = new Object();
        #endregion

        #region Constructors

        public MdbDataStorage()
        {
            
        }
        #endregion
        
        #region Logger
        //! log4net object used for all logs.
		private static readonly ILog log = LogManager.GetLogger
			(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        
        #region IDataStorage Members
        public bool IsNew()
        {
            if (!Exists(Name))
            {
                return false;
            }
            return new FileInfo(m_strStorageName).Length == 0;
        }

        public byte[] CurrentIntervalID
        {
            get
            {
                return m_byCurrentIntervalID;
            }
        }

        //! Creates a new Interval ID and stores it in the member variable
        public void CreateNewIntervalID()
        {
            lock (m_objLock)
            {
                long lPos = m_fs.Position;

                unsafe
                {
                    byte* p = (byte*)(&lPos);

                    m_byCurrentIntervalID[0] = p[0];
                    m_byCurrentIntervalID[1] = p[1];
                    m_byCurrentIntervalID[2] = p[2];
                    m_byCurrentIntervalID[3] = p[3];
                    m_byCurrentIntervalID[4] = 0;
                    m_byCurrentIntervalID[5] = 0;
                }
            }
        }

        public long Seek(long offset, SeekOrigin origin)
        {
            lock (m_objLock)
            {
                if (m_fs == null)
                {
                    throw new Exception("Storage not open.");
                }

                return m_fs.Seek(offset, origin);
            }
        }

		/// <summary>
		/// Find a specified record type from current position till end of file.
		/// </summary>
		/// <param name="eType">Record type to find with extended record length flag removed (for example: MdbRecordType.INTERVAL).</param>
		/// <param name="DataRecord">Record found (if any).</param>
		/// <returns>True/False if record was/wasn't found.</returns>
		public bool FindRecord(MdbRecordType eType, out AlrinorMdbRecord DataRecord)
        {
            lock (m_objLock)
            {
                DataRecord = null;

                try
                {
                    byte[] StartSequence = new byte[8];

                    while (DataRecord == null && ReadTo(LB2_SYNC))
                    {
                        UInt16 RecordLength = 0;
                        if (2 != m_fs.Read(StartSequence, 0, 2))
                        {
                            break;
                        }

                        unsafe
                        {
                            fixed (byte* pBytes = StartSequence)
                            {
                                RecordLength = *((UInt16*)pBytes);
                            }
                        }
                      
                        byte RecordType = (byte)m_fs.ReadByte();

                        // Looking for the first record regardless of it's type?
                        if (eType != MdbRecordType.ANY && RecordType != (byte)eType)
                        {
                            // Invalid record type? Seek to the end of the record
                            m_fs.Seek(RecordLength - 3, SeekOrigin.Current);
                        }
                        else
                        {
                            // Use generic record to read current record and then find specific type from it
                            AlrinorMdbGenericRecord TempRecord = new AlrinorMdbGenericRecord();

                            long lBefore = m_fs.Seek(-5, SeekOrigin.Current);

                            try
                            {
                                TempRecord.Load(m_fs);

                                DataRecord = (eType != MdbRecordType.ANY) ?
                                    TempRecord.GetSpecificRecord() : TempRecord;
                            }
                            catch
                            {
                                DataRecord = null;

                                // For some reason we couldn't load that record
                                // Let's seek back to where the record starts and go past the synchronization bytes
                                // We found in that record, then look for another synchronization bytes...

                                if (lBefore == m_fs.Seek(0, SeekOrigin.Current))
                                {
                                    // This next fix the case when accidentally the length of a wrong record is zero,
                                    // causing us to read the same record infinitely!
                                    m_fs.Seek(0x02, SeekOrigin.Current);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                return (DataRecord != null);
            }
        }

        /// <summary>
        /// Simply read to the specified byte sequence.
        /// </summary>
        /// <param name="ReadTo">Byte sequence to search AND stop reading at.</param>
        /// <returns>True/False if byte sequence was/wasn't found.</returns>
        private bool ReadTo(byte[] ReadTo)
        {
            lock (m_objLock)
            {
                int nLength = ReadTo.Length;

                if (nLength == 0)
                {
                    return false;
                }

                int i = 0;

                while (i < nLength)
                {
                    int n = m_fs.ReadByte();
                    if (n == -1)
                        break;

                    if (ReadTo[i] == (byte)n)
                        i++;
                    else
                        i = ReadTo[0] == (byte)n ? 1 : 0;
                }

                return i == nLength;
            }
        }
        #endregion
        
        #region IDataStorageWriter Members

        public string Name
        {
            get
            {
                return m_strStorageName;
            }
        }

        public long Length
        {
            get
            {
                return m_fs.Length;
            }
        }

        public bool IsOpen()
        {
            return m_fs != null;
        }

        public void Open(string Name)
        {
            lock (m_objLock)
            {
                if (!IsOpen())
                {
                    m_strStorageName = Name;
                    m_fs = File.Open(m_strStorageName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    m_fs.Seek(0, SeekOrigin.End);
                }
            }
        }

        public bool Exists(string Name)
        {
            return File.Exists(Name);
        }

        public void Close()
        {
            lock (m_objLock)
            {
                if (IsOpen())
                {
                    m_fs.Close();
                    m_fs = null;
                    m_NextRecordToFind = MdbRecordType.NONE;
                }
            }
        }

        public void Flush()
        {
            lock (m_objLock)
            {
                if (IsOpen() && m_fs != null)
                {
                    m_fs.Flush();
                }
            }
        }

        /// <summary>
        /// Stores a MDB record at the end of the storage.
        /// </summary>
        /// <param name="Data">Data to store.</param>
        public void Store(AlrinorMdbRecord Data)
        {
            lock (m_objLock)
            {
                if (IsOpen())
                {
                    m_fs.Seek(0, SeekOrigin.End);
                    Data.Save(m_fs);
                }
            }
        }

		/// <summary>
		/// Moves to the beginning of the storage, searches for the specified record type and reads it.
		/// </summary>
		/// <param name="eType">Record type to find with extended record length flag removed (for example: MdbRecordType.INTERVAL).</param>
		/// <param name="DataRecord">MDB record found (if any).</param>
		/// <returns>True/False if record was/wasn't found.</returns>
        public bool FindFirst(MdbRecordType eType, out AlrinorMdbRecord DataRecord)
        {
            lock (m_objLock)
            {
                if (m_fs == null)
                {
                    throw new Exception("Storage not open.");
                }

                DataRecord = null;

                bool bFound = false;

                try
                {
                    m_NextRecordToFind = eType;

                    m_fs.Seek(0, SeekOrigin.Begin);
                    bFound = FindRecord(eType, out DataRecord);
                }
                catch
                {
                }

                return bFound;
            }
        }

		/// <summary>
		/// Continues searching for the next record.
		/// </summary>
		/// <param name="DataRecord">MDB record found (if any).</param>
		/// <returns>True/False if record was/wasn't found.</returns>
        public bool FindNext(out AlrinorMdbRecord DataRecord)
        {
            lock (m_objLock)
            {
                if (m_fs == null)
                {
                    throw new Exception("Storage not open.");
                }

                if (m_NextRecordToFind == MdbRecordType.NONE)
                {
                    throw new Exception("Record type not initialized. Please call FindFirst before using this method.");
                }

                DataRecord = null;
                bool bFound = false;

                try
                {
                    bFound = FindRecord(m_NextRecordToFind, out DataRecord);
                }
                catch
                {
                }

                return bFound;
            }
        }

		public bool ReadFirst(out AlrinorMdbRecord DataRecord)
		{
			lock (m_objLock)
			{
			DataRecord = null;
			try 
			{
				m_fs.Seek(0, SeekOrigin.Begin);
				return FindRecord(MdbRecordType.ANY, out DataRecord);
			}
			catch(Exception ex)
			{
				log.Error(ex);
			}
				
			return false;
			}
		}

		public bool ReadNext(out AlrinorMdbRecord DataRecord)
		{
			DataRecord = null;
			try 
			{
				return FindRecord(MdbRecordType.ANY, out DataRecord);
			}
			catch(Exception ex)
			{
				log.Error(ex);
			}
				
			return false;
		}
        #endregion
		private static byte[] LB2_SYNC = new byte[] { 0x9C, 0xAE };
    }
}
