/*
 * Enumerates and searches the antenna-type records of an antenna database file, wrapping each
 * record in a GNSSAntenna. ReadFirstAntenna gets an IDataStorage from the Xamarin.Forms
 * DependencyService, opens the file and moves to the first matching record. ReadNextAntenna then
 * calls FindNext on the same open storage, so it only works after ReadFirstAntenna. Both methods
 * skip records that FilterAntenna rejects and pad IGS names the same way. Both close the storage
 * when the records run out or a read throws. The two search methods restart this enumeration and
 * scan the records in order with no usage filter.
 */
using Xamarin.Forms;
using System;
using System.IO;
using ALRINOR.Renvirio.Data;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Class to get antenna information from the GNSSAntennaFile (*.mdb).
    /// </summary>
    public class GNSSAntennaFile : Framework.IGNSSAntennaFile, IDisposable
    {
        /// <summary>
        /// Shared by all instances; only the catch blocks of the two read methods write to it.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(GNSSAntennaFile));

        /// <summary>
        /// FilterAntenna only reacts to Reference; All and Rover, including its alias, accept every
        /// record.
        /// </summary>
        public enum AntennaUsageType
        {
            All,
            Rover,
            Reference,

            // Names used by callers (aliases share the value they stand for).
            GBA_Rover_GBAG1 = Rover
        }

        private string m_strAntennaFilename;
        /// <summary>
        /// Created on the first ReadFirstAntenna call and kept after Close, so later reads reopen
        /// the same object. It must also implement IDataStorageReader for MdbRecordType and
        /// AlrinorMdbRecord, because every read casts it to that.
        /// </summary>
        private IDataStorage m_mdbStorage;
        /// <summary>
        /// Substrings that drop an antenna from Reference results when they appear anywhere in its
        /// name.
        /// </summary>
        private string[] m_arrRefAntennaFilter = new string[] { "Pole", "SmartStn", "ZGP800", "TS30", "MNA", "GS08" };

        /// <summary>
        /// Constructor
        /// </summary>
        public GNSSAntennaFile()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strFilename"></param>
        public GNSSAntennaFile(string strFilename)
        {
            m_strAntennaFilename = strFilename;
        }

        /// <summary>
        /// Filters the invalid antenna types.
        /// </summary>
        /// <param name="eType"></param>
        /// <param name="Antenna"></param>
        private bool FilterAntenna(AntennaUsageType eType, IGNSSAntenna Antenna)
        {
            bool bValid = true;
            if(eType == AntennaUsageType.Reference)
            {
                string strName = Antenna.Name;
                for(int i = 0; i < m_arrRefAntennaFilter.Length && bValid == true; i++)
                {
                    // Culture-sensitive substring search: "Base Pole 2" contains "Pole" and is
                    // rejected, and the loop stops at the first hit.
                    if(strName.IndexOf(m_arrRefAntennaFilter[i]) >= 0)
                    {
                        bValid = false;
                    }
                }
            }
            return bValid;
        }
        /// <summary>
        /// Gets or sets the File.
        /// </summary>
        public string File
        {
            get { return m_strAntennaFilename; }
            set { m_strAntennaFilename = value; }
        }
        public bool ReadFirstAntenna(AntennaUsageType eType, out IGNSSAntenna Antenna)
        {
            Antenna = null;
            try
            {
                // Instantiate data storage
                if (m_mdbStorage == null)
                {
                    // NewInstance gives this object its own storage rather than a shared one.
                    m_mdbStorage = DependencyService.Get<IDataStorage>(DependencyFetchTarget.NewInstance);
                }
                // Open database
                m_mdbStorage.Open(m_strAntennaFilename); 
                AlrinorMdbRecord dataRecord;
                // Try to find the first antenna record
                if ((m_mdbStorage as IDataStorageReader<MdbRecordType, AlrinorMdbRecord>).FindFirst(MdbRecordType.AntennaType, out dataRecord))
                {
                    // Create antenna
                    Antenna = new GNSSAntenna((AlrinorMdbAntennaTypeRecord)dataRecord);
                    // Check filter
                    while (!FilterAntenna(eType, Antenna))
                    {
                        // Cleared before each FindNext, so running out of records leaves Antenna
                        // null and the method returns false.
                        Antenna = null;
                        // Get next antenna record
                        if (!(m_mdbStorage as IDataStorageReader<MdbRecordType, AlrinorMdbRecord>).FindNext(out dataRecord))
                            break;
                        // Create next antenna
                        Antenna = new GNSSAntenna((AlrinorMdbAntennaTypeRecord)dataRecord);
                    }
                    if (Antenna != null)
                    {
                        string strIGSName = Antenna.IGSName;
                        // Names shorter than 20 characters are padded to 20 and their last four
                        // replaced with NONE. "ABC123" becomes "ABC123" plus ten spaces plus
                        // "NONE", and an 18-character name loses its last two characters. Names of
                        // 20 or more characters, and empty or null names, stay as read.
                        if (!string.IsNullOrEmpty(strIGSName) && (strIGSName.Length < 20))
                        {
                            strIGSName = string.Format("{0,-20}", strIGSName);
                            Antenna.IGSName = strIGSName.Substring(0, 16) + "NONE";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to read first antenna from " + m_strAntennaFilename, ex);
                // Closes the storage before rethrowing, so ReadNextAntenna throws until
                // ReadFirstAntenna is called again.
                Dispose();
                throw;
            }
            if (Antenna == null)
            {
                Dispose();
            }
            return (Antenna != null);
        }
        public bool ReadNextAntenna(AntennaUsageType eType, out IGNSSAntenna Antenna)
        {
            Antenna = null;
            // ReadFirstAntenna must have succeeded and records must remain, because the storage is
            // closed once they run out.
            if (m_mdbStorage == null || !m_mdbStorage.IsOpen())
            {
                throw new Exception("File not open. Call ReadFirstAntenna.");
            }
            try
            {
                do
                {
                    // Reset on each pass, so only reaching the end of the records, not a rejected
                    // record, ends the loop with a null result.
                    Antenna = null;
                    AlrinorMdbRecord dataRecord;
                    // Try to get the next antenna record
                    if (!(m_mdbStorage as IDataStorageReader<MdbRecordType, AlrinorMdbRecord>).FindNext(out dataRecord))
                        break;
                    Antenna = new GNSSAntenna((AlrinorMdbAntennaTypeRecord)dataRecord);
                } while (!FilterAntenna(eType, Antenna));
                if (Antenna != null)
                {
                    string strIGSName = Antenna.IGSName;
                    if (!string.IsNullOrEmpty(strIGSName) && (strIGSName.Length < 20))
                    {
                        strIGSName = string.Format("{0,-20}", strIGSName);
                        Antenna.IGSName = strIGSName.Substring(0, 16) + "NONE";
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to read next antenna from " + m_strAntennaFilename, ex);
                Dispose();
                throw;
            }
            if (Antenna == null)
            {
                Dispose();
            }
            return (Antenna != null);
        }
        /// <param name="strName"></param>
        /// <param name="Antenna"></param>
        public bool SearchAntennaByName(string strName, out IGNSSAntenna Antenna)
        {
            Antenna = null;
            bool bFound = false;
            try
            {
                // Closing an enumeration in progress makes ReadFirstAntenna start again from the
                // first record.
                if (m_mdbStorage != null && m_mdbStorage.IsOpen())
                {
                    m_mdbStorage.Close();
                }
                IGNSSAntenna foundAntenna;
                // Exact, case-sensitive name comparison over all records. A match leaves the
                // storage open, so ReadNextAntenna can continue after it.
                bFound = ReadFirstAntenna(AntennaUsageType.All, out foundAntenna);
                while (bFound && foundAntenna.Name != strName)
                {
                    bFound = ReadNextAntenna(AntennaUsageType.All, out foundAntenna);
                }
                if (bFound)
                {
                    Antenna = foundAntenna;
                }
            }
            catch
            {
                // Any failure, including a file that cannot be opened, reads as not found; errors
                // raised inside the read methods are already logged.
                bFound = false;
            }
            return bFound;
        }
        /// <param name="strIGSName"></param>
        /// <param name="Antenna"></param>
        public bool SearchAntennaByIGSName(string strIGSName, out IGNSSAntenna Antenna)
        {
            Antenna = null;
            bool bFound = false;
            try
            {
                if (m_mdbStorage != null && m_mdbStorage.IsOpen())
                {
                    m_mdbStorage.Close();
                }
                IGNSSAntenna foundAntenna;
                bFound = ReadFirstAntenna(AntennaUsageType.All, out foundAntenna);
                // Compares against the padded IGS name, so a short name only matches in its padded
                // 20-character form.
                while (bFound && foundAntenna.IGSName != strIGSName)
                {
                    bFound = ReadNextAntenna(AntennaUsageType.All, out foundAntenna);
                }
                if (bFound)
                {
                    Antenna = foundAntenna;
                }
            }
            catch
            {
                bFound = false;
            }
            return bFound;
        }

        public void Dispose()
        {
            try
            {
                // Only closes the storage and ignores any error, so it can be called repeatedly;
                // the storage object itself is kept for reuse.
                if (m_mdbStorage != null)
                {
                    m_mdbStorage.Close();
                }
            }
            catch
            {
            }
        }
    }
}
