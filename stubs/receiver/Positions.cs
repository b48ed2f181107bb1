/*
 * Stand-in for the GNSS antenna: the input file of positions that the antenna "measures".
 * One epoch per line, fields separated by blanks; '#' starts a comment:
 *   lat lon height [type [sdLat sdLon sdHeight [sats [undulation]]]]
 * lat, lon: WGS84 degrees (south/west negative); height: ellipsoidal height in metres;
 * type: the solution type the antenna reports without corrections, a name (NONE, SINGLE, PSRDIFF,
 * SBAS, FLOAT, FIXED, PPP, or the receiver's own names such as NARROW_INT) or the receiver's number;
 * default SINGLE. sdLat/sdLon/sdHeight: 1-sigma standard deviations in metres (default by type);
 * sats: satellites used (default 12); undulation: geoid separation in metres (default: setting).
 * The epochs are played one per "epochSeconds", from the start of the program, in a loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace StandIns.Receiver
{
    internal sealed class Epoch
    {
        public double Lat, Lon, Height;
        public uint Type;
        public double SdLat, SdLon, SdHeight;
        public int Sats;
        public double Undulation = double.NaN;
    }

    internal static class SolutionTypes
    {
        public const uint None = 0, Single = 16, PsrDiff = 17, Sbas = 18, NarrowFloat = 34, NarrowInt = 50, PppConverging = 68, Ppp = 69;

        private static readonly Dictionary<string, uint> s_names = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase)
        {
            ["NONE"] = 0, ["FIXEDPOS"] = 1, ["FIXEDHEIGHT"] = 2, ["DOPPLER_VELOCITY"] = 8, ["SINGLE"] = 16,
            ["PSRDIFF"] = 17, ["DGPS"] = 17, ["WAAS"] = 18, ["SBAS"] = 18, ["PROPAGATED"] = 19,
            ["L1_FLOAT"] = 32, ["IONOFREE_FLOAT"] = 33, ["NARROW_FLOAT"] = 34, ["FLOAT"] = 34,
            ["L1_INT"] = 48, ["WIDE_INT"] = 49, ["NARROW_INT"] = 50, ["FIXED"] = 50, ["RTK"] = 50,
            ["PPP_CONVERGING"] = 68, ["PPP"] = 69,
        };

        public static uint Parse(string text)
        {
            uint value;
            if (s_names.TryGetValue(text, out value) || uint.TryParse(text, out value))
                return value;
            throw new FormatException("unknown solution type " + text);
        }

        public static string Name(uint type)
        {
            switch (type)
            {
                case 0: return "NONE";
                case 1: return "FIXEDPOS";
                case 2: return "FIXEDHEIGHT";
                case 8: return "DOPPLER_VELOCITY";
                case 16: return "SINGLE";
                case 17: return "PSRDIFF";
                case 18: return "WAAS";
                case 19: return "PROPAGATED";
                case 32: return "L1_FLOAT";
                case 33: return "IONOFREE_FLOAT";
                case 34: return "NARROW_FLOAT";
                case 48: return "L1_INT";
                case 49: return "WIDE_INT";
                case 50: return "NARROW_INT";
                case 68: return "PPP_CONVERGING";
                case 69: return "PPP";
                default: return type.ToString(CultureInfo.InvariantCulture);
            }
        }

        public static bool IsRtk(uint type) => type >= 32 && type <= 50;

        /// <summary>GGA fix quality of a solution type.</summary>
        public static int GgaQuality(uint type)
        {
            if (type == None) return 0;
            if (type == PsrDiff) return 2;
            if (type == Sbas) return 9;
            if (type >= 48 && type <= 50) return 4;
            if (type >= 32 && type <= 34) return 5;
            if (type == PppConverging || type == Ppp) return 5;
            if (type == 1 || type == 2) return 7;
            return 1;
        }

        /// <summary>Typical 1-sigma standard deviations (lat, lon, height) of a solution type, in metres.</summary>
        public static double[] DefaultStdDevs(uint type)
        {
            if (type >= 48 && type <= 50) return new[] { 0.008, 0.008, 0.015 };
            if (type >= 32 && type <= 34) return new[] { 0.12, 0.12, 0.20 };
            if (type == PsrDiff) return new[] { 0.40, 0.40, 0.80 };
            if (type == Sbas) return new[] { 0.60, 0.60, 1.00 };
            if (type == Ppp) return new[] { 0.04, 0.04, 0.08 };
            if (type == PppConverging) return new[] { 0.30, 0.30, 0.50 };
            return new[] { 1.20, 1.00, 2.40 };
        }
    }

    internal static class Positions
    {
        public static List<Epoch> Load(string path)
        {
            var epochs = new List<Epoch>();
            int lineNumber = 0;
            foreach (string raw in File.ReadAllLines(path))
            {
                lineNumber++;
                int hash = raw.IndexOf('#');
                string line = (hash >= 0 ? raw.Substring(0, hash) : raw).Trim();
                if (line.Length == 0)
                    continue;
                string[] f = line.Split(new[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    var e = new Epoch { Lat = D(f[0]), Lon = D(f[1]), Height = D(f[2]) };
                    e.Type = f.Length > 3 ? SolutionTypes.Parse(f[3]) : SolutionTypes.Single;
                    double[] sd = SolutionTypes.DefaultStdDevs(e.Type);
                    e.SdLat = f.Length > 6 ? D(f[4]) : sd[0];
                    e.SdLon = f.Length > 6 ? D(f[5]) : sd[1];
                    e.SdHeight = f.Length > 6 ? D(f[6]) : sd[2];
                    e.Sats = f.Length > 7 ? int.Parse(f[7], CultureInfo.InvariantCulture) : 12;
                    if (f.Length > 8)
                        e.Undulation = D(f[8]);
                    epochs.Add(e);
                }
                catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException)
                {
                    throw new FormatException(string.Format("{0} line {1}: {2}", path, lineNumber, ex.Message));
                }
            }
            if (epochs.Count == 0)
                throw new FormatException(path + ": no positions");
            return epochs;
        }

        private static double D(string s) => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
