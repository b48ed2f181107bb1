/*
 * Holds instrument accuracy values and uses them to assign accuracies to computed survey points.
 * LoadDeviceOffsets finds a survey point's device offset record, and LoadAccuracyValues reads that
 * device's accuracy text into the bearing and distance fields, which otherwise keep their
 * defaults. SetupTargetPoint copies computed coordinates onto a survey point and then lets
 * SetPositionAccuracy combine the base point's accuracies with bearing and distance errors by
 * root-sum-square.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GeoDatabase;
using ALRINOR.Renvirio.Survey;
using log4net;

namespace ALRINOR.Renvirio.GeometryComputations
{
    public class Computation
    {
        #region Members

        /// <summary>
        /// Degrees-to-radians factor, pi/180.
        /// </summary>
        protected const double c_dDegToRadFactor = 0.017453292519943295;
        protected DatabaseEngine m_gdb;
        protected GDB_Computation m_comp;
        /// <summary>
        /// Defaults used until LoadAccuracyValues finds a matching device: bearing 20, distance 10,
        /// distance ppm 5.
        /// </summary>
        protected double m_dStdDevBearing = 20;
        protected double m_dStdDevDistance = 10;
        protected double m_dStdDevDistancePPM = 5;

        private static readonly ILog log =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Members

        #region Methods

        public Computation()
        {
        }

        /// <summary>
        /// Constant term plus the parts-per-million term. Example: distance 1000 with the defaults
        /// gives 10 + 1000*5*1e-3 = 15. A NaN distance or ppm drops the ppm term.
        /// </summary>
        protected double ComputeDistanceAccuracy(double dDistance)
        {
            return m_dStdDevDistance + (double.IsNaN(dDistance) || double.IsNaN(m_dStdDevDistancePPM) ?
                                        0 :
                                        dDistance * m_dStdDevDistancePPM * 1e-3);
        }

        /// <summary>
        /// A null offset returns at once. The device row is looked up by Id and only the first row
        /// is used. Any exception is logged, and fields already parsed keep their new values.
        /// </summary>
        protected void LoadAccuracyValues(SurveyDeviceOffset devOfs)
        {
            try
            {
                if (devOfs == null)
                {
                    return;
                }

                int devCfgID = devOfs.SurveyDeviceId;
                string strCmd = string.Format("SELECT * FROM {0} WHERE Id={1}", typeof(SDB_SurveyDevice).Name, devCfgID);
                List<ALRINOR.Renvirio.GeoDatabase.SDB_SurveyDevice> tblDevices = m_gdb.CreateCommand(strCmd)
                                                                                    .ExecuteQuery<ALRINOR.Renvirio.GeoDatabase.SDB_SurveyDevice>();
                ALRINOR.Renvirio.GeoDatabase.SDB_SurveyDevice dev = tblDevices.FirstOrDefault();

                if (dev != null)
                {
                    //Accuracies: B:+/- 20.0" / D:+/- 10.00 mm + 5.00 ppm / H:+/- 1.0 mm

                    Regex regex = new Regex(@"[+-]?([0-9]*[.])?[0-9]+");

                    // Each '/'-separated segment containing "B:" or "D:" is used. Its first two
                    // characters are skipped, and the first signed decimal number is parsed with
                    // the invariant culture. "+/-" signs are removed before splitting.
                    string[] szAccuracies = dev.Accuracy.Replace("+/-", "").Split('/');

                    string szA = szAccuracies.Where(x => x.Contains("B:")).FirstOrDefault();
                    if (!string.IsNullOrEmpty(szA))
                    {
                        Match matchStdDev = regex.Match(szA.Substring(2));
                        if (matchStdDev.Success)
                        {
                            m_dStdDevBearing = Double.Parse(matchStdDev.Value, CultureInfo.InvariantCulture);
                        }
                    }

                    szA = szAccuracies.Where(x => x.Contains("D:")).FirstOrDefault();
                    if (!string.IsNullOrEmpty(szA))
                    {
                        Match matchStdDev = regex.Match(szA.Substring(2));
                        if (matchStdDev.Success)
                        {
                            m_dStdDevDistance = Double.Parse(matchStdDev.Value, CultureInfo.InvariantCulture);
                        }

                        // The ppm value is the first number after the first '+' in the segment.
                        // For example, "D:10.00 mm + 5.00 ppm" gives 10.00 for distance and 5.00
                        // for ppm.
                        int nPlusIdx = szA.IndexOf("+");
                        if (nPlusIdx >= 0)
                        {
                            matchStdDev = regex.Match(szA.Substring(nPlusIdx + 1));
                            if (matchStdDev.Success)
                            {
                                m_dStdDevDistancePPM = Double.Parse(matchStdDev.Value, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Two lookups: the first SPID link row gives a device config Id, whose first offset row is
        /// wrapped with the database. It returns null when either query finds nothing.
        /// </summary>
        protected SurveyDeviceOffset LoadDeviceOffsets(int nSPID)
        {
            List<SDB_SurveyDeviceOffset> deviceConfigs = null;

            string strCmd = string.Format("SELECT * FROM {0} WHERE SPID={1}", typeof(SDB_DEVOFS2SP).Name, nSPID);
            List<SDB_DEVOFS2SP> surveyPoints2DeviceConfig = m_gdb.CreateCommand(strCmd).ExecuteQuery<SDB_DEVOFS2SP>();

            if (surveyPoints2DeviceConfig != null && surveyPoints2DeviceConfig.Count > 0)
            {
                int deviceConfigID = surveyPoints2DeviceConfig[0].DevCfgId;
                strCmd = string.Format("SELECT * FROM {0} WHERE Id={1}", typeof(SDB_SurveyDeviceOffset).Name, deviceConfigID);
                deviceConfigs = m_gdb.CreateCommand(strCmd).ExecuteQuery<SDB_SurveyDeviceOffset>();
            }

            if (deviceConfigs != null && deviceConfigs.Count > 0)
            {
                return new SurveyDeviceOffset(m_gdb, deviceConfigs[0]);
            }

            return null;
        }

        /// <summary>
        /// A NaN bearing or distance leaves that term out. Example at 100 units with bearing 20:
        /// 20/3600 degrees is about 9.70e-5 rad, times 100 gives 0.0097. Adding distance 10:
        /// sqrt(0.0097^2 + 100*1e-6) is about 0.0139. That error is then root-summed into both the
        /// height and the position accuracy.
        /// </summary>
        protected void SetPositionAccuracy(ALRINOR.Renvirio.Geometry.IPoint ptBase,
                                            double dStdDevPos,
                                            double dStdDevHgt,
                                            double dStdDevBearing,
                                            double dStdDevDistance,
                                            ISurveyPoint sptTgt)
        {
            double dStdDevHgtNew = dStdDevHgt;
            double dStdDevPosNew = dStdDevPos;

            try
            {
                double dSaErr = 0;
                if (!double.IsNaN(dStdDevBearing))
                {
                    double dAzimuth, dDistance;
                    ptBase.ComputeDirectionAndDistance((ALRINOR.Renvirio.Geometry.IPoint)sptTgt, out dAzimuth, out dDistance);
                    dSaErr = dDistance * (dStdDevBearing / 3600 * c_dDegToRadFactor);
                }

                if (!double.IsNaN(dStdDevDistance))
                {
                    dSaErr = Math.Sqrt(dSaErr * dSaErr + dStdDevDistance * dStdDevDistance * 1e-6);
                }

                dStdDevHgtNew = Math.Sqrt(dStdDevHgt * dStdDevHgt + dSaErr * dSaErr);
                dStdDevPosNew = Math.Sqrt(dStdDevPos * dStdDevPos + dSaErr * dSaErr);
            }
            catch (Exception e)
            {
                // On an exception, the unmodified input accuracies are still written to the
                // target.
                log.Error(e);
            }

            sptTgt.SetAccuracy(dStdDevPosNew, dStdDevHgtNew);
        }

        protected void SetupTargetPoint(ALRINOR.Renvirio.Geometry.IPoint ptBase,
                                        double dStdDevPos,
                                        double dStdDevHgt,
                                        double dStdDevBearing,
                                        double dStdDevDistance,
                                        ISurveyPoint sptTgt,
                                        IPoint ptTgt)
        {
            // The coordinates must be assigned first, because SetPositionAccuracy measures the
            // distance from the base point to this target.
            sptTgt.Assign(ptTgt);
            sptTgt.PositionType = PositionType.Computed;
            SetPositionAccuracy(ptBase, dStdDevPos, dStdDevHgt, dStdDevBearing, dStdDevDistance, sptTgt);
        }

        #endregion Methods

        #region Properties

        public ALRINOR.Renvirio.SpatialReferences.ISpatialReference SpatialReference { get; set; }

        public ALRINOR.Renvirio.SpatialReferences.IDatumTransformation DatumTransformation { get; set; }

        #endregion Properties
    }
}
