/*
 * Maps satellite PRN numbers to constellations and carrier signals to wavelengths. The PRN
 * constants define inclusive ranges that the static Is*Satellite predicates test. The frequency
 * constants, in hertz, are divided into SPEED_OF_LIGHT in metres per second to give wavelengths in
 * metres. GetWaveLength picks a wavelength by satellite system and frequency type, and works out
 * GLONASS values from the channel number. The class holds no state; every member is const or
 * static.
 */
namespace ALRINOR.Renvirio.GNSS.Utilities
{
    class FrequencyManager
    {
        /// <summary>
        /// Zero lies below every range minimum, so it fails every Is*Satellite check.
        /// </summary>
        public const int INVALID_PRN_ID = 0;
        /// <summary>
        /// Ranges include both ends. The GPS, Galileo and BeiDou ranges overlap, so PRN 5 passes
        /// IsGPSSatellite, IsGalileoSatellite and IsBeiDouSatellite alike. The predicates only tell
        /// these systems apart when the caller already knows which numbering applies.
        /// </summary>
        public const int MIN_PRN_GPS = 1;
        public const int MAX_PRN_GPS = 32;
        public const int MIN_PRN_GLO = 38;
        public const int MAX_PRN_GLO = 61;
        public const int MIN_PRN_GAL = 1;
        public const int MAX_PRN_GAL = 36;
        public const int MIN_PRN_SBAS = 120;
        public const int MAX_PRN_SBAS = 158;
        /// <summary>
        /// A second SBAS block: IsSBASSatellite accepts a PRN in either 120–158 or 183–187.
        /// </summary>
        public const int MIN_PRN_SBAS_QZSS = 183;
        public const int MAX_PRN_SBAS_QZSS = 187;
        public const int MIN_PRN_QZSS = 193;
        public const int MAX_PRN_QZSS = 197;
        public const int MIN_PRN_BEIDOU = 1;
        public const int MAX_PRN_BEIDOU = 30;
        /// <summary>
        /// Metres per second; with frequencies in hertz, every wavelength below comes out in
        /// metres.
        /// </summary>
        public const double SPEED_OF_LIGHT = 299792458.0;

        //GPS Frequencies
        public const double GPS_L1_FREQUENCY = 1575420000.0;
        public const double GPS_L2_FREQUENCY = 1227600000.0;
        public const double GPS_L5_FREQUENCY = 1176450000.0;
        /// <summary>
        /// 299792458 / 1575420000 gives about 0.1903 m. By the same division, L2 gives about 0.2442
        /// m and L5 about 0.2548 m.
        /// </summary>
        public const double GPS_L1_WAVELENGTH = SPEED_OF_LIGHT / GPS_L1_FREQUENCY;
        public const double GPS_L2_WAVELENGTH = SPEED_OF_LIGHT / GPS_L2_FREQUENCY;
        public const double GPS_L5_WAVELENGTH = SPEED_OF_LIGHT / GPS_L5_FREQUENCY;

        //Glonass Base Frequencies
        public const double GLONASS_L1_BASE_FREQUENCY = 1602000000.0;
        public const double GLONASS_L2_BASE_FREQUENCY = 1246000000.0;
        /// <summary>
        /// Per-channel step of 562500 Hz on L1 and 437500 Hz on L2. GetWaveLength multiplies the
        /// step by the channel number and adds the base frequency.
        /// </summary>
        public const double GLONASS_L1_FREQUENCY_OFFSET = 0.5625 * 1000000.0;
        public const double GLONASS_L2_FREQUENCY_OFFSET = 0.4375 * 1000000.0;

        //Galileo Frequencies
        public const double GAL_E1_FREQUENCY = 1575420000.0;
        /// <summary>
        /// E1 and E5a hold the same values as GPS L1 and L5, and BDS_B2 below holds the E5b value,
        /// so each of these pairs gives the same wavelength.
        /// </summary>
        public const double GAL_E5A_FREQUENCY = 1176450000.0;
        public const double GAL_E5_FREQUENCY = 1191795000.0;
        public const double GAL_E5B_FREQUENCY = 1207140000.0;
        public const double GAL_E6_FREQUENCY = 1278750000.0;
        private const double GAL_E1_WAVELENGTH = SPEED_OF_LIGHT / GAL_E1_FREQUENCY;
        private const double GAL_E5A_WAVELENGTH = SPEED_OF_LIGHT / GAL_E5A_FREQUENCY;
        private const double GAL_E5_WAVELENGTH = SPEED_OF_LIGHT / GAL_E5_FREQUENCY;
        private const double GAL_E5B_WAVELENGTH = SPEED_OF_LIGHT / GAL_E5B_FREQUENCY;
        private const double GAL_E6_WAVELENGTH = SPEED_OF_LIGHT / GAL_E6_FREQUENCY;

        //QZSS Frequencies
        public const double QZSS_L1_FREQUENCY = 1575420000.0;
        /// <summary>
        /// QZSS repeats the GPS L1, L2 and L5 values, and its L6 equals Galileo E6.
        /// </summary>
        public const double QZSS_L2_FREQUENCY = 1227600000.0;
        public const double QZSS_L5_FREQUENCY = 1176450000.0;
        public const double QZSS_L6_FREQUENCY = 1278750000.0;
        private const double QZSS_L1_WAVELENGTH = SPEED_OF_LIGHT / QZSS_L1_FREQUENCY;
        private const double QZSS_L2_WAVELENGTH = SPEED_OF_LIGHT / QZSS_L2_FREQUENCY;
        private const double QZSS_L5_WAVELENGTH = SPEED_OF_LIGHT / QZSS_L5_FREQUENCY;
        private const double QZSS_L6_WAVELENGTH = SPEED_OF_LIGHT / QZSS_L6_FREQUENCY;

        //BeiDou Frequencies
        public const double BDS_B1_FREQUENCY = 1561098000.0;
        public const double BDS_B2_FREQUENCY = 1207140000.0;
        public const double BDS_B3_FREQUENCY = 1268520000.0;
        private const double BDS_B1_WAVELENGTH = SPEED_OF_LIGHT / BDS_B1_FREQUENCY;
        private const double BDS_B2_WAVELENGTH = SPEED_OF_LIGHT / BDS_B2_FREQUENCY;
        private const double BDS_B3_WAVELENGTH = SPEED_OF_LIGHT / BDS_B3_FREQUENCY;

        //NAVIC Frequencies
        public const double NAVIC_L5_FREQUENCY = 1176450000.0;
        private const double NAVIC_L5_WAVELENGTH = SPEED_OF_LIGHT / NAVIC_L5_FREQUENCY;

        /// <summary>
        /// The byte parameter limits PRNs to 0–255; each predicate tests the inclusive range given
        /// by the constants above.
        /// </summary>
        public static bool IsGPSSatellite(byte byPrnID)
        {
            return (byPrnID >= MIN_PRN_GPS) && (byPrnID <= MAX_PRN_GPS);
        }
        public static bool IsGlonassSatellite(byte byPrnID)
        {
            return (byPrnID >= MIN_PRN_GLO) && (byPrnID <= MAX_PRN_GLO);
        }
        /// <summary>
        /// True when the PRN falls in either SBAS block; a QZSS-range PRN such as 193 is not SBAS.
        /// </summary>
        public static bool IsSBASSatellite(byte byPrnID)
        {
            return ((byPrnID >= MIN_PRN_SBAS) && (byPrnID <= MAX_PRN_SBAS)) ||
                ((byPrnID >= MIN_PRN_SBAS_QZSS) && (byPrnID <= MAX_PRN_SBAS_QZSS));
        }
        public static bool IsGalileoSatellite(byte byPrnID)
        {
            return (byPrnID >= MIN_PRN_GAL) && (byPrnID <= MAX_PRN_GAL);
        }
        public static bool IsQZSSSatellite(byte byPrnID)
        {
            return (byPrnID >= MIN_PRN_QZSS) && (byPrnID <= MAX_PRN_QZSS);
        }
        public static bool IsBeiDouSatellite(byte byPrnID)
        {
            return (byPrnID >= MIN_PRN_BEIDOU) && (byPrnID <= MAX_PRN_BEIDOU);
        }
        /// <summary>
        /// Returns NaN for any system and frequency pair not handled below, and for any other
        /// system. Callers must test the result with double.IsNaN, because NaN compares unequal to
        /// everything. nGlonassChannelNo is only read for GLONASS.
        /// </summary>
        public static double GetWaveLength(SatelliteSystem eSatSys, FrequencyType eFreqType, short nGlonassChannelNo)
        {
            double dWaveLength = double.NaN;
            switch (eSatSys)
            {
                case SatelliteSystem.GPS:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1CA:
                        case FrequencyType.L1P:
                            dWaveLength = GPS_L1_WAVELENGTH;
                            break;
                        case FrequencyType.L2P:
                        case FrequencyType.L2PY:
                        case FrequencyType.L2C:
                            dWaveLength = GPS_L2_WAVELENGTH;
                            break;
                        case FrequencyType.L5:
                            dWaveLength = GPS_L5_WAVELENGTH;
                            break;
                        default:
                            break;
                    }
                    break;
                case SatelliteSystem.Glonass:
                    switch (eFreqType)
                    {
                        case FrequencyType.L1CA:
                        case FrequencyType.L1P:
                            // Channel k moves the carrier by k × 562500 Hz. Channel 1 gives
                            // 1602562500 Hz, about 0.18707 m, and channel −7 gives 1598062500 Hz.
                            dWaveLength = SPEED_OF_LIGHT / (GLONASS_L1_BASE_FREQUENCY + nGlonassChannelNo * GLONASS_L1_FREQUENCY_OFFSET);
                            break;
                        case FrequencyType.L2CA:
                        case FrequencyType.L2P:
                        case FrequencyType.L2PY:
                            // The step here is 437500 Hz, so channel 0 gives 1246000000 Hz, about
                            // 0.24060 m. Unlike the GPS branch, this branch accepts L2CA and not
                            // L2C.
                            dWaveLength = SPEED_OF_LIGHT / (GLONASS_L2_BASE_FREQUENCY + nGlonassChannelNo * GLONASS_L2_FREQUENCY_OFFSET);
                            break;
                        default:
                            break;
                    }
                    break;
                case SatelliteSystem.Galileo:
                    switch (eFreqType)
                    {
                        // For Galileo the FrequencyType values act as slots: L1CA gives E1, L1P
                        // gives E5a, L2P gives E5b and L2PY gives E5. Any other type yields NaN.
                        case FrequencyType.L1CA:
                            dWaveLength = GAL_E1_WAVELENGTH;
                            break;
                        case FrequencyType.L1P:
                            dWaveLength = GAL_E5A_WAVELENGTH;
                            break;
                        case FrequencyType.L2P:
                            dWaveLength = GAL_E5B_WAVELENGTH;
                            break;
                        case FrequencyType.L2PY:
                            dWaveLength = GAL_E5_WAVELENGTH;
                            break;
                        default:
                            break;
                    }
                    break;
                case SatelliteSystem.SBAS:
                    switch (eFreqType)
                    {
                        // SBAS only answers for L1CA and uses the GPS L1 wavelength.
                        case FrequencyType.L1CA:
                            dWaveLength = GPS_L1_WAVELENGTH;
                            break;
                        default:
                            break;
                    }
                    break;
                case SatelliteSystem.QZSS:
                    switch (eFreqType)
                    {
                        // L1CA, L5 and L2C map to the QZSS L1, L5 and L2 wavelengths; L1P, L2P and
                        // other types yield NaN.
                        case FrequencyType.L1CA:
                            dWaveLength = QZSS_L1_WAVELENGTH;
                            break;
                        case FrequencyType.L5:
                            dWaveLength = QZSS_L5_WAVELENGTH;
                            break;
                        case FrequencyType.L2C:
                            dWaveLength = QZSS_L2_WAVELENGTH;
                            break;
                        default:
                            break;
                    }
                    break;
                case SatelliteSystem.BeiDou:
                    switch (eFreqType)
                    {
                        // L1CA maps to B1 and L2P maps to B2; every other type yields NaN.
                        case FrequencyType.L1CA:
                            dWaveLength = BDS_B1_WAVELENGTH;
                            break;
                        case FrequencyType.L2P:
                            dWaveLength = BDS_B2_WAVELENGTH;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return dWaveLength;
        }
    }
}
