/*
 * Converts depth values between measurement units, including a feet-and-inches form packed into a
 * single number, and exposes the application's GNSS antenna file. ConvertValue first turns a
 * packed source value into decimal feet. It then converts through scalar references that
 * GetUnitOfDepth creates once per unit and caches in static fields, and repacks the result if the
 * target unit is packed. The antenna file is fetched from the application service on every access
 * rather than stored here.
 */
using log4net;
using System;
using System.IO;
using Xamarin.Forms;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Measuring;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.Devices
{
    internal class Utilities
    {
        #region ===§§ CLASS VARIABLES & CONSTANTS ===§§===

        private const string c_strAntennaFile = "list.ant";
        static private ILog log = LogManager.GetLogger(typeof(Utilities));

        /// <summary>
        /// Holds the platform's directory separator as a one-character string.
        /// </summary>
        static private string m_strDirSep = System.IO.Path.DirectorySeparatorChar.ToString();

        static private ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitOfDepthFeets;
        static private ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitOfDepthMeters;
        static private ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitOfDepthInches;
        static private ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitOfDepthCentimeters;

        static private ALRINOR.Renvirio.GNSS.GNSSAntennaFile m_GNSSAntennaFile = null;

        #endregion ===§§ CLASS VARIABLES & CONSTANTS ===§§===

        #region ===§§ CLASS PROPERTIES ===§§===

        internal static GNSSAntennaFile AntennaFile
        {
            get
            {
                // The as cast yields null when the service returns an object of another type.
                // Nothing is cached, so each get asks the service again.
                return (DependencyService.Get<IApplication>().GetAntennaFile() as GNSSAntennaFile);
            }
        }

        #endregion ===§§ CLASS PROPERTIES ===§§===

        #region ===§§ CLASS METHODS ===§§===

        #region ===-- OBTAIN DEVICE DATA ---===

        /// <summary>
        /// Returns dVal unchanged when it is NaN or when both units are equal. Any exception is
        /// logged, and dVal is returned as it stood at that moment.
        /// </summary>
        internal static double ConvertValue(double dVal, ALRINOR.Renvirio.Measuring.MeasurementUnit eSrcUnit, ALRINOR.Renvirio.Measuring.MeasurementUnit eTgtUnit)
        {
            try
            {
                if ((!double.IsNaN(dVal)) && ((eSrcUnit != eTgtUnit)))
                {
                    // FractionFeet packs feet into the integer part and inches into the first two
                    // decimals: 5.06 means 5 ft 6 in, so 0.06 * 100 / 12 = 0.5 and the result is
                    // 5.5 feet. Floor or Ceiling keeps the sign for negatives, so -5.06 gives
                    // -5.5. Rounding to 8 places trims binary error such as 0.0599999.
                    if (eSrcUnit == MeasurementUnit.FractionFeet)
                    {
                        double dInt = dVal > 0 ? Math.Floor(dVal) : Math.Ceiling(dVal);
                        dVal = Math.Round((((long)dVal) + ((dVal - dInt) * 100.0) / 12.0), 8);
                    }
                    // Both sides map FractionFeet to Feet, because the scalar references only
                    // handle plain units.
                    dVal = GetUnitOfDepth(eSrcUnit == MeasurementUnit.FractionFeet ? MeasurementUnit.Feet : eSrcUnit).Convert(dVal, GetUnitOfDepth(eTgtUnit == MeasurementUnit.FractionFeet ? MeasurementUnit.Feet : eTgtUnit));
                    // Repacks decimal feet in reverse: 5.5 feet gives 0.5 * 12 / 100 = 0.06, so
                    // the result is 5.06.
                    if (eTgtUnit == ALRINOR.Renvirio.Measuring.MeasurementUnit.FractionFeet)
                    {
                        double dInt = dVal > 0 ? Math.Floor(dVal) : Math.Ceiling(dVal);
                        dVal = Math.Round((((long)dVal) + ((dVal - dInt) * 12.0) / 100.0), 8);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return dVal;
        }

        #endregion ===-- OBTAIN DEVICE DATA ---===

        #region PRIVATE HELP METHODS

        /// <summary>
        /// Lazily builds one scalar reference per supported unit and keeps it in a static field for
        /// later calls. A unit outside the four cases, or a factory failure (which is logged),
        /// yields null, and the caller's Convert then throws into the caller's own catch.
        /// </summary>
        private static ALRINOR.Renvirio.SpatialReferences.IScalarReference GetUnitOfDepth(ALRINOR.Renvirio.Measuring.MeasurementUnit eType)
        {
            IScalarReference scRef = null;
            try
            {
                switch (eType)
                {
                    case MeasurementUnit.Meters:
                        if (m_unitOfDepthMeters == null)
                        {
                            m_unitOfDepthMeters = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
                        }
                        scRef = m_unitOfDepthMeters;
                        break;
                    case MeasurementUnit.Feet:
                        if (m_unitOfDepthFeets == null)
                        {
                            m_unitOfDepthFeets = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitInternationalFeet);
                        }
                        scRef = m_unitOfDepthFeets;
                        break;
                    case MeasurementUnit.Inches:
                        if (m_unitOfDepthInches == null)
                        {
                            m_unitOfDepthInches = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitInches);
                        }
                        scRef = m_unitOfDepthInches;
                        break;
                    case MeasurementUnit.Centimeters:
                        if (m_unitOfDepthCentimeters == null)
                        {
                            m_unitOfDepthCentimeters = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitCentimeters);
                        }
                        scRef = m_unitOfDepthCentimeters;
                        break;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return scRef;
        }

        #endregion PRIVATE HELP METHODS

        #endregion ===§§ CLASS METHODS ===§§===

    }
}
