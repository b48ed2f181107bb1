/*
 * Wraps one survey-device entity row together with the geodatabase that holds it. Its properties
 * read and write the entity directly, and its offsets are fetched from the geodatabase on request.
 * Save writes the entity back, and the entity's Id tells whether it is new, stored or deleted.
 */
using ALRINOR.Renvirio.GeoDatabase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALRINOR.Renvirio.Survey
{
    /// <summary>
    /// Instances of this class represent survey devices which are stored in a geodatabase.
    /// </summary>
    public class SurveyDevice
    {
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="gdb">Geodatabase instance that contains the survey device.</param>
		/// <param name="dev">Database entity that represents the survey device.</param>
		public SurveyDevice(ALRINOR.Renvirio.GeoDatabase.DatabaseEngine gdb, ALRINOR.Renvirio.GeoDatabase.SDB_SurveyDevice dev)
        {
			m_gdb = gdb;
			m_dbDev = dev;
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		protected SurveyDevice()
		{
		}

		/// <summary>
		/// ID of the survey device. This value is set by the geodatabase when the device is saved.
		/// </summary>
		public int Id
        {
            get { return m_dbDev.Id; }
        }

		/// <summary>
		/// The name of the survey device.
		/// </summary>
		public String Name
        {
            // These setters only change the in-memory entity, so edits reach the geodatabase only
            // when Save is called.
            get { return m_dbDev.Name; }
            set { m_dbDev.Name = value; }
        }

		/// <summary>
		/// The type of the survey device.
		/// </summary>
		public SurveyDeviceType Type
        {
            get { return m_dbDev.Type; }
            set { m_dbDev.Type = value; }
        }

		/// <summary>
		/// The description of the survey device.
		/// </summary>
		public String Description
        {
            get { return m_dbDev.Description; }
            set { m_dbDev.Description = value; }
        }

		/// <summary>
		/// The manufacturer of the survey device.
		/// </summary>
		public String Manufacturer
        {
            get { return m_dbDev.Manufacturer; }
            set { m_dbDev.Manufacturer = value; }
        }

		/// <summary>
		/// The serial number of the survey device.
		/// </summary>
		public String SerialNo
        {
            get { return m_dbDev.SerialNo; }
            set { m_dbDev.SerialNo = value; }
        }

		/// <summary>
		/// Accuracy of the survey device.
		/// </summary>
		public String Accuracy
        {
            get { return m_dbDev.Accuracy; }
            set { m_dbDev.Accuracy = value; }
        }

		/// <summary>
		/// Offsets of the survey device.
		/// </summary>
		public IEnumerable<SurveyDeviceOffset> Offsets
        {
            get
            {
                try
                {
                    // The table name comes from the offset entity's type name, so a device with Id
                    // 5 runs "SELECT * FROM SDB_SurveyDeviceOffset WHERE DeviceId=5". Each row is
                    // wrapped with the same geodatabase, and a new device with Id 0 queries
                    // DeviceId=0.
                    return m_gdb.CreateCommand(
                        String.Format("SELECT * FROM {0} WHERE DeviceId={1}",
                        typeof(ALRINOR.Renvirio.GeoDatabase.SDB_SurveyDeviceOffset).Name,
                        m_dbDev.Id)).
                        ExecuteQuery<ALRINOR.Renvirio.GeoDatabase.SDB_SurveyDeviceOffset>().
                        Select((X) => { return new SurveyDeviceOffset(m_gdb, X); });
                }
                catch (Exception e)
                {
                    // A failed query is logged and passed on to the caller, so a failure is never
                    // mistaken for a device without offsets.
                    log.Error(e);
                    throw;
                }
            }
        }

		/// <summary>
		/// This function determines if the survey device is a new entity that is not stored in the geodatabase yet.
		/// </summary>
		public bool IsNew()
        {
            // Save uses the same zero test to choose between insert and update.
            return m_dbDev.Id == 0;
        }

		/// <summary>
		/// This function determines if the current survey device has been deleted.
		/// </summary>
		public bool IsDeleted()
        {
            return m_dbDev.Id == -1;
        }

		/// <summary>
		/// Stores the survey device in the geodatabase. This saves all changes made to the device.
		/// </summary>
		public void Save()
        {
            // Any nonzero Id takes the update path and only an Id of 0 is inserted.
            if (m_dbDev.Id != 0)
            {
                m_gdb.Update(m_dbDev);
            }
            else
            {
                m_gdb.Insert(m_dbDev);
            }
        }

		/// <summary>
		/// This function deletes the survey device from the geodatabase.
		/// </summary>
		public void Delete()
        {
            // A device that was never stored has nothing to remove, so it returns without touching
            // the geodatabase.
            if (m_dbDev.Id == 0)
            {
                return;
            }

            throw new Exception("not implemented");
        }

        /// <summary>
        /// The logger is named after the declaring type, and only the Offsets getter uses it.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This is the geodatabase used for the offset query and for Save.
        /// </summary>
        private ALRINOR.Renvirio.GeoDatabase.DatabaseEngine m_gdb;
        /// <summary>
        /// Every property reads or writes this entity, and its Id drives IsNew, IsDeleted and Save.
        /// </summary>
        private ALRINOR.Renvirio.GeoDatabase.SDB_SurveyDevice m_dbDev;
    }
}
