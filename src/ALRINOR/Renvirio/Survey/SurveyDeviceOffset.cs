using ALRINOR.Renvirio.GeoDatabase;
using System;

namespace ALRINOR.Renvirio.Survey
{
    /// <summary>
    /// offset of a survey device, backed by a database record
    /// </summary>
    public class SurveyDeviceOffset
    {
        private DatabaseEngine m_gdb;                                   // the geodatabase
        private SDB_SurveyDeviceOffset m_dbOfs;                         // the database record

        /// <summary>
        /// constructor. SurveyDeviceOffset contains a copy of the database record
        /// </summary>
        /// <param name="gdb">geo database engine</param>
        /// <param name="ofs">the database record</param>
        public SurveyDeviceOffset(DatabaseEngine gdb, SDB_SurveyDeviceOffset ofs)
        {
            this.m_gdb = gdb;
            this.m_dbOfs = ofs;
        }

        /// <summary>
        /// prevent default constructor
        /// </summary>
        protected SurveyDeviceOffset()
        { }

        #region ISurveyDeviceOffset Implementierung

        /// <summary>
        /// get the ID (readonly)
        /// </summary>
        public int Id
        {
            get
            {
                return this.m_dbOfs.Id;
            }
        }

        /// <summary>
        /// get/set the survey device id the offset belongs to
        /// </summary>
        public int SurveyDeviceId
        {
            get
            {
                return this.m_dbOfs.DeviceId;
            }
            set
            {
                this.m_dbOfs.DeviceId = value;
            }
        }

        /// <summary>
        /// get/set the x-offset
        /// </summary>
        public double X
        {
            get
            {
                return this.m_dbOfs.X;
            }
            set
            {
                this.m_dbOfs.X = value;
            }
        }
        /// <summary>
        /// get/set the y-offset
        /// </summary>
        public double Y
        {
            get
            {
                return this.m_dbOfs.Y;
            }
            set
            {
                this.m_dbOfs.Y = value;
            }
        }
        /// <summary>
        /// get/set the z-offset
        /// </summary>
        public double Z
        {
            get
            {
                return this.m_dbOfs.Z;
            }
            set
            {
                this.m_dbOfs.Z = value;
            }
        }

        /// <summary>
        /// test for new object
        /// </summary>
        /// <returns>true if object has not been saved to the database</returns>
        public bool IsNew()
        {
            return this.m_dbOfs.Id == 0;
        }

        /// <summary>
        /// test for deleted object
        /// </summary>
        /// <returns>true if object is marked as deleted</returns>
        public bool IsDeleted()
        {
            return this.m_dbOfs.Id == -1;
        }

        /// <summary>
        /// save new/edited record to database
        /// </summary>
        public void Save()
        {
            if (this.m_dbOfs.Id != 0)
                this.m_gdb.Update(this.m_dbOfs);
            else
            {
                this.m_gdb.Insert(this.m_dbOfs);
            }
        }

        /// <summary>
        /// delete the record from the database
        /// </summary>
        public void Delete()
        {
            if (this.m_dbOfs.Id == 0)
                return;
            throw new Exception("not implemented");
        }

        #endregion
    }
}
