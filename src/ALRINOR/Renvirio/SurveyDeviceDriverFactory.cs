/*
 * Finds the survey device drivers compiled into this assembly and serves them by ID or by type.
 * The first lookup scans the assembly by reflection and creates every concrete class in the
 * ALRINOR.Renvirio.SurveyDeviceDrivers namespace that implements ISurveyDeviceDriver. It caches those
 * instances keyed by their ID, and every later call returns the same shared instances.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ALRINOR.Renvirio.Ports;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;

namespace ALRINOR.Renvirio
{
    internal class SurveyDeviceDriverFactory : ISurveyDeviceDriverFactory
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public const string c_strDriverLogFile = "GNSSDriverCom.log";

        #region ISurveyDeviceDriverFactory Members

        private IDictionary<Guid, ISurveyDeviceDriver> m_dicDeviceDrivers;
        public SurveyDeviceDriverFactory() { }

        #region Properties

        /// <summary>
        /// Full path of the driver log under the system log folder; the Renvirio20 driver deletes this
        /// file before it creates a device.
        /// </summary>
        public static string DeviceDriverLogfile
        {
            get { return SysUtil.PathCombine(new string[]{SysUtil.LogfilePath, c_strDriverLogFile}); }
        }

        #endregion


        /// <summary>
        /// Once loading has finished, the cache is reused for the life of this factory.
        /// </summary>
        private IDictionary<Guid, ISurveyDeviceDriver> GetDrivers()
        {
            if (m_dicDeviceDrivers == null)
            {
                LoadDrivers();
            }

            return m_dicDeviceDrivers;
        }

        private void LoadDrivers()
        {
            Type[] myTypes = this.GetType().Assembly.GetTypes();
            // Clear table of device drivers
            m_dicDeviceDrivers = new Dictionary<Guid, ISurveyDeviceDriver>();

            for (int i = 0; i < myTypes.Length; i++)
            {
                Type cType = myTypes[i];
                // Needs a parameterless constructor; a type without one, or whose constructor
                // throws, is logged at debug level and skipped.
                if (cType.IsClass == true && cType.IsAbstract == false && cType.Namespace == "ALRINOR.Renvirio.SurveyDeviceDrivers")
                {
                    // Create an instance and register it if it is a survey device driver.
                    try
                    {
                        // Classes in the namespace that are not drivers give null here and are
                        // ignored.
                        ISurveyDeviceDriver oDriver = Activator.CreateInstance(cType) as ISurveyDeviceDriver;
                        if (oDriver != null)
                        {
                            // A second driver with an ID that is already registered makes Add
                            // throw, so the first one is kept and the duplicate is only logged.
                            m_dicDeviceDrivers.Add(oDriver.ID, oDriver);
                        }
                    }
                    catch (System.Exception e)
                    {
                        log.Debug("Exception in LoadDrivers: " + e.Message);
                    }
                }
            }// End Class In Assembly
        }


        /// <summary>
        /// Returns null for an unknown ID.
        /// </summary>
        public ISurveyDeviceDriver GetDriverByID(System.Guid ID)
        {
            ISurveyDeviceDriver oDriver = null;

            IDictionary<Guid, ISurveyDeviceDriver> drivers = GetDrivers();
            if (drivers != null && drivers.ContainsKey(ID))
            {
                drivers.TryGetValue(ID, out oDriver);
            }

            return oDriver;
        }

        public IList<ISurveyDeviceDriver> GetDrivers(SurveyDeviceDriverType eType)
        {
            IDictionary<Guid, ISurveyDeviceDriver> drivers = GetDrivers();
            IList<ISurveyDeviceDriver> driverList = new List<ISurveyDeviceDriver>();

            if(drivers != null)
            {
                // Get drivers depending of the eType parameter.
                foreach (ISurveyDeviceDriver oDriver in drivers.Values)
                {
                    // Flag match: the driver must have every bit of eType set. A combined request
                    // returns only drivers that carry all of those bits, and an eType of zero
                    // matches every driver.
                    if ((oDriver.Type & eType) == eType)
                    {
                        driverList.Add(oDriver);
                    }
                }
            }

            return driverList;
        }
        #endregion
    }
}
