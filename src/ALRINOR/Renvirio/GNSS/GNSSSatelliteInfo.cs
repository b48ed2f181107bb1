/*
 * Holds tracking data for one satellite: number, signal-to-noise ratio, azimuth, elevation, system
 * and usage. Setting SatelliteNr also derives the system from inclusive number ranges. Type can be
 * overwritten afterwards until SatelliteNr is set again. Usage is never set by either constructor.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    class GNSSSatelliteInfo : IGNSSSatelliteInfo
    {
        private int m_nSatelliteNr;
        private int m_nSignalNoiseRatio;
        private int m_nAzimuth;
        private int m_nElevation;

        private GNSSSystem m_GNSSSystem;
        private SatelliteUsage m_eSatelliteUsage;

        #region IGNSSSatelliteInfo Members

        /// <summary>
        /// Takes elevation before azimuth. It routes the number through SatelliteNr so the system
        /// is derived, but writes the other fields directly.
        /// </summary>
        public GNSSSatelliteInfo(int nSatNr, int nElev, int nAzi, int nSNR)
        {
            SatelliteNr = nSatNr;
            this.m_nAzimuth = nAzi;
            this.m_nElevation = nElev;
            m_nSignalNoiseRatio = nSNR;
        }

        /// <summary>
        /// Leaves Type at the enum's zero value, because no satellite number is assigned.
        /// </summary>
        public GNSSSatelliteInfo()
        {
        }

        public int SatelliteNr
        {
            get
            {
                return m_nSatelliteNr;
            }
            set
            {
                // Ranges are checked in order and are inclusive. For example, 70 falls in 65–96
                // and gives GALILEO, while 100 or 180 fall in the gaps and give UNKNOWN.
                m_nSatelliteNr = value;

                //GPS:            1~32
                //QZSS:           33~64
                //Galileo:        65~96
                //BeiDou:         140~176
                //GLONASS-Prn:    191~227
                if (m_nSatelliteNr >= 1 && m_nSatelliteNr <= 32)
                {
                    m_GNSSSystem = GNSSSystem.GPS;
                }
                else if (m_nSatelliteNr >= 33 && m_nSatelliteNr <= 64)
                {
                    m_GNSSSystem = GNSSSystem.QZSS;
                }
                else if (m_nSatelliteNr >= 65 && m_nSatelliteNr <= 96)
                {
                    m_GNSSSystem = GNSSSystem.GALILEO;
                }
                else if (m_nSatelliteNr >= 140 && m_nSatelliteNr <= 176)
                {
                    m_GNSSSystem = GNSSSystem.BEIDOU;
                }
                else if (m_nSatelliteNr >= 191 && m_nSatelliteNr <= 227)
                {
                    m_GNSSSystem = GNSSSystem.GLONASS;
                }
                else
                {
                    // This case also covers 0, negative numbers and anything above 227.
                    m_GNSSSystem = GNSSSystem.UNKNOWN;
                }
            }
        }

        public int SignalNoiseRatio
        {
            get
            {
                return m_nSignalNoiseRatio;
            }
            set
            {
                m_nSignalNoiseRatio = value;
            }
        }

        public int Azimuth
        {
            get
            {
                return m_nAzimuth;
            }
            set
            {
                m_nAzimuth = value;
            }
        }

        public int Elevation
        {
            get
            {
                return m_nElevation;
            }
            set
            {
                m_nElevation = value;
            }
        }

        public GNSSSystem Type
        {
            get
            {
                return m_GNSSSystem;
            }
            // Overrides the derived system. The next SatelliteNr assignment re-derives it and
            // discards this value.
            set
            {
                m_GNSSSystem = value;
            }
        }

        public SatelliteUsage Usage
        {
            get
            {
                return m_eSatelliteUsage;
            }
            set
            {
                m_eSatelliteUsage = value;
            }
        }
        #endregion
    }
}
