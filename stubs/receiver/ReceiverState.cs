/*
 * Stand-in for the GNSS antenna: the receiver's own state, shared by every connection (the
 * identity that the version query reports, the firmware auth codes, the configuration that
 * commands change, the corrections received), and the solution of the current epoch: the file's
 * position, raised to a float and then a fixed RTK solution while RTCM corrections arrive, plus
 * the satellites in view that the satellite logs and NMEA sentences list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace StandIns.Receiver
{
    internal sealed class Satellite
    {
        public int System;      // 0 GPS, 1 GLONASS, 5 Galileo, 6 BeiDou (the receiver's system numbers)
        public int Number;      // PRN, or slot for GLONASS
        public bool Used;
        public double Elevation, Azimuth;
        public int Snr;

        /// <summary>Number in the receiver's binary logs (GLONASS slot + 37, Galileo + 70, BeiDou + 140).</summary>
        public uint ReceiverPrn => (uint)(System == 1 ? Number + 37 : System == 5 ? Number + 70 : System == 6 ? Number + 140 : Number);

        /// <summary>Number in NMEA sentences (GLONASS 64 + slot).</summary>
        public int NmeaPrn => System == 1 ? 64 + Number : Number;

        public string Talker => System == 1 ? "GL" : System == 5 ? "GA" : System == 6 ? "GB" : "GP";
    }

    internal sealed class Solution
    {
        public Epoch Epoch;
        public uint Type;
        public double SdLat, SdLon, SdHeight, Undulation;
        public float DiffAge;
        public string StationId = "";
        public List<Satellite> Satellites;
        public DateTime Utc;
        public ushort Week;
        public uint Milliseconds;
        public double SpeedKnots, TrackDeg;

        public int UsedCount => Satellites.Count(s => s.Used);
        /// <summary>
        /// DOPs here come only from the count of used satellites, while a real receiver computes
        /// them from the satellite geometry. With 10 used satellites, HDOP is 0.5 + 5/10 = 1.0,
        /// VDOP is 1.5 and PDOP is about 1.80.
        /// </summary>
        public double Hdop => 0.5 + 5.0 / Math.Max(UsedCount, 1);
        public double Vdop => Hdop * 1.5;
        public double Pdop => Math.Sqrt(Hdop * Hdop + Vdop * Vdop);
        public double Tdop => 0.5 + 2.5 / Math.Max(UsedCount, 1);
        public double Gdop => Math.Sqrt(Pdop * Pdop + Tdop * Tdop);
        public double MslHeight => Epoch.Height - Undulation;
    }

    internal sealed class ReceiverState
    {
        private static readonly DateTime s_gpsEpoch = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// The GPS–UTC offset is fixed at 18 s here, while a real receiver takes the current
        /// leap-second count from the broadcast navigation message. The week and milliseconds
        /// stamped on every log depend on it.
        /// </summary>
        private const int LeapSeconds = 18;

        private static readonly Dictionary<string, string[]> s_presets = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            // model, hardware version, firmware version (the driver reads "OEM615"/"OEM7"/"ME4GIS" in the hardware version)
            ["GG02"] = new[] { "G1NNNN1NN", "ME4GIS-1.02", "ME4GIS-4.10" },
            ["GG03"] = new[] { "DDNNNN1NN", "OEM615-2.00", "OEM060700RN0000" },
            ["GG04"] = new[] { "TDNNNN1BN", "OEM7500-1.00", "OM7MR0707RN0000" },
            ["GS07"] = new[] { "FDNRNN1BN", "OEM7700-1.00", "OM7MR0707RN0000" },
            ["ICG30"] = new[] { "TDNNNN1BN", "OEM7720-1.01", "OM7MR0707RN0000" },
        };

        private static readonly int[] s_gps = { 2, 5, 6, 9, 12, 13, 15, 17, 19, 20, 24, 25, 28, 29, 30 };
        private static readonly int[] s_glonass = { 1, 2, 3, 8, 9, 10, 16, 17, 18, 24 };
        private static readonly int[] s_galileo = { 1, 3, 4, 5, 7, 8, 9, 11, 13, 15, 21, 24, 26, 27 };
        private static readonly int[] s_beidou = { 6, 9, 11, 14, 16, 19, 20, 21, 22, 27, 28, 29, 30 };

        private readonly List<Epoch> m_epochs;
        private readonly double m_epochSeconds, m_floatSeconds, m_defaultUndulation;
        private readonly double[] m_fixedStdDev, m_floatStdDev;
        private readonly DateTime m_start = DateTime.UtcNow;
        private readonly HashSet<string> m_acceptAuthCodes;
        private DateTime? m_lastCorrection, m_rtkStart;

        public readonly object Sync = new object();
        public string Model, Serial, Hardware, Firmware, Boot, FirmwareDate, FirmwareTime;
        public readonly List<string> AuthCodes;
        public double CutOffGps, CutOffGlonass;
        public bool RtkEnabled, PsrDiffEnabled, SbasEnabled, TalkerAuto;
        public double RtkTimeout, DgpsTimeout;
        public double? UndulationOverride;
        public int LatDecimals, LonDecimals, AltDecimals;
        public byte AtxType;
        public uint ChannelConfig;
        public string StationId = "";
        public long CorrectionFrames;

        public ReceiverState(StandInSettings s, List<Epoch> epochs)
        {
            m_epochs = epochs;
            m_epochSeconds = s.GetDouble("epochSeconds");
            m_floatSeconds = s.GetDouble("floatSeconds");
            m_defaultUndulation = s.GetDouble("undulation");
            m_fixedStdDev = StdDevs(s.Get("fixedStdDev"), SolutionTypes.NarrowInt);
            m_floatStdDev = StdDevs(s.Get("floatStdDev"), SolutionTypes.NarrowFloat);
            string[] preset;
            if (!s_presets.TryGetValue(s.Get("preset"), out preset))
                throw new ArgumentException("unknown preset " + s.Get("preset") + " (known: " + string.Join(", ", s_presets.Keys) + ")");
            Model = Or(s.Get("model"), preset[0]);
            Hardware = Or(s.Get("hardware"), preset[1]);
            Firmware = Or(s.Get("firmware"), preset[2]);
            Serial = s.Get("serial");
            Boot = s.Get("boot");
            FirmwareDate = s.Get("firmwareDate");
            FirmwareTime = s.Get("firmwareTime");
            AuthCodes = Codes(s.Get("authCodes"));
            m_acceptAuthCodes = new HashSet<string>(Codes(s.Get("acceptAuthCodes")), StringComparer.OrdinalIgnoreCase);
            Reset();
        }

        /// <summary>The configuration after a factory reset.</summary>
        public void Reset()
        {
            CutOffGps = CutOffGlonass = 5.0;
            RtkEnabled = PsrDiffEnabled = TalkerAuto = true;
            SbasEnabled = false;
            RtkTimeout = 60;
            DgpsTimeout = 300;
            UndulationOverride = null;
            LatDecimals = LonDecimals = 7;
            AltDecimals = 2;
            AtxType = 0;
            ChannelConfig = 1;
        }

        /// <summary>The systems the model tracks, from its first letter as the driver reads it.</summary>
        public int[] Systems
        {
            get
            {
                switch (Model.Length > 0 ? Model[0] : 'G')
                {
                    case 'G': case 'P': return new[] { 0 };
                    case 'R': return new[] { 1 };
                    case 'D': case 'C': return new[] { 0, 1 };
                    case 'W': return new[] { 0, 1, 5 };
                    case 'T': case 'F': return new[] { 0, 1, 6 };
                    default: return new[] { 0, 1, 5, 6 };
                }
            }
        }

        public static bool IsValidAuthCode(string code)
        {
            string[] f = code.Split(',');
            return f.Length >= 6 && f.Take(5).All(g => g.Length == 6 && g.All(char.IsLetterOrDigit)) && f[5].Length > 0;
        }

        public bool AcceptsAuthCode(string code) => m_acceptAuthCodes.Contains(code);

        /// <summary>A correction frame arrived (RTCM3, or RTCM2/CMR inside an RTK data message).</summary>
        public void OnCorrection(int stationId)
        {
            lock (Sync)
            {
                DateTime now = DateTime.UtcNow;
                if (m_lastCorrection == null || (now - m_lastCorrection.Value).TotalSeconds > RtkTimeout)
                {
                    m_rtkStart = now;
                    Console.WriteLine("receiver: corrections arriving");
                }
                m_lastCorrection = now;
                CorrectionFrames++;
                if (stationId >= 0)
                    StationId = stationId.ToString(CultureInfo.InvariantCulture);
            }
        }

        public static void GpsTime(DateTime utc, out ushort week, out uint milliseconds)
        {
            double seconds = (utc - s_gpsEpoch).TotalSeconds + LeapSeconds;
            week = (ushort)(seconds / 604800);
            milliseconds = (uint)Math.Round((seconds - week * 604800.0) * 1000.0);
        }

        /// <summary>The solution of the epoch that is current at the given time.</summary>
        public Solution Solve(DateTime utc)
        {
            lock (Sync)
            {
                long tick = (long)Math.Floor((utc - m_start).TotalSeconds / m_epochSeconds);
                int index = (int)(tick % m_epochs.Count);
                Epoch e = m_epochs[index], previous = m_epochs[(index + m_epochs.Count - 1) % m_epochs.Count];
                var sol = new Solution { Epoch = e, Type = e.Type, SdLat = e.SdLat, SdLon = e.SdLon, SdHeight = e.SdHeight, Utc = utc };
                sol.Undulation = UndulationOverride ?? (double.IsNaN(e.Undulation) ? m_defaultUndulation : e.Undulation);
                GpsTime(utc, out sol.Week, out sol.Milliseconds);

                double age = m_lastCorrection == null ? double.PositiveInfinity : (utc - m_lastCorrection.Value).TotalSeconds;
                double[] sd = null;
                if (e.Type != SolutionTypes.None && !SolutionTypes.IsRtk(e.Type))
                {
                    if (RtkEnabled && age <= RtkTimeout)
                    {
                        // The change from float to fixed RTK is only a timer here. With
                        // floatSeconds 5, the solution turns fixed five seconds after corrections
                        // began, whereas a real receiver fixes only once it resolves the
                        // carrier-phase ambiguities.
                        bool fixedNow = (utc - m_rtkStart.Value).TotalSeconds >= m_floatSeconds;
                        sol.Type = fixedNow ? SolutionTypes.NarrowInt : SolutionTypes.NarrowFloat;
                        sd = fixedNow ? m_fixedStdDev : m_floatStdDev;
                    }
                    else if (PsrDiffEnabled && age <= DgpsTimeout && (e.Type == SolutionTypes.Single || e.Type == SolutionTypes.Sbas))
                        sd = SolutionTypes.DefaultStdDevs(sol.Type = SolutionTypes.PsrDiff);
                    else if (SbasEnabled && e.Type == SolutionTypes.Single)
                        sd = SolutionTypes.DefaultStdDevs(sol.Type = SolutionTypes.Sbas);
                }
                if (sd != null)
                {
                    sol.SdLat = sd[0];
                    sol.SdLon = sd[1];
                    sol.SdHeight = sd[2];
                }
                if (sd != null && sol.Type != SolutionTypes.Sbas)
                {
                    sol.DiffAge = (float)age;
                    sol.StationId = StationId;
                }

                if (index > 0 && m_epochs.Count > 1)
                {
                    double north = (e.Lat - previous.Lat) * 111320.0;
                    double east = (e.Lon - previous.Lon) * 111320.0 * Math.Cos(e.Lat * Math.PI / 180.0);
                    sol.SpeedKnots = Math.Sqrt(north * north + east * east) / m_epochSeconds / 0.514444;
                    sol.TrackDeg = (Math.Atan2(east, north) * 180.0 / Math.PI + 360.0) % 360.0;
                }
                sol.Satellites = Sky(e.Type == SolutionTypes.None ? 0 : e.Sats, (utc - m_start).TotalSeconds);
                return sol;
            }
        }

        /// <summary>Satellites in view: the used ones spread over the model's systems, plus two low ones per system.</summary>
        private List<Satellite> Sky(int used, double seconds)
        {
            int[] systems = Systems;
            var sats = new List<Satellite>();
            var next = new int[systems.Length];
            for (int i = 0; i < used + 2 * systems.Length; i++)
            {
                int k = i < used ? i % systems.Length : (i - used) / 2;
                int sys = systems[k];
                int[] pool = sys == 0 ? s_gps : sys == 1 ? s_glonass : sys == 5 ? s_galileo : s_beidou;
                if (next[k] >= pool.Length)
                    continue;
                int number = pool[next[k]++];
                bool isUsed = i < used;
                // Elevation, azimuth and SNR are made up from the satellite number and system,
                // with the azimuth turning 1 degree every 120 s. A real receiver gets them from
                // the orbits and the received signal. For used GPS 2: elevation 15 + 74 % 70 = 19,
                // SNR 30 + 19/4 = 34.
                double elevation = isUsed ? 15 + (number * 37 + sys * 11) % 70 : 3 + number % 5;
                sats.Add(new Satellite
                {
                    System = sys,
                    Number = number,
                    Used = isUsed,
                    Elevation = elevation,
                    Azimuth = (number * 53 + sys * 97 + seconds / 120.0) % 360.0,
                    Snr = (int)(30 + elevation / 4),
                });
            }
            return sats;
        }

        private static string Or(string value, string fallback) => value.Length > 0 ? value : fallback;

        private static List<string> Codes(string list) =>
            list.Split(new[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim('"').ToUpperInvariant()).ToList();

        private static double[] StdDevs(string text, uint type)
        {
            string[] f = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            return f.Length == 3 ? f.Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray() : SolutionTypes.DefaultStdDevs(type);
        }
    }
}
