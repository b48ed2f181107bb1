/*
 * Turns raw receiver binary frames into typed message objects, then turns the supported ones into
 * database records. Read checks the three sync bytes, takes the message ID from bytes 4 and 5,
 * builds the matching NovatelMessage subclass and calls its Read. ConvertTo is given such an
 * object, dispatches on its Type and fills one of the static AlrinorMdb record instances, which it
 * hands back through Data. Those record objects are reused, so each conversion overwrites the
 * record handed out by the previous conversion of the same kind. The cycle slip detector and the
 * slip-count dictionary keep per-satellite state from one observation message to the next.
 */
namespace ALRINOR.Renvirio.GNSS
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using ALRINOR.Renvirio.GNSS.Utilities;

    /// <summary>
    /// Every member is static, so all callers share the reused records, the slip state and the
    /// logger.
    /// </summary>
    internal class NovatelBinaryMsgFormat
    {
        /// <summary>
        /// Carries phase history between observation messages; it is consulted only for frequencies
        /// that are both code and phase locked, and it can rewrite the phase it is given.
        /// </summary>
        private static ALRINOR.Renvirio.GNSS.Utilities.CycleSlipDetector m_CycleSlipDetector = new CycleSlipDetector();
        /// <summary>
        /// Slip counter per satellite, keyed by ((short)system &lt;&lt; 8) | satellite ID, so all
        /// frequencies of one satellite share one count. Entries are added on first sight and are
        /// never removed for good.
        /// </summary>
        private static Dictionary<short, byte> m_dicSlipCounts = new Dictionary<short, byte>();
        /// <summary>
        /// One instance is reused for every ionosphere/UTC conversion; each call overwrites its
        /// fields and returns this same object.
        /// </summary>
        private static AlrinorMdbIonosphereUTCRecord m_mdbIonoUtc = new AlrinorMdbIonosphereUTCRecord();
        /// <summary>
        /// Reused for every observation conversion; only its list is replaced on each call, and the
        /// old list is not cleared.
        /// </summary>
        private static AlrinorMdbNewObservationRecord m_mdbObs = new AlrinorMdbNewObservationRecord();
        private static AlrinorMdbGPSEphemerisRecord m_mdbGPSEphemeris = new AlrinorMdbGPSEphemerisRecord();
        private static AlrinorMdbGlonassAlmanacRecord m_mdbGlonassAlmanac = new AlrinorMdbGlonassAlmanacRecord();
        private static AlrinorMdbGlonassEphemerisRecord m_mdbGlonassEphemeris = new AlrinorMdbGlonassEphemerisRecord();
        private static AlrinorMdbBDSEphemerisRecord m_mdbBDSEphemeris = new AlrinorMdbBDSEphemerisRecord();
        private static AlrinorMdbQZSSEphemerisRecord m_mdbQZSSEphemeris = new AlrinorMdbQZSSEphemerisRecord();
        /// <summary>
        /// Shared by the INAV and FNAV converters, which is why each of them explicitly zeroes the
        /// clock fields that belong to the other signal pair.
        /// </summary>
        private static AlrinorMdbGalileoEphemerisRecord m_mdbGalileoEphemeris = new AlrinorMdbGalileoEphemerisRecord();
        /// <summary>
        /// CheckMessage compares these three values against the first three bytes of a frame.
        /// </summary>
        private static byte[] s_arrMessageSync = new byte[] { 170, 0x44, 0x12 };
        /// <summary>
        /// 0x400 is 1024, the same offset that the Galileo converters subtract from the header's
        /// GPS week as a literal.
        /// </summary>
        private const ushort GPS_WEEKS_AT_GST_REFTIME = 0x400;
        /// <summary>
        /// 2^23 − 1, the largest count a signed 24-bit field holds; SplitInBytes rejects raw counts
        /// beyond ±this.
        /// </summary>
        private const double MAX_VALUE_3_BYTES_SIGNED = 8388607.0;
        /// <summary>
        /// 2^31 − 1, the signed 32-bit limit used for the A0 coefficient.
        /// </summary>
        private const double MAX_VALUE_4_BYTES_SIGNED = 2147483647.0;
        /// <summary>
        /// 2^-50, the scale of one count of A1: a raw count is value / LSB.
        /// </summary>
        private const double LSB_IONO_COEFF_A1 = 8.8817841970012523E-16;
        /// <summary>
        /// 2^-30, the scale of one count of A0.
        /// </summary>
        private const double LSB_IONO_COEFF_A0 = 9.3132257461547852E-10;
        /// <summary>
        /// Ascending thresholds searched by GetIndex; the returned index is the stored URA value.
        /// With 16 entries, a value above all of them yields 16.
        /// </summary>
        private static double[] s_arrUraGPS = new double[] { 4.0, 7.84, 16.0, 32.49, 56.0, 127.69, 256.0, 1024.0, 4096.0, 16384.0, 65536.0, 262144.0, 1048576.0, 4194304.0, 1.6777216E+07, 6.7108864E+07 };
        /// <summary>
        /// Fifteen ascending thresholds, so BDS URA indices run from 0 to 15.
        /// </summary>
        private static double[] s_arrUraBDS = new double[] { 2.4, 3.4, 4.85, 6.85, 9.65, 13.65, 24.0, 48.0, 96.0, 192.0, 384.0, 768.0, 1536.0, 3072.0, 6144.0 };
        public static double[] s_arrLockTime = new double[] { 0.0, 16.0, 32.0, 64.0, 128.0, 256.0, 512.0, 1024.0, 2048.0, 4096.0, 8192.0, 16384.0, 32768.0, 65536.0, 131072.0, 262144.0 };
        /// <summary>
        /// Pseudorange standard-deviation thresholds. They have 15 entries, so GetIndex returns
        /// 0..15, which fits the low nibble of byStdDev.
        /// </summary>
        public static double[] s_arrStdDev = new double[] { 0.02, 0.03, 0.045, 0.066, 0.099, 0.148, 0.22, 0.329, 0.491, 0.732, 1.092, 1.692, 2.43, 3.625, 5.409 };
        /// <summary>
        /// Carrier-phase standard-deviation thresholds, also 15 entries, for the high nibble of
        /// byStdDev.
        /// </summary>
        public static double[] s_arrCycle = new double[] { 0.00391, 0.00521, 0.00696, 0.00929, 0.01239, 0.01654, 0.02208, 0.02947, 0.03933, 0.05249, 0.07006, 0.0935, 0.1248, 0.16656, 0.2223 };
        private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Linear scan that returns how many leading entries are strictly below dVal, i.e. the
        /// first index whose entry is ≥ dVal; the table must be ascending. For s_arrUraGPS, 5.0
        /// gives 1 (4.0 &lt; 5.0, 7.84 ≥ 5.0), and 4.0 gives 0. A value above every entry returns
        /// arrVal.Length, and NaN returns 0 because each comparison is false. The ref is only read.
        /// </summary>
        public static ushort GetIndex(ref double[] arrVal, double dVal)
        {
            ushort index = 0;
            while (index < arrVal.Length && dVal > arrVal[index])
            {
                index++;
            }
            return index;
        }

        /// <summary>
        /// Unpacks the 32-bit tracking status. Bits 0–4 are the tracking state, 5–9 the channel, 10
        /// phase lock, 11 parity known, 12 code lock, 13–15 correlator spacing, 16–18 satellite
        /// system, 20 grouping, 21–25 signal type, 26 FEC, 27 primary L1 and 31 channel assignment;
        /// bits 19 and 28–30 are ignored. Example: 0x00011C04 gives state 4, channel 0, phase,
        /// parity and code lock all true, and system 1.
        /// </summary>
        public static void ConvertChannelTrackingStatus(uint ulChannelTrackingStatus, ref ChannelTrackingStatus cts)
        {
            cts.byTrackingState = (byte)(ulChannelTrackingStatus & 0x1f);
            // A 5-bit field, so the sbyte always receives 0..31 and is never negative here.
            cts.sbySVChannelNumber = (sbyte)((ulChannelTrackingStatus & 0x3e0) >> 5);
            cts.bPhaseLockFlag = ((ulChannelTrackingStatus & 0x400) >> 10) != 0;
            cts.bParityKnownFlag = ((ulChannelTrackingStatus & 0x800) >> 11) != 0;
            cts.bCodeLockedFlag = ((ulChannelTrackingStatus & 0x1000) >> 12) != 0;
            cts.byCorrelatorSpacing = (byte)((ulChannelTrackingStatus & 0xe000) >> 13);
            cts.bySatelliteSystem = (byte)((ulChannelTrackingStatus & 0x70000) >> 0x10);
            cts.bGroupingFlag = ((ulChannelTrackingStatus & 0x100000) >> 20) != 0;
            cts.bySignalType = (byte)((ulChannelTrackingStatus & 0x3e00000) >> 0x15);
            cts.bForwardErrorCorrection = ((ulChannelTrackingStatus & 0x4000000) >> 0x1a) != 0;
            cts.bPrimaryL1Channel = ((ulChannelTrackingStatus & 0x8000000) >> 0x1b) != 0;
            cts.bChannelAssignement = ((ulChannelTrackingStatus & 0x80000000) >> 0x1f) != 0;
        }

        /// <summary>
        /// Inverse of the unpacking overload: each field is masked to its bit width before
        /// shifting, so out-of-range values lose their high bits instead of spilling into
        /// neighbouring fields. Bits 19 and 28–30 always come out zero.
        /// </summary>
        public static void ConvertChannelTrackingStatus(ChannelTrackingStatus cts, ref uint ulChannelTrackingStatus)
        {
            // The ref argument may arrive holding an old value; clearing it first makes the OR
            // steps build the word from scratch.
            ulChannelTrackingStatus = 0;
            ulChannelTrackingStatus |= (uint)(cts.byTrackingState & 0x1f);
            // Masking with 0x1f also makes a negative channel number yield its low five bits, e.g.
            // −1 becomes 31.
            ulChannelTrackingStatus |= (uint)((cts.sbySVChannelNumber & 0x1f) << 5);
            ulChannelTrackingStatus |= (uint)(cts.bPhaseLockFlag ? 0x400 : 0);
            ulChannelTrackingStatus |= (uint)(cts.bParityKnownFlag ? 0x800 : 0);
            ulChannelTrackingStatus |= cts.bCodeLockedFlag ? 0x1000U : 0U;
            ulChannelTrackingStatus |= (uint)((cts.byCorrelatorSpacing & 7) << 13);
            ulChannelTrackingStatus |= (uint)((cts.bySatelliteSystem & 7) << 0x10);
            ulChannelTrackingStatus |= cts.bGroupingFlag ? 0x100000U : 0U;
            ulChannelTrackingStatus |= (uint)((cts.bySignalType & 0x1f) << 0x15);
            ulChannelTrackingStatus |= cts.bForwardErrorCorrection ? 0x4000000U : 0U;
            ulChannelTrackingStatus |= cts.bPrimaryL1Channel ? 0x8000000U : 0U;
            ulChannelTrackingStatus |= cts.bChannelAssignement ? 0x80000000U : 0U;
        }

        /// <summary>
        /// Converts a physical value into a signed integer count of dlsb units and writes it as
        /// four little-endian two's-complement bytes. If |value/dlsb| exceeds dMaxValue it logs an
        /// error, returns false and leaves arrBytes as it was. Example: with dlsb 2^-30, a value of
        /// 3·2^-30 gives raw 3 and bytes 03 00 00 00, while −2^-30 gives FF FF FF FF.
        /// </summary>
        private static bool SplitInBytes(double dValue, double dlsb, double dMaxValue, byte[] arrBytes)
        {
            double dRawValue = dValue / dlsb;
            if (dRawValue < -dMaxValue)
            {
                log.Error("NovatelMessageFormat::SplitInBytes overflow: " + dRawValue + " < " + -dMaxValue);
                return false;
            }
            if (dRawValue > dMaxValue)
            {
                log.Error("NovatelMessageFormat::SplitInBytes overflow: " + dRawValue + " > " + dMaxValue);
                return false;
            }
            // Math.Round here rounds halves to even (2.5 becomes 2). The range check above keeps
            // the result within int.
            int nRawValue = (int)Math.Round(dRawValue);
            arrBytes[0] = (byte)(nRawValue & 0xff);
            // >> on an int is arithmetic, so a negative count keeps filling the higher bytes with
            // 0xFF, which is the two's-complement form.
            nRawValue = nRawValue >> 8;
            arrBytes[1] = (byte)(nRawValue & 0xff);
            nRawValue = nRawValue >> 8;
            arrBytes[2] = (byte)(nRawValue & 0xff);
            nRawValue = nRawValue >> 8;
            arrBytes[3] = (byte)(nRawValue & 0xff);
            return true;
        }

        /// <summary>
        /// Packs the UTC polynomial terms into the record: A0 as four bytes at 2^-30 per count, A1
        /// as three bytes at 2^-50 per count (the fourth byte of the split is dropped). The return
        /// values of SplitInBytes are not checked, and this method returns true in every case.
        /// </summary>
        private static bool FillPolynomialCoefficient(double dA0, double dA1)
        {
            byte[] arrBytes = new byte[4];
            SplitInBytes(dA0, LSB_IONO_COEFF_A0, MAX_VALUE_4_BYTES_SIGNED, arrBytes);
            m_mdbIonoUtc.byA0_lsb0 = arrBytes[0];
            m_mdbIonoUtc.byA0_lsb1 = arrBytes[1];
            m_mdbIonoUtc.byA0_lsb2 = arrBytes[2];
            m_mdbIonoUtc.byA0_msb = arrBytes[3];
            // The same four-byte array is reused; only its first three bytes are copied for A1.
            SplitInBytes(dA1, LSB_IONO_COEFF_A1, MAX_VALUE_3_BYTES_SIGNED, arrBytes);
            m_mdbIonoUtc.byA1_lsb0 = arrBytes[0];
            m_mdbIonoUtc.byA1_lsb1 = arrBytes[1];
            m_mdbIonoUtc.byA1_msb = arrBytes[2];
            // A negative A1 must have bit 7 of its top byte set to read back as negative in 24
            // bits; for in-range negatives the two's-complement byte already has it, and the OR
            // keeps it set.
            if (dA1 < 0.0)
            {
                m_mdbIonoUtc.byA1_msb = (byte)(m_mdbIonoUtc.byA1_msb | 0x80);
            }
            return true;
        }

        /// <summary>
        /// Fills the reused ionosphere/UTC record. The Klobuchar alphas are multiplied by 2^30,
        /// 2^27, 2^24, 2^24 and the betas divided by 2^11, 2^14, 2^16, 2^16, then rounded into
        /// signed bytes. For example, alpha0 1.1176e-8 × 2^30 ≈ 12, and beta0 90112 / 2^11 = 44.
        /// The week fields keep only their low 8 bits, and tot is stored in units of 4096 s.
        /// </summary>
        private static void ConvertIonoUtcMessage(NovatelIonoUtcMessage Msg, out AlrinorMdbRecord Data)
        {
            // The header time becomes the record's reference time.
            m_mdbIonoUtc.RefTime = Msg.MsgHdr.MsgTime;
            m_mdbIonoUtc.eIonUtcSource = IonosphereSource.Broadcast;
            m_mdbIonoUtc.byAlpha0 = (sbyte)Math.Round((double)(Msg.dAlpha0 * Math.Pow(2.0, 30.0)));
            m_mdbIonoUtc.byAlpha1 = (sbyte)Math.Round((double)(Msg.dAlpha1 * Math.Pow(2.0, 27.0)));
            m_mdbIonoUtc.byAlpha2 = (sbyte)Math.Round((double)(Msg.dAlpha2 * Math.Pow(2.0, 24.0)));
            m_mdbIonoUtc.byAlpha3 = (sbyte)Math.Round((double)(Msg.dAlpha3 * Math.Pow(2.0, 24.0)));
            m_mdbIonoUtc.byBeta0 = (sbyte)Math.Round((double)(Msg.dBeta0 / Math.Pow(2.0, 11.0)));
            m_mdbIonoUtc.byBeta1 = (sbyte)Math.Round((double)(Msg.dBeta1 / Math.Pow(2.0, 14.0)));
            m_mdbIonoUtc.byBeta2 = (sbyte)Math.Round((double)(Msg.dBeta2 / Math.Pow(2.0, 16.0)));
            m_mdbIonoUtc.byBeta3 = (sbyte)Math.Round((double)(Msg.dBeta3 / Math.Pow(2.0, 16.0)));
            // % 0x100 keeps the low byte of the week: 2300 becomes 252.
            m_mdbIonoUtc.byWnt = (byte)(Msg.ulRefWeek % 0x100);
            // The division is truncated by the byte cast: 589824 / 4096 = 144.
            m_mdbIonoUtc.byTot = (byte)(Msg.ulTot / Math.Pow(2.0, 12.0));
            m_mdbIonoUtc.byDn = (byte)Msg.ulDayNumber;
            m_mdbIonoUtc.byWnlsf = (byte)(Msg.ulRefWeekFuture % 0x100);
            m_mdbIonoUtc.byDeltaTls = (sbyte)Msg.lDeltaLeapSeconds;
            m_mdbIonoUtc.byDeltaTlsf = (sbyte)Msg.lDeltaLeapSecondsFuture;
            // Runs after the scalar fields; it writes the A0/A1 byte fields of the same shared
            // record.
            FillPolynomialCoefficient(Msg.dA0, Msg.dA1);
            Data = m_mdbIonoUtc;
        }

        /// <summary>
        /// Copies one GPS ephemeris into the reused record. It narrows the perturbation and rate
        /// terms to float, maps health 0 to Healthy and any other value to UnHealthy, and turns the
        /// URA in metres into an index through s_arrUraGPS. The alert flag, SV configuration and
        /// both L2 fields are set to fixed values regardless of the message.
        /// </summary>
        private static void ConvertGPSEphemerisMessage(NovatelGPSEphemerisMessage Msg, out AlrinorMdbRecord Data)
        {
            m_mdbGPSEphemeris.byPrnID = (byte)Msg.ulPRN;
            m_mdbGPSEphemeris.eSatelliteHealth = Msg.ulHealthStatus == 0 ? SatelliteHealthType.Healthy : SatelliteHealthType.UnHealthy;
            m_mdbGPSEphemeris.unGPSweek = (ushort)Msg.ulGPSWeek;
            // URA 5.0 gives index 1, and anything above 65536 gives 16.
            m_mdbGPSEphemeris.unUserRangeAccuracy = GetIndex(ref s_arrUraGPS, Msg.dUserRangeAccuracy);
            m_mdbGPSEphemeris.unAntiSpoofingFlag = (ushort)Msg.lAntiSpoofing;
            m_mdbGPSEphemeris.unAlertFlag = 0;
            m_mdbGPSEphemeris.eSVConfig = SVConfiguration.HighAccuracy;
            m_mdbGPSEphemeris.eL2Code = P2CodeType.InhibitsL2PCode;
            m_mdbGPSEphemeris.eL2PCode = P2DataFlag.DataNotAvailable;
            m_mdbGPSEphemeris.unIssueOfDataClock = (ushort)Msg.ulIssueOfDataClock;
            m_mdbGPSEphemeris.fTgd = (float)Msg.dEstimatedGroupDelay;
            m_mdbGPSEphemeris.dM0 = Msg.dMeanAnomalyOfRefTime;
            m_mdbGPSEphemeris.fDeltaN = (float)Msg.dMeanMotionDifference;
            m_mdbGPSEphemeris.dE = Msg.dExcentricity;
            // The record receives the square root of the message's dRootSemiMajorAxis field, not
            // the field itself.
            m_mdbGPSEphemeris.dSqrtA = Math.Sqrt(Msg.dRootSemiMajorAxis);
            m_mdbGPSEphemeris.dOmega0 = Msg.dRightAscension;
            m_mdbGPSEphemeris.dInclinationAngle = Msg.dInclinationAngleAtRefTime;  
            m_mdbGPSEphemeris.dArgumentPerigee = Msg.dPerigeeArgument;  
            m_mdbGPSEphemeris.fOmegaDot = (float)Msg.dRateOfRightAscension;
            m_mdbGPSEphemeris.fRateOfInclinationAngle = (float)Msg.dRateOfInclinationAngle;
            m_mdbGPSEphemeris.fCuc = (float)Msg.dLatitudeCosine;
            m_mdbGPSEphemeris.fCus = (float)Msg.dLatitudeSine;
            m_mdbGPSEphemeris.fCrc = (float)Msg.dOrbitRadiusCosine;
            m_mdbGPSEphemeris.fCrs = (float)Msg.dOrbitRadiusSine;
            m_mdbGPSEphemeris.fCic = (float)Msg.dInclinationCosine;
            m_mdbGPSEphemeris.fCis = (float)Msg.dInclinationSine;
            // Toe and Toc are rounded to whole seconds; Toc is taken from dSVClockCorrection.
            m_mdbGPSEphemeris.ulToe = (uint)Math.Round(Msg.dRefTime);
            m_mdbGPSEphemeris.ulToc = (uint)Math.Round(Msg.dSVClockCorrection);
            m_mdbGPSEphemeris.fAf0 = (float)Msg.dClockAgingParamS;
            m_mdbGPSEphemeris.fAf1 = (float)Msg.dClockAgingParamSS;
            m_mdbGPSEphemeris.fAf2 = (float)Msg.dClockAgingParamSSS;
            Data = m_mdbGPSEphemeris;
        }

        /// <summary>
        /// Builds a fresh almanac array, one entry per satellite in the message, so earlier arrays
        /// are never reused or appended to. Each entry copies the orbit terms, collapses health to
        /// 0 or 1, marks content valid only for frequency numbers −7..13, and derives unNA (day
        /// within the four-year cycle) from the message header time.
        /// </summary>
        private static void ConvertGlonassAlmanacMessage(NovatelGlonassAlmanacMessage Msg, out AlrinorMdbRecord Data)
        {
            int arrAlmanacInfoLength = Msg.arrAlmanacInfo.Length;
            m_mdbGlonassAlmanac.arrAlmanac = new AlrinorMdbGlonassAlmanacRecord.AlmanacInfo[arrAlmanacInfoLength];
            System.DateTime NovatelMessageStamp;
            for (int i = 0; i < arrAlmanacInfoLength; i++)
            {
                // The header time does not change inside the loop, so every entry receives the
                // same unNA and ObsTime.
                Msg.MsgHdr.MsgTime.ConvertTo(out NovatelMessageStamp);
                // unNA = 365·(year % 4) + day of year, plus 1 unless year % 4 is 0. Example: year
                // % 4 = 1 and day 32 give 365 + 32 + 1 = 398; in a year with year % 4 = 0, day 32
                // stays 32.
                m_mdbGlonassAlmanac.arrAlmanac[i].unNA = (ushort)((365 * (NovatelMessageStamp.Year % 4)) + NovatelMessageStamp.DayOfYear + ((NovatelMessageStamp.Year % 4) == 0 ? 0 : 1));
                // The cast reinterprets the byte as signed, so 250 becomes −6 (flag 1), while 20
                // stays 20 (flag 0).
                sbyte nFreqNumber = (sbyte)Msg.arrAlmanacInfo[i].byFrequencyNumber;
                m_mdbGlonassAlmanac.arrAlmanac[i].byContentFlag = ((nFreqNumber >= -7) && (nFreqNumber <= 13)) ? (byte)1 : (byte)0;
                m_mdbGlonassAlmanac.arrAlmanac[i].ObsTime = Msg.MsgHdr.MsgTime;
                m_mdbGlonassAlmanac.arrAlmanac[i].bySlotNumber = Msg.arrAlmanacInfo[i].bySlotNumber;
                m_mdbGlonassAlmanac.arrAlmanac[i].byTransSlot = 0;
                m_mdbGlonassAlmanac.arrAlmanac[i].byFrequencyNumber = Msg.arrAlmanacInfo[i].byFrequencyNumber;
                m_mdbGlonassAlmanac.arrAlmanac[i].unGPSRefWeek = (ushort)Msg.arrAlmanacInfo[i].ulGPSWeek;
                m_mdbGlonassAlmanac.arrAlmanac[i].ulGPSRefTime = Msg.arrAlmanacInfo[i].ulGPSTime;
                m_mdbGlonassAlmanac.arrAlmanac[i].bySatType = Msg.arrAlmanacInfo[i].bySatType;
                // Any nonzero health byte becomes 1.
                m_mdbGlonassAlmanac.arrAlmanac[i].unHealth = (uint)((Msg.arrAlmanacInfo[i].byHealth == 0) ? 0 : 1);
                m_mdbGlonassAlmanac.arrAlmanac[i].dTLambdaN = Msg.arrAlmanacInfo[i].dTLambdaN;
                m_mdbGlonassAlmanac.arrAlmanac[i].dLambdaN = Msg.arrAlmanacInfo[i].dLambdaN;
                m_mdbGlonassAlmanac.arrAlmanac[i].dDeltaI = Msg.arrAlmanacInfo[i].dDeltaI;
                m_mdbGlonassAlmanac.arrAlmanac[i].dEcc = Msg.arrAlmanacInfo[i].dEcc;
                m_mdbGlonassAlmanac.arrAlmanac[i].dArgPerigee = Msg.arrAlmanacInfo[i].dArgPerigee;
                m_mdbGlonassAlmanac.arrAlmanac[i].dDeltaT = Msg.arrAlmanacInfo[i].dDeltaT;
                m_mdbGlonassAlmanac.arrAlmanac[i].dDeltaTD = Msg.arrAlmanacInfo[i].dDeltaTD;
                m_mdbGlonassAlmanac.arrAlmanac[i].dTau = Msg.arrAlmanacInfo[i].dTau;
            }
            Data = m_mdbGlonassAlmanac;
        }

        /// <summary>
        /// Copies a GLONASS ephemeris into the reused record. The slot is the message's slot info
        /// minus 37 (38 becomes slot 1), and the frequency number is the channel offset minus 7 (0
        /// becomes −7, 7 becomes 0). The remaining position, velocity, accuracy, clock and flag
        /// fields are copied unchanged.
        /// </summary>
        private static void ConvertGlonassEphemerisMessage(NovatelGlonassEphemerisMessage Msg, out AlrinorMdbRecord Data)
        {
            m_mdbGlonassEphemeris.bySlotNumber = (byte)(Msg.unSlotInfo - 37);
            m_mdbGlonassEphemeris.Time = Msg.MsgHdr.MsgTime;
            m_mdbGlonassEphemeris.sbyFreqNumber = (sbyte)(Msg.unFreqChannelOffset - 7);
            m_mdbGlonassEphemeris.bySatelliteType = Msg.bySatelliteType;
            m_mdbGlonassEphemeris.unReferenceWeek = Msg.unReferenceWeek;
            m_mdbGlonassEphemeris.ulReferenceTime = Msg.ulReferenceTime;
            m_mdbGlonassEphemeris.lGPSGlonassTimeOffset = (int)Msg.ulGPSGlonassTimeOffset;
            m_mdbGlonassEphemeris.ulIssue = Msg.ulIssue;
            m_mdbGlonassEphemeris.ulHealth = Msg.ulHealth;
            //XYZj
            //XYZ-Vj
            //XYZ-Aj
            m_mdbGlonassEphemeris.dPosX = Msg.dPosX;
            m_mdbGlonassEphemeris.dPosY = Msg.dPosY;
            m_mdbGlonassEphemeris.dPosZ = Msg.dPosZ;
            m_mdbGlonassEphemeris.dVelX = Msg.dVelX;
            m_mdbGlonassEphemeris.dVelY = Msg.dVelY;
            m_mdbGlonassEphemeris.dVelZ = Msg.dVelZ;
            m_mdbGlonassEphemeris.dLSAccuracyX = Msg.dLSAccuracyX;
            m_mdbGlonassEphemeris.dLSAccuracyY = Msg.dLSAccuracyY;
            m_mdbGlonassEphemeris.dLSAccuracyZ = Msg.dLSAccuracyZ;
            //-TAUj
            //-GAMMAj
            //          Frame start time (tb+0.05) in units of seconds
            //                       since the start of the GPS week
            m_mdbGlonassEphemeris.dTau = Msg.dTau;
            m_mdbGlonassEphemeris.dDeltaTau = Msg.dDeltaTau;
            m_mdbGlonassEphemeris.dFreqCorrectionGamma = Msg.dFreqCorrectionGamma;
            m_mdbGlonassEphemeris.ulTimeOfFrameStart = Msg.ulTimeOfFrameStart;
            m_mdbGlonassEphemeris.ulAgeOfData = Msg.ulAgeOfData;
            m_mdbGlonassEphemeris.ulFlags = Msg.ulFlags;
            m_mdbGlonassEphemeris.unDateNumber = Msg.unDateNumber;
            m_mdbGlonassEphemeris.ulTechParameter = Msg.ulTechParameter;
            m_mdbGlonassEphemeris.ulUserRange = Msg.ulUserRange;
            Data = m_mdbGlonassEphemeris;
        }

        /// <summary>
        /// Copies a BDS ephemeris into the reused record. The URA becomes an index through
        /// s_arrUraBDS (0..15), AODC and AODE keep only their low 8 bits, and perturbation and rate
        /// terms are narrowed to float. Note the mapping: the record's dOmega takes the message's
        /// dPerigee and fOmegaDot takes the message's dOmega.
        /// </summary>
        private static void ConvertBDSEphemerisMessage(NovatelBDSEphemerisMessage Msg, out AlrinorMdbRecord Data)
        {
            //BDSEPHEMERIS
            m_mdbBDSEphemeris.Time = Msg.MsgHdr.MsgTime;
            m_mdbBDSEphemeris.bySVID = (byte)Msg.ulSatID;
            m_mdbBDSEphemeris.unGPSweek = (ushort)Msg.ulGPSWeek;
            // A URA above 6144 gives 15, the table length.
            m_mdbBDSEphemeris.byURAI = (byte) GetIndex(ref s_arrUraBDS, Msg.dURA);
            m_mdbBDSEphemeris.bySatH1 = (byte)Msg.ulHealth1;
            m_mdbBDSEphemeris.fTGD1 = (float) Msg.dTGD1;
            m_mdbBDSEphemeris.fTGD2 = (float)Msg.dTGD2;
            m_mdbBDSEphemeris.byIODC = (byte)Msg.ulAODC;
            m_mdbBDSEphemeris.ulToc = Msg.ulTOC;
            m_mdbBDSEphemeris.fAf0 = (float)Msg.dA0;
            m_mdbBDSEphemeris.fAf1 = (float)Msg.dA1;
            m_mdbBDSEphemeris.fAf2 = (float)Msg.dA2;
            m_mdbBDSEphemeris.byIODE = (byte)Msg.ulAODE;
            m_mdbBDSEphemeris.ulToe = Msg.ulTOE;
            m_mdbBDSEphemeris.dSqrtA = Msg.dRootA;
            m_mdbBDSEphemeris.dE = Msg.dEcc;
            m_mdbBDSEphemeris.dOmega = Msg.dPerigee;
            m_mdbBDSEphemeris.fDeltaN = (float)Msg.dDeltaN;
            m_mdbBDSEphemeris.dM0 = Msg.dM0;
            m_mdbBDSEphemeris.dOmega0 = Msg.dOmega0;
            m_mdbBDSEphemeris.fOmegaDot = (float)Msg.dOmega;
            m_mdbBDSEphemeris.dI0 = Msg.dI0;
            m_mdbBDSEphemeris.fIDot = (float)Msg.dIDOT;
            m_mdbBDSEphemeris.fCuc = (float)Msg.dCuc;
            m_mdbBDSEphemeris.fCus = (float)Msg.dCus;
            m_mdbBDSEphemeris.fCrc = (float)Msg.dCrc;
            m_mdbBDSEphemeris.fCrs = (float)Msg.dCrs;
            m_mdbBDSEphemeris.fCic = (float)Msg.dCic;
            m_mdbBDSEphemeris.fCis = (float)Msg.dCis;
            Data = m_mdbBDSEphemeris;
        }

        /// <summary>
        /// Copies a QZSS ephemeris into the reused record. TOW, TOE and TOC are cast from double to
        /// uint, which truncates the fraction rather than rounding as the GPS converter does. The
        /// URA uses the GPS table, so it yields 0..16, and fIDot is taken from the message's dI.
        /// </summary>
        private static void ConvertQZSSEphemerisMessage(NovatelQZSSEphemerisMessage Msg, out AlrinorMdbRecord Data)
        {
            m_mdbQZSSEphemeris.Time = Msg.MsgHdr.MsgTime;
            m_mdbQZSSEphemeris.byPRN = (byte)Msg.ulPRN;
            m_mdbQZSSEphemeris.ulTOW = (uint)Msg.dTOW;
            m_mdbQZSSEphemeris.byHealth = (byte)Msg.ulHealth;
            m_mdbQZSSEphemeris.byIOD1 = (byte)Msg.ulIOD1;
            m_mdbQZSSEphemeris.byIOD2 = (byte)Msg.ulIOD2;
            m_mdbQZSSEphemeris.unGPSweek = (ushort)Msg.ulGPSWeek;
            m_mdbQZSSEphemeris.unZweek = (ushort)Msg.ulZWeek;
            m_mdbQZSSEphemeris.ulToe = (uint)Msg.dTOE;
            m_mdbQZSSEphemeris.dA = Msg.dA;
            m_mdbQZSSEphemeris.fDeltaN = (float)Msg.dDeltaN;
            m_mdbQZSSEphemeris.dM0 = Msg.dM0;
            m_mdbQZSSEphemeris.dE = Msg.dEcc;
            m_mdbQZSSEphemeris.dOmega = Msg.dPerigee;
            m_mdbQZSSEphemeris.fCuc = (float)Msg.dCuc;
            m_mdbQZSSEphemeris.fCus = (float)Msg.dCus;
            m_mdbQZSSEphemeris.fCrc = (float)Msg.dCrc;
            m_mdbQZSSEphemeris.fCrs = (float)Msg.dCrs;
            m_mdbQZSSEphemeris.fCic = (float)Msg.dCic;
            m_mdbQZSSEphemeris.fCis = (float)Msg.dCis;
            m_mdbQZSSEphemeris.dI0 = Msg.dI0;
            m_mdbQZSSEphemeris.fIDot = (float)Msg.dI;
            m_mdbQZSSEphemeris.dOmega0 = Msg.dOmega0;
            m_mdbQZSSEphemeris.dOmegaDot = Msg.dOmega;
            m_mdbQZSSEphemeris.unIODC = (ushort)Msg.ulIODC;
            m_mdbQZSSEphemeris.ulToc = (uint)Msg.dTOC;
            m_mdbQZSSEphemeris.fTgd = (float)Msg.dTGD;
            m_mdbQZSSEphemeris.fAf0 = (float)Msg.dAf0;
            m_mdbQZSSEphemeris.fAf1 = (float)Msg.dAf1;
            m_mdbQZSSEphemeris.fAf2 = (float)Msg.dAf2;
            m_mdbQZSSEphemeris.byAS = (byte)Msg.ulAS;
            m_mdbQZSSEphemeris.dN = Msg.dN;
            m_mdbQZSSEphemeris.byURA = (byte)GetIndex(ref s_arrUraGPS, Msg.dURA);
            m_mdbQZSSEphemeris.byFitInterval = Msg.byFitInterval;
            Data = m_mdbQZSSEphemeris;
        }

        /// <summary>
        /// Fills the shared Galileo record from an INAV ephemeris. The week is the header's GPS
        /// week minus 1024 (2300 becomes 1276), TOW is header milliseconds / 1000 truncated, and
        /// the reception flag is 2 (the FNAV path writes 1). The clock set goes into the E5b/E1
        /// fields, and the E5a/E1 clock fields are zeroed because the record may still hold FNAV
        /// values.
        /// </summary>
        private static void ConvertGalileoINAVEphemerisMessage(NovatelGalileoINAVEphemerisMessage Msg, out AlrinorMdbRecord Data)
        {
            //GALILEOINAVEPHEMERIS
            m_mdbGalileoEphemeris.Time = Msg.MsgHdr.MsgTime;
            m_mdbGalileoEphemeris.bySVID0 = (byte)Msg.ulSatID;
            m_mdbGalileoEphemeris.bySVID1 = (byte)Msg.ulSatID;
            m_mdbGalileoEphemeris.unGPSweek = (ushort)(Msg.MsgHdr.MsgTime.unGPSweek - 0x400);
            m_mdbGalileoEphemeris.ulTOW = Msg.MsgHdr.MsgTime.ulGPSMilliSeconds / 1000;
            m_mdbGalileoEphemeris.byDataReeptionFlag = 2;
            m_mdbGalileoEphemeris.byINavHealthStatus = 0;
            m_mdbGalileoEphemeris.byFNavHealthStatus = 0;
            // Packs INAV health: bit 0 is E1b DVS, bits 1–2 E1b health, bit 3 E5b DVS, bits 4–5
            // E5b health. Example: E5bHealth 2, E5bDVS 0, E1bHealth 0, E1bDVS 1 give 0x21.
            m_mdbGalileoEphemeris.byINavHealthStatus = (byte)((((Msg.byE5bHealth & 3) << 4) | ((Msg.byE5bDVS & 1) << 3)) | (((Msg.byE1bHealth & 3) << 1) | (Msg.byE1bDVS & 1)));
            //IODNav
            m_mdbGalileoEphemeris.unIODNav = Msg.unIODNav;
            //SISA
            m_mdbGalileoEphemeris.bySISA = Msg.bySISAIndex;
            //-Toe
            m_mdbGalileoEphemeris.ulToe = Msg.ulTOE;
            //-M0
            m_mdbGalileoEphemeris.dM0 = Msg.dM0;
            //-DeltaN
            m_mdbGalileoEphemeris.fDeltaN = (float)Msg.dDeltaN;
            //-Ecc
            m_mdbGalileoEphemeris.dE = Msg.dEcc;
            //-SqrtA
            m_mdbGalileoEphemeris.dSqrtA = Msg.dRootA;
            //-I0
            m_mdbGalileoEphemeris.dI0 = Msg.dI0;
            //-IDot
            m_mdbGalileoEphemeris.fIDot = (float)Msg.dIDot;
            //-Omega0
            m_mdbGalileoEphemeris.dOmega0 = Msg.dOmega0;
            //-Omega
            m_mdbGalileoEphemeris.dOmega = Msg.dOmega;
            //-OmegaDot
            m_mdbGalileoEphemeris.dOmegaDot = Msg.dOmegaDot;
            //-Cuc
            m_mdbGalileoEphemeris.fCuc = (float)Msg.dCuc;
            //-Cus
            m_mdbGalileoEphemeris.fCus = (float)Msg.dCus;
            //-Crc
            m_mdbGalileoEphemeris.fCrc = (float)Msg.dCrc;
            //-Crs
            m_mdbGalileoEphemeris.fCrs = (float)Msg.dCrs;
            //-Cic
            m_mdbGalileoEphemeris.fCic = (float)Msg.dCic;
            //-Cis
            m_mdbGalileoEphemeris.fCis = (float)Msg.dCis;

            //-TOC**E5a/E1
            m_mdbGalileoEphemeris.ulT0c_E5a_E1 = 0;
            //-AO**E5a/E1
            m_mdbGalileoEphemeris.dAf0_E5a_E1 = 0;
            //-A1**E5a/E1
            m_mdbGalileoEphemeris.fAf1_E5a_E1 = 0;
            //-A2**E5a/E1
            m_mdbGalileoEphemeris.fAf2_E5a_E1 = 0;
            //-E1E5aBGD**
            m_mdbGalileoEphemeris.fBGD_E5a_E1 = (float)Msg.dE1E5aBGD;

            //-TOC**E5b/E1 
            m_mdbGalileoEphemeris.ulT0c_E5b_E1 = Msg.ulTOC;
            //-AO**E5b/E1
            m_mdbGalileoEphemeris.dAf0_E5b_E1 = Msg.dAf0;
            //-A1**E5b/E1
            m_mdbGalileoEphemeris.fAf1_E5b_E1 = (float)Msg.dAf1;
            //-A2**E5b/E1
            m_mdbGalileoEphemeris.fAf2_E5b_E1 = (float)Msg.dAf2;
            //-E1E5bBGD**
            m_mdbGalileoEphemeris.fBGD_E5b_E1 = (float)Msg.dE1E5bBGD;
            // Returns the shared instance, so the next Galileo conversion overwrites what the
            // caller holds.
            Data = m_mdbGalileoEphemeris;
        }

        /// <summary>
        /// FNAV counterpart of the INAV converter: the same week, TOW and orbit mapping, with
        /// reception flag 1. The clock set goes into the E5a/E1 fields, and all E5b/E1 fields
        /// including its BGD are zeroed so that INAV leftovers do not survive in the shared record.
        /// </summary>
        private static void ConvertGalileoFNAVEphemerisMessage(NovatelGalileoFNAVEphemerisMessage Msg, out AlrinorMdbRecord Data)
        {
            //GALILEOFNAVEPHEMERIS
            m_mdbGalileoEphemeris.Time = Msg.MsgHdr.MsgTime;
            m_mdbGalileoEphemeris.bySVID0 = (byte)Msg.ulSatID;
            m_mdbGalileoEphemeris.bySVID1 = (byte)Msg.ulSatID;
            m_mdbGalileoEphemeris.unGPSweek = (ushort)(Msg.MsgHdr.MsgTime.unGPSweek - 0x400);
            m_mdbGalileoEphemeris.ulTOW = Msg.MsgHdr.MsgTime.ulGPSMilliSeconds / 1000;
            m_mdbGalileoEphemeris.byDataReeptionFlag = 1;
            m_mdbGalileoEphemeris.byINavHealthStatus = 0;
            // FNAV health: bit 0 is E5a DVS and bits 1–2 are E5a health; E5aHealth 3 and DVS 1
            // give 7.
            m_mdbGalileoEphemeris.byFNavHealthStatus = (byte)(((Msg.byE5aHealth & 3) << 1) | (Msg.byE5aDVS & 1));
            //IODNav
            m_mdbGalileoEphemeris.unIODNav = Msg.unIODNav;
            //SISA
            m_mdbGalileoEphemeris.bySISA = Msg.bySISAIndex;
            //-Toe
            m_mdbGalileoEphemeris.ulToe = Msg.ulTOE;
            //-M0
            m_mdbGalileoEphemeris.dM0 = Msg.dM0;
            //-DeltaN
            m_mdbGalileoEphemeris.fDeltaN = (float)Msg.dDeltaN;
            //-Ecc
            m_mdbGalileoEphemeris.dE = Msg.dEcc;
            //-SqrtA
            m_mdbGalileoEphemeris.dSqrtA = Msg.dRootA;
            //-I0
            m_mdbGalileoEphemeris.dI0 = Msg.dI0;
            //-IDot
            m_mdbGalileoEphemeris.fIDot = (float)Msg.dIDot;
            //-Omega0
            m_mdbGalileoEphemeris.dOmega0 = Msg.dOmega0;
            //-Omega
            m_mdbGalileoEphemeris.dOmega = Msg.dOmega;
            //-OmegaDot
            m_mdbGalileoEphemeris.dOmegaDot = Msg.dOmegaDot;
            //-Cuc
            m_mdbGalileoEphemeris.fCuc = (float)Msg.dCuc;
            //-Cus
            m_mdbGalileoEphemeris.fCus = (float)Msg.dCus;
            //-Crc
            m_mdbGalileoEphemeris.fCrc = (float)Msg.dCrc;
            //-Crs
            m_mdbGalileoEphemeris.fCrs = (float)Msg.dCrs;
            //-Cic
            m_mdbGalileoEphemeris.fCic = (float)Msg.dCic;
            //-Cis
            m_mdbGalileoEphemeris.fCis = (float)Msg.dCis;

            //-TOC**E5a/E1
            m_mdbGalileoEphemeris.ulT0c_E5a_E1 = Msg.ulTOC;
            //-AO**E5a/E1
            m_mdbGalileoEphemeris.dAf0_E5a_E1 = Msg.dAf0;
            //-A1**E5a/E1
            m_mdbGalileoEphemeris.fAf1_E5a_E1 = (float)Msg.dAf1;
            //-A2**E5a/E1
            m_mdbGalileoEphemeris.fAf2_E5a_E1 = (float)Msg.dAf2;
            //-E1E5aBGD**
            m_mdbGalileoEphemeris.fBGD_E5a_E1 = (float)Msg.dE1E5aBGD;

            //-TOC**E5b/E1 
            m_mdbGalileoEphemeris.ulT0c_E5b_E1 = 0;
            //-AO**E5b/E1
            m_mdbGalileoEphemeris.dAf0_E5b_E1 = 0;
            //-A1**E5b/E1
            m_mdbGalileoEphemeris.fAf1_E5b_E1 = 0;
            //-A2**E5b/E1
            m_mdbGalileoEphemeris.fAf2_E5b_E1 = 0;
            //-E1E5bBGD**
            m_mdbGalileoEphemeris.fBGD_E5b_E1 = 0;
            Data = m_mdbGalileoEphemeris;
        }


        /// <summary>
        /// Builds the observation record for one epoch. For each range entry it decodes the
        /// tracking status, maps the system code, normalises the PRN into a per-system satellite
        /// ID, and maps the signal type to a frequency, dropping entries with no ID or no known
        /// frequency. Frequencies of the same satellite are gathered into one ObsData. Each
        /// frequency gets lock flags, quantised C/N0, packed standard deviations, range, phase and
        /// Doppler, and then a cycle-slip check and slip count that use the class's static state.
        /// </summary>
        private static void ConvertSatelliteRangeMessage(NovatelObservationMessage Msg, out AlrinorMdbRecord Data)
        {
            //RANGE
            //RANGECMP
            //RANGECMP4

            m_mdbObs.bDopplerOn = true;
            // Every observation in the record shares the header time.
            m_mdbObs.ObsTime = Msg.MsgHdr.MsgTime;
            m_mdbObs.byTimeStatus = Msg.MsgHdr.byTimeStatus;
            // The flag is 2 only when the header time status is exactly 180, otherwise 0.
            m_mdbObs.unDataAvailFlag = (Msg.MsgHdr.byTimeStatus == 180) ? (ushort)2 : (ushort)0;
            // A new list per call: the record returned by the previous call now points to this new
            // list, not the old one.
            m_mdbObs.lstObs = new List<AlrinorMdbNewObservationRecord.ObsData>();
            foreach (NovatelObservationMessage.SatelliteRangeInfo satrangeinfo in Msg.m_lstSatInfo)
            {
                SatelliteSystem eSatSys;
                NovatelBinaryMsgFormat.ChannelTrackingStatus cts = new NovatelBinaryMsgFormat.ChannelTrackingStatus();
                ConvertChannelTrackingStatus(satrangeinfo.ulChannelTrackingStatus, ref cts);
                // Codes 0–5 map to systems; any other 3-bit code (6 or 7) skips the entry
                // entirely.
                switch (cts.bySatelliteSystem)
                {
                    case 0: eSatSys = SatelliteSystem.GPS; break;
                    case 1: eSatSys = SatelliteSystem.Glonass; break;
                    case 2: eSatSys = SatelliteSystem.SBAS; break;
                    case 3: eSatSys = SatelliteSystem.Galileo; break;
                    case 4: eSatSys = SatelliteSystem.BDS; break;
                    case 5: eSatSys = SatelliteSystem.QZSS; break;
                    default: continue;
                }
                // The PRN is truncated to its low byte before the per-system offsets below are
                // applied.
                byte bySatID = (byte)satrangeinfo.unPRN;
                //GPS: 1..32;0;0;0;0
                //GLONASS: 38..61;0;0;0;0
                //SBAS: 120..158;193..197;1/2/3/5(+)/124/137/138/139/140/167/183/184/185/186/187;SBAS
                //Galileo: 0;0;0;0;211..248
                //BeiDou: 159..191;0;0;0;0
                //QZSS: 183..187;0;0;0;0
                switch (cts.bySatelliteSystem)
                {
                    case 1: //glonass
                        // GLONASS PRN 38 becomes slot 1; a PRN of 37 becomes 0 and is then dropped
                        // by the ID check.
                        bySatID -= 37;
                        break;
                    case 2: //sbas
                        // An SBAS PRN p in the first range becomes p − 119, one in the shared
                        // SBAS/QZSS range becomes p − 143, and anything else becomes 0 and is
                        // dropped.
                        if (bySatID >= FrequencyManager.MIN_PRN_SBAS && bySatID <= FrequencyManager.MAX_PRN_SBAS)
                        {
                            bySatID -= 119;
                        }
                        else if (bySatID >= FrequencyManager.MIN_PRN_SBAS_QZSS && bySatID <= FrequencyManager.MAX_PRN_SBAS_QZSS)
                        {
                            bySatID -= 143;
                        }
                        else
                        {
                            bySatID = 0;
                        }
                        break;
                    case 5: //qzss
                        // A QZSS PRN in its own range becomes p − 192, one in the shared range
                        // becomes p − 143, and others drop.
                        if (bySatID >= FrequencyManager.MIN_PRN_QZSS && bySatID <= FrequencyManager.MAX_PRN_QZSS)
                        {
                            bySatID -= 192;
                        }
                        else if (bySatID >= FrequencyManager.MIN_PRN_SBAS_QZSS && bySatID <= FrequencyManager.MAX_PRN_SBAS_QZSS)
                        {
                            bySatID -= 143;
                        }
                        else
                        {
                            bySatID = 0;
                        }
                        break;
                }
                // GPS, Galileo and BDS IDs pass through unchanged, so for them only a PRN whose
                // low byte is 0 is dropped here.
                if (bySatID > 0)
                {
                    // Signal-type codes are per system: GPS 2 and 14 both map to L2, and BDS 0/4
                    // map to B1I and 1/5 to B1C. SatelliteSystem.QZSS has no case, so QZSS entries
                    // take the default Unknown and are skipped below.
                    FrequencyType eFreqType = FrequencyType.Unknown;
                    switch (eSatSys)
                    {
                        case SatelliteSystem.GPS:
                            switch (cts.bySignalType)
                            {
                                case 0: eFreqType = FrequencyType.L1; break;
                                case 2: eFreqType = FrequencyType.L2; break;
                                case 5: eFreqType = FrequencyType.L2C; break;
                                case 9: eFreqType = FrequencyType.L5; break;
                                case 14: eFreqType = FrequencyType.L2; break;
                                case 16: eFreqType = FrequencyType.Unknown; break;
                                case 17: eFreqType = FrequencyType.L1C; break;
                                default: eFreqType = FrequencyType.Unknown; break;
                            }
                            break;
                        case SatelliteSystem.Glonass:
                            switch (cts.bySignalType)
                            {
                                case 0: eFreqType = FrequencyType.L1; break;
                                case 1: eFreqType = FrequencyType.L1C; break;
                                case 5: eFreqType = FrequencyType.L2C; break;
                                case 6: eFreqType = FrequencyType.Unknown; break;
                                default: eFreqType = FrequencyType.Unknown; break;
                            }
                            break;
                        case SatelliteSystem.SBAS:
                            switch (cts.bySignalType)
                            {
                                case 0: eFreqType = FrequencyType.L1; break;
                                case 6: eFreqType = FrequencyType.Unknown; break;
                                default: eFreqType = FrequencyType.Unknown; break;
                            }
                            break;
                        case SatelliteSystem.Galileo:
                            switch (cts.bySignalType)
                            {
                                case 2: eFreqType = FrequencyType.E1; break;
                                case 12: eFreqType = FrequencyType.E5A; break;
                                case 17: eFreqType = FrequencyType.E5B; break;
                                case 20: eFreqType = FrequencyType.E6; break;
                                default: eFreqType = FrequencyType.Unknown; break;
                            }
                            break;
                        case SatelliteSystem.BDS:
                            switch (cts.bySignalType)
                            {
                                case 0:
                                case 4: eFreqType = FrequencyType.B1I; break;
                                case 1:
                                case 5: eFreqType = FrequencyType.B1C; break;
                                case 2:
                                case 6: eFreqType = FrequencyType.Unknown; break;
                                default: eFreqType = FrequencyType.Unknown; break;
                            }
                            break;
                        default: eFreqType = FrequencyType.Unknown; break;
                    }
                    if (eFreqType != FrequencyType.Unknown)
                    {
                        int nIdx = 0;
                        // A second signal of a satellite already in the list grows its frequency
                        // array by one; the old entries are copied, and nIdx points at the new
                        // last slot. A repeated signal type is appended again, not merged.
                        AlrinorMdbNewObservationRecord.ObsData od = m_mdbObs.lstObs.Find(x => x.bySatID == bySatID && x.eSatSys == eSatSys);
                        if (od != null)
                        {
                            nIdx = od.arrFreq.Length;
                            AlrinorMdbNewObservationRecord.FreqData[] newFreqData = new AlrinorMdbNewObservationRecord.FreqData[nIdx + 1];
                            Array.Copy(od.arrFreq, newFreqData, nIdx);
                            od.arrFreq = newFreqData;
                        }
                        else
                        {
                            // The first signal seen for a satellite creates its entry, so the
                            // receiver channel and GLONASS channel number come from that first
                            // signal only.
                            od = new AlrinorMdbNewObservationRecord.ObsData();
                            od.arrFreq = new AlrinorMdbNewObservationRecord.FreqData[1];
                            od.bySatID = bySatID;
                            od.eSatSys = eSatSys;
                            od.sbyMEChannelNo = cts.sbySVChannelNumber;
                            // The GLONASS channel is the message channel minus 7, so 7 becomes 0;
                            // other systems store 0.
                            od.sbyGlonassChannelNo = eSatSys == SatelliteSystem.Glonass ? (sbyte)(satrangeinfo.nGlonassFreqChannelNo - 7) : (sbyte)0;
                            m_mdbObs.lstObs.Add(od);
                        }
                        // Flags are rebuilt from the status word. Parity known is recorded only
                        // when phase lock is also set.
                        od.arrFreq[nIdx].eFlags = 0;
                        if (cts.bCodeLockedFlag)
                        {
                            od.arrFreq[nIdx].eFlags |= AlrinorMdbNewObservationRecord.FreqData.Flags.isCodeLocked;
                        }
                        if (cts.bPhaseLockFlag)
                        {
                            od.arrFreq[nIdx].eFlags |= AlrinorMdbNewObservationRecord.FreqData.Flags.isPhaseLocked;
                            if (cts.bParityKnownFlag)
                            {
                                od.arrFreq[nIdx].eFlags |= AlrinorMdbNewObservationRecord.FreqData.Flags.isParityKnown;
                            }
                        }
                        od.arrFreq[nIdx].eFreqType = eFreqType;
                        // Quantises C/N0 to steps of 0.05: 45.37 gives 100·45.37/5 = 907.4, which
                        // rounds to 907 and becomes 45.35.
                        od.arrFreq[nIdx].fQuality = (float)(Math.Round(100.0 * satrangeinfo.fCarrierToNoiseRatio / 5.0) * 0.05);
                        // High nibble is the carrier-phase std-dev index and low nibble the
                        // pseudorange one. Cycles 0.006 give index 2 (the first entry ≥ 0.006 is
                        // 0.00696), and pseudorange 0.05 gives 3, so the byte is 0x23.
                        od.arrFreq[nIdx].byStdDev = (byte)((GetIndex(ref s_arrCycle, satrangeinfo.fStdDevCycles) << 4) | GetIndex(ref s_arrStdDev, satrangeinfo.fStdDevPseudorange));
                        od.arrFreq[nIdx].dRange = satrangeinfo.dPseudorange;
                        // The phase is stored as a magnitude, so the sign of the carrier cycles is
                        // lost before slip detection.
                        od.arrFreq[nIdx].dPhase = Math.Abs(satrangeinfo.dCycles);
                        // Doppler is stored scaled by 1024: −1500 becomes −1536000.
                        od.arrFreq[nIdx].fDoppler = satrangeinfo.fDopplerFrequency * 1024f;
                        bool bSlipped = false;
                        // Only fully locked signals reach the detector; it may adjust dPhase in
                        // place through the ref, and it reports a slip via bSlipped.
                        if (cts.bCodeLockedFlag && cts.bPhaseLockFlag)
                        {
                            m_CycleSlipDetector.AdjustCycles(eSatSys, bySatID, Msg.MsgHdr.MsgTime, eFreqType, od.sbyGlonassChannelNo, od.arrFreq[nIdx].dRange, ref od.arrFreq[nIdx].dPhase, out bSlipped);
                        }
                        if (bSlipped)
                        {
                            od.arrFreq[nIdx].eFlags |= AlrinorMdbNewObservationRecord.FreqData.Flags.hasCycleSlip;
                        }
                        // The first sighting of a satellite stores 0 and reports 0, even if that
                        // epoch slipped. Later, each slipped frequency of the satellite raises the
                        // shared count by one (first epoch 0, a slip on the next gives 1), and
                        // unslipped epochs report the stored value.
                        byte slip_count = 0x00;
                        short slip_key = (short)(((short)eSatSys << 8) | bySatID);
                        if (!m_dicSlipCounts.TryGetValue(slip_key, out slip_count))
                        {
                            m_dicSlipCounts.Add(slip_key, 0x00);
                        }
                        else
                        {
                            if (bSlipped)
                            {
                                // Remove followed by Add replaces the stored count with the
                                // incremented value.
                                m_dicSlipCounts.Remove(slip_key);
                                m_dicSlipCounts.Add(slip_key, ++slip_count);
                            }
                        }
                        od.arrFreq[nIdx].bySlipCount = slip_count;
                    }
                }
            }

            Data = m_mdbObs;
        }

        /// <summary>
        /// Returns true only when the array has at least three bytes and they equal the sync bytes
        /// in order. A shorter array skips the loop and returns false, and a null array throws
        /// NullReferenceException.
        /// </summary>
        public static bool CheckMessage(byte[] Msg)
        {
            int nIndex = 0;
            while ((Msg.Length >= s_arrMessageSync.Length) && (nIndex < s_arrMessageSync.Length) && Msg[nIndex] == s_arrMessageSync[nIndex])
            {
                nIndex++;
            }
            return nIndex == s_arrMessageSync.Length;
        }

        /// <summary>
        /// Copies bytes 4 and 5 into the shared static NovatelMessage.m_byBuffer and reads them as
        /// a ushort in native byte order. On a little-endian machine, bytes 0x08 0x00 give 8.
        /// Arrays shorter than six bytes make Array.Copy throw.
        /// </summary>
        public static unsafe ushort GetMessageID(byte[] Msg)
        {
            Array.Copy(Msg, 4, NovatelMessage.m_byBuffer, 0, 2);
            fixed (byte* numRef = &(NovatelMessage.m_byBuffer[0]))
                return *((ushort*)numRef);
        }

        /// <summary>
        /// Returns false with Data null for a bad sync, an ID with no case, or any exception while
        /// constructing or reading; only success leaves Data non-null. Both cut-off-angle IDs build
        /// the same message class. Several types built here (version, antenna, position, status and
        /// others) have no converter, so ConvertTo returns false for them.
        /// </summary>
        public static bool Read(byte[] Msg, out NovatelMessage Data)
        {
            Data = null;
            bool fResult = true;
            try
            {
                if (!CheckMessage(Msg))
                {
                    log.Info("Invalid Binary Message received!");
                    return false;
                }
                NovatelMessageType Type = (NovatelMessageType)GetMessageID(Msg);
                switch (Type)
                {
                    case NovatelMessageType.IonoUtc:
                        // Each case only wraps the frame; the fields are parsed afterwards by
                        // Data.Read.
                        Data = new NovatelIonoUtcMessage(Msg);
                        break;
                    case NovatelMessageType.Version:
                        Data = new NovatelVersionMessage(Msg);
                        break;
                    case NovatelMessageType.AntennaType:
                        Data = new NovatelAntennaTypeMessage(Msg);
                        break;
                    case NovatelMessageType.Observation:
                        Data = new NovatelObservationMessage(Msg);
                        break;
                    case NovatelMessageType.RangeCompact4:
                        Data = new NovatelRangeCompact4Message(Msg);
                        break;
                    case NovatelMessageType.GPSEphemeris:
                        Data = new NovatelGPSEphemerisMessage(Msg);
                        break;
                    case NovatelMessageType.BestPosition:
                        Data = new NovatelBestPositionMessage(Msg);
                        break;
                    case NovatelMessageType.BestSatellites:
                        Data = new NovatelBestSatellitesMessage(Msg);
                        break;
                    case NovatelMessageType.PseudoRangeDOP:
                        Data = new NovatelPseudoRangeDOPMessage(Msg);
                        break;
                    case NovatelMessageType.ReceiverStatus:
                        Data = new NovatelReceiverStatusMessage(Msg);
                        break;
                    case NovatelMessageType.GlonassAlmanac:
                        Data = new NovatelGlonassAlmanacMessage(Msg);
                        break;
                    case NovatelMessageType.GlonassEphemeris:
                        Data = new NovatelGlonassEphemerisMessage(Msg);
                        break;
                    case NovatelMessageType.ChannelConfiguration:
                        Data = new NovatelChannelConfigMessage(Msg);
                        break;
                    case NovatelMessageType.ReceiverStatusEvent:
                        Data = new NovatelReceiverStatusEventMessage(Msg);
                        break;
                    case NovatelMessageType.CutOffAngleGPS:
                    case NovatelMessageType.CutOffAngleGlonass:
                        Data = new NovatelCutOffAngleMessage(Msg);
                        break;
					case NovatelMessageType.GalileoINAVEphemeris:
                        Data = new NovatelGalileoINAVEphemerisMessage(Msg);
                        break;
					case NovatelMessageType.GalileoFNAVEphemeris:
                        Data = new NovatelGalileoFNAVEphemerisMessage(Msg);
                        break;
                    case NovatelMessageType.QZSSEphemeris:
                        Data = new NovatelQZSSEphemerisMessage(Msg);
                        break;
                    case NovatelMessageType.BDSEphemeris:
                        Data = new NovatelBDSEphemerisMessage(Msg);
                        break;
                    case NovatelMessageType.TerraStarInfo:
                        Data = new NovatelTerraStarInfoMessage(Msg);
                        break;
                    default:
                        // This return leaves Data null and logs nothing.
                        return false;
                }
                // Parsing happens here, so short or truncated frames surface as exceptions caught
                // below.
                Data.Read();
            }
            catch (Exception)
            {
                // Data is reset so that a half-parsed object never reaches the caller.
                Data = null;
                fResult = false;
                log.Info("Incomplete Binary Message received!");
            }
            return fResult;
        }

        /// <summary>
        /// Dispatches a parsed message to its converter and returns true with Data pointing to a
        /// shared static record. Unsupported types return false with Data null. A null Msg, or an
        /// object whose class does not match the cast, throws inside the try, which is caught and
        /// yields false with Data null, though the shared record may already be partly overwritten.
        /// </summary>
        public static bool ConvertTo(NovatelMessage Msg, out AlrinorMdbRecord Data)
        {
            Data = null;
            bool fResult = true;
            try
            {
                switch (Msg.Type)
                {
                    case NovatelMessageType.IonoUtc:
                        ConvertIonoUtcMessage((NovatelIonoUtcMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.Observation:
                        ConvertSatelliteRangeMessage((NovatelObservationMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.RangeCompact4:
                        // RANGECMP4 messages go through the same range converter; this requires
                        // the object to be a NovatelObservationMessage, otherwise the cast throws
                        // and the call returns false.
                        ConvertSatelliteRangeMessage((NovatelObservationMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.GPSEphemeris:
                        ConvertGPSEphemerisMessage((NovatelGPSEphemerisMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.GlonassAlmanac:
                        ConvertGlonassAlmanacMessage((NovatelGlonassAlmanacMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.GlonassEphemeris:
                        ConvertGlonassEphemerisMessage((NovatelGlonassEphemerisMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.BDSEphemeris:
                        ConvertBDSEphemerisMessage((NovatelBDSEphemerisMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.QZSSEphemeris:
                        ConvertQZSSEphemerisMessage((NovatelQZSSEphemerisMessage)Msg, out Data);
                        break;
					case NovatelMessageType.GalileoFNAVEphemeris:
                        ConvertGalileoFNAVEphemerisMessage((NovatelGalileoFNAVEphemerisMessage)Msg, out Data);
                        break;
                    case NovatelMessageType.GalileoINAVEphemeris:
                        ConvertGalileoINAVEphemerisMessage((NovatelGalileoINAVEphemerisMessage)Msg, out Data);
                        break;
                    default:
                        fResult = false;
                        break;
                }
            }
            catch (Exception)
            {
                Data = null;
                fResult = false;
            }
            return fResult;
        }

        /// <summary>
        /// Holds the decoded fields of the tracking status word; each field's width matches the
        /// mask used by the two ConvertChannelTrackingStatus overloads.
        /// </summary>
        public struct ChannelTrackingStatus
        {
            public byte byTrackingState;
            /// <summary>
            /// Filled from a 5-bit field, so it ranges from 0 to 31 after unpacking.
            /// </summary>
            public sbyte sbySVChannelNumber;
            public bool bPhaseLockFlag;
            public bool bParityKnownFlag;
            public bool bCodeLockedFlag;
            public byte byCorrelatorSpacing;
            /// <summary>
            /// The 3-bit system code that ConvertSatelliteRangeMessage maps to SatelliteSystem: 0–5
            /// are known, and 6 and 7 are skipped.
            /// </summary>
            public byte bySatelliteSystem;
            public bool bGroupingFlag;
            /// <summary>
            /// The 5-bit signal code, whose meaning depends on bySatelliteSystem.
            /// </summary>
            public byte bySignalType;
            public bool bForwardErrorCorrection;
            public bool bPrimaryL1Channel;
            public bool bChannelAssignement;
        }
    }
}
