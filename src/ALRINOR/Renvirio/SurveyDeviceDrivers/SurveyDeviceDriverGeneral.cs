/*
 * Driver for the phone's own location provider, used on devices that are not the Renvirio20 model and
 * not the LD350 product type. The factory finds it by reflection and keeps one instance of it.
 * CreateDevice hands out a single cached GeneralLocationProvider, so all callers share one device.
 * Its name, description and manufacturer come from the running system.
 */
using System;

using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;

using ALRINOR.Renvirio.Ports;
using ALRINOR.SystemUtilities;

using Android.Content;
using Android.Locations;
using Android.OS;

namespace ALRINOR.Renvirio.SurveyDeviceDrivers
{
    #region Class SurveyDeviceDriverGeneral
    internal class SurveyDeviceDriverGeneral : ISurveyDeviceDriver, IGNSSDeviceDriver
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created on the first CreateDevice call and reused after that.
        /// </summary>
        private ISurveyDevice m_surveyDevice;

        #region Constructor

        public SurveyDeviceDriverGeneral()
        {
        }

        #endregion

        #region ISurveyDeviceDriver Members

        #region Properties

        public Guid ID
        {
            get { return AlrinorSurveyDeviceDriverIDs.GNSS.GeneralAntenna; }
        }

        public SurveyDeviceDriverType Type
        {
            get
            {
                return SurveyDeviceDriverType.Device;
            }
        }

        public string Name
        {
            get
            {
                return SystemInfo.GetSystemName();
            }
        }

        public string Description
        {
            get
            {
                return SurveyEngines.Strings.BuiltInLocationProvider;
            }
        }

        public string Manufacturer
        {
            get
            {
                // Only the first letter of Build.Manufacturer is made upper case, so a value of
                // "acme" becomes "Acme"; an empty or null value gives an empty string.
                string strManufacturer = global::Android.OS.Build.Manufacturer;
                if(!string.IsNullOrEmpty(strManufacturer))
                {
                    return string.Format("{0}{1}", Char.ToUpper(strManufacturer[0]), strManufacturer.Substring(1));
                }
                else
                {
                    return "";
                }
            }
        }

        #endregion
        #region Functions

        public bool IsDeviceEmbedded()
        {
            // The device GPS antenna is the Built-In and embedded as well.
            return true;
        }

        /// <summary>
        /// Excluded outright on the Renvirio20 model or the LD350 product type. Anywhere else the
        /// driver counts as installed when the system LocationManager has a GPS provider, because
        /// GetProvider returns null when that provider is absent.
        /// </summary>
        public bool IsDriverInstalled()
        {
            if (SystemInfo.IsRenvirio20() || GNSSMeasurementEngine.ApplicationType == ProductType.LD350)
                return false;

            var gps = (LocationManager)global::Android.App.Application.Context.GetSystemService(global::Android.Content.Context.LocationService);
            return (gps.GetProvider(LocationManager.GpsProvider) != null);
        }


		public ISurveyDevice CreateDevice()
		{
            if(m_surveyDevice == null)
            {
                m_surveyDevice = new GeneralLocationProvider();
            }

            return m_surveyDevice;
		}

        #endregion

		#endregion

        #region ISurveyDeviceDriverEx Members

		public IGNSSAntenna[] SupportedAntennas
        {
			// A single antenna entry, built anew on each read.
			get { return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.SphericalPhoneAntenna) }; }
        }

        /// <summary>
        /// No antenna name is accepted and no connected antenna is reported; the antenna list above
        /// holds only the one fixed entry.
        /// </summary>
        public bool IsAntennaNameValid(string strName)
        {
            return false;
        }

        public bool IsConnectedAntennaSupported(IVirtualPort vtPort, out string strAntennaName)
        {
            strAntennaName = "";
            return false;
        }
        #endregion
    }
    #endregion
}
