/*
 * Driver for the receiver built into the Renvirio20 device model, offered to the factory under a fixed
 * ID. It reports itself installed only on that model. Each CreateDevice call starts a fresh log
 * file and builds a new GNSSNovatelDevice that talks over the USB GPS channel. Its antenna list is
 * fixed, and it accepts no antenna names and no external antennas.
 */
using System;
using System.IO;

using ALRINOR.Renvirio.Ports;
using ALRINOR.SystemUtilities;

using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio.SurveyDeviceDrivers
{
    #region Class SurveyDeviceDriverRenvirio20
    internal class SurveyDeviceDriverRenvirio20 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public SurveyDeviceDriverRenvirio20()
        {
        }

		#region Properties

        /// <summary>
        /// Fixed ID used as the factory's dictionary key; if another driver already holds this ID,
        /// this driver is dropped.
        /// </summary>
        public Guid ID
        {
            get { return AlrinorSurveyDeviceDriverIDs.GNSS.Renvirio20; }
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
            get { return "Renvirio 20"; }
        }

        public string Description
        {
            get
            {
                return SurveyEngines.Strings.GnssGisSmartAntenna;
            }
        }

        public string Manufacturer
        {
            get { return "Northwind Instruments Inc."; }
        }

		#endregion


		#region Functions

        public bool IsDeviceEmbedded()
        {
            // The GPS antenna is built-in inside GPS200.
            return true;
        }

        public bool IsDriverInstalled()
        {
            // GPS200 is embedded in Renvirio20 device only.
            return (SysUtil.GetDeviceModel() == DeviceModel.Renvirio20);
        }
        #endregion // End Functions


        #region ISurveyDeviceDriver Members

		/// <summary>
		/// Unlike the general driver, each call returns a new device instance rather than a cached
		/// one.
		/// </summary>
		public ISurveyDevice CreateDevice()
		{
            // Begin a new GPS driver logging file.
            string strGPSLogFile = SurveyDeviceDriverFactory.DeviceDriverLogfile;
            // A failed delete, such as on a locked file, is ignored and the old log stays in
            // place.
            try
            {
                System.IO.File.Delete(strGPSLogFile);
            }
            catch { }

            log.Debug("Creating a new survey device.");

            // The log path is passed only when GNSSMeasurementEngine.LogfileRequired is set;
            // otherwise null is passed, after the old file has already been deleted.
            GNSSNovatelDevice _renvirio20 = new GNSSNovatelDevice(GNSSSensorType.Renvirio20, GNSSMeasurementEngine.LogfileRequired ? strGPSLogFile : null);
            _renvirio20.Port = new USBPort(new NovatelUSBAdapter(USBPort.Channel.GPS));
            return _renvirio20;

 		}

		#endregion

        #region ISurveyDeviceDriverEx Members

        /// <summary>
        /// Builds a new array of three antennas on every read, so a caller can change it without
        /// affecting later reads.
        /// </summary>
        public IGNSSAntenna[] SupportedAntennas
        {
			get { return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.Renvirio20_AntennaP) , new GNSSAntenna(GNSSAntennaCode.Renvirio20_AntennaL) ,new GNSSAntenna(GNSSAntennaCode.Renvirio20_AntennaRenvirioAuxAntenna)}; }
        }

        public bool IsAntennaNameValid(string strName)
        {
            // GPS200 antenna cannot be changed neither.
            return false;
        }

        public bool IsConnectedAntennaSupported(IVirtualPort vtPort, out string strAntennaName)
        {
            // There is no external antenna connected to Renvirio20.
            strAntennaName = "";
            return false;
        }

        #endregion
    }
    #endregion
}
