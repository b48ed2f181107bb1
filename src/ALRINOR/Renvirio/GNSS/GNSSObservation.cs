/*
 * Holds the summary of one GNSS observation: start time, a static time count, used and visible
 * satellite counts, five DOP values, system flag, solution type, antenna height and antenna. Every
 * property is a plain get/set with no validation or link between values. The DOP values and
 * antenna height start as NaN to mark them as unset. The antenna starts as an UNKNOWN-coded
 * instance rather than null.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    class GNSSObservation : IGNSSObservation, IGNSSPositionDOP
    {
        private DateTime m_dtObsTime;
        private uint m_lObsTimeStatic;
        private int m_lNumTrackedSatellites;
        private int m_lNumVisibleSatellites;

        /// <summary>
        /// NaN means not set. Callers must test with double.IsNaN, because any comparison with NaN
        /// is false.
        /// </summary>
        private double m_dHDOP = Double.NaN;
        private double m_dPDOP = Double.NaN;
        private double m_dVDOP = Double.NaN;
        private double m_dGDOP = Double.NaN;
        private double m_dTDOP = Double.NaN;

        /// <summary>
        /// Both enums start at their zero value until assigned.
        /// </summary>
        private GNSSSystemFlag m_SystemFlag;
        private GNSSSolutionType m_Solution;
        /// <summary>
        /// Unset antenna height is NaN, the same convention as the DOPs.
        /// </summary>
        private double m_dAntennaHeight = Double.NaN ;
        /// <summary>
        /// Each observation gets its own default antenna object, so Antenna is non-null unless null
        /// is assigned.
        /// </summary>
        private IGNSSAntenna m_AntennaInfo = new GNSSAntenna(GNSSAntennaCode.UNKNOWN);



        #region IGNSSPositionDOP Members

        public double HDOP
        {
            get
            {
                return m_dHDOP;
            }
            set
            {
                m_dHDOP = value;
            }
        }

        public double PDOP
        {
            get
            {
                return m_dPDOP;
            }
            set
            {
                m_dPDOP = value;
            }
        }

        public double VDOP
        {
            get
            {
                return m_dVDOP;
            }
            set
            {
                m_dVDOP = value;
            }
        }

        public double GDOP
        {
            get
            {
                return m_dGDOP;
            }
            set
            {
                m_dGDOP = value;
            }
        }

        public double TDOP
        {
            get
            {
                return m_dTDOP;
            }
            set
            {
                m_dTDOP = value;
            }
        }

        #endregion

        #region IGNSSObservation Members

        public GNSSSystemFlag System
        {
            get
            {
                return m_SystemFlag;
            }
            set
            {
                m_SystemFlag = value;
            }
        }

        public GNSSSolutionType Solution
        {
            get
            {
                return m_Solution;
            }
            set
            {
                m_Solution = value;
            }
        }

        public double AntennaHeight
        {
            get
            {
                return m_dAntennaHeight;
            }
            set
            {
                m_dAntennaHeight = value;
            }
        }

        public uint ObsTimeStatic
        {
            get
            {
                return this.m_lObsTimeStatic;
            }
            set
            {
                this.m_lObsTimeStatic = value;
            }
        }

        /// <summary>
        /// Until set, this returns default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime ObsStartTime
        {
            get
            {
                return this.m_dtObsTime;
            }
            set
            {
                this.m_dtObsTime = value;
            }
        }

        /// <summary>
        /// Backed by m_lNumTrackedSatellites. Nothing ties it to NumVisibleSatellites, so the two
        /// can be set in any order or disagree.
        /// </summary>
        public int NumUsedSatellites
        {
            get
            {
                return this.m_lNumTrackedSatellites;
            }
            set
            {
                this.m_lNumTrackedSatellites = value;
            }
        }
        public int NumVisibleSatellites
        {
            get
            {
                return this.m_lNumVisibleSatellites;
            }
            set
            {
                this.m_lNumVisibleSatellites = value;
            }
        }

        public IGNSSAntenna Antenna
        {
            get
            {
                return this.m_AntennaInfo;
            }
            // Accepts null, which replaces the UNKNOWN default.
            set
            {
                this.m_AntennaInfo = value;
            }
        }

        #endregion

    }
}
