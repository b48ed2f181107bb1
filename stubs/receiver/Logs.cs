/*
 * Stand-in for the GNSS antenna: the logs it outputs, in the forms that the app's receiver driver
 * reads. Binary logs: sync AA 44 12, a 28-byte header (message ID, length, GPS week and
 * milliseconds), the body, and a CRC-32 (polynomial EDB88320) over header and body. ASCII logs:
 * "#NAMEA,port,...;fields*crc". NMEA sentences with their XOR checksums.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace StandIns.Receiver
{
    internal static class Frames
    {
        public const ushort Version = 37, BestPos = 42, CutOffGps = 50, RxStatus = 93, PsrDop = 174, CutOffGlonass = 735,
            RtkDataCmr = 103, RtkDataRtcm2 = 108, RtkDataRtcm3 = 776, AtxType = 1147, ChanConfigList = 1148, BestSats = 1194, TerraStarInfo = 1719;

        private const ushort SoftwareBuild = 16248;
        private static readonly uint[] s_crcTable = Enumerable.Range(0, 256).Select(n =>
        {
            uint c = (uint)n;
            for (int k = 0; k < 8; k++)
                c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320u : c >> 1;
            return c;
        }).ToArray();

        public static uint Crc32(byte[] data, int offset, int count)
        {
            uint crc = 0;
            for (int i = offset; i < offset + count; i++)
                crc = (crc >> 8) ^ s_crcTable[(crc ^ data[i]) & 0xFF];
            return crc;
        }

        /// <summary>CRC-24Q of an RTCM3 frame.</summary>
        public static uint Crc24Q(byte[] data, int offset, int count)
        {
            uint crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (uint)data[i] << 16;
                for (int k = 0; k < 8; k++)
                {
                    crc <<= 1;
                    if ((crc & 0x1000000) != 0)
                        crc ^= 0x1864CFB;
                }
            }
            return crc & 0xFFFFFF;
        }

        public static byte[] Binary(ushort id, byte[] body, ushort week, uint milliseconds)
        {
            var frame = new byte[28 + body.Length + 4];
            frame[0] = 0xAA; frame[1] = 0x44; frame[2] = 0x12; frame[3] = 28;
            BitConverter.GetBytes(id).CopyTo(frame, 4);
            frame[6] = 0;       // binary, original message
            frame[7] = 0x20;    // COM1
            BitConverter.GetBytes((ushort)body.Length).CopyTo(frame, 8);
            // Idle time and time status are fixed here, and the receiver status word at byte 20
            // stays zero, whereas a real receiver fills these header fields with its current
            // state.
            frame[12] = 160;    // idle time
            frame[13] = 180;    // time status FINESTEERING
            BitConverter.GetBytes(week).CopyTo(frame, 14);
            BitConverter.GetBytes(milliseconds).CopyTo(frame, 16);
            BitConverter.GetBytes(SoftwareBuild).CopyTo(frame, 26);
            body.CopyTo(frame, 28);
            BitConverter.GetBytes(Crc32(frame, 0, 28 + body.Length)).CopyTo(frame, 28 + body.Length);
            return frame;
        }

        public static byte[] Ascii(string name, string port, ushort week, uint milliseconds, string fields)
        {
            // The ASCII header carries a fixed sequence number, idle time, time status, receiver
            // status and reserved word, whereas a real receiver reports its current values; only
            // the port, week and seconds follow the arguments.
            string text = string.Format(CultureInfo.InvariantCulture, "{0}A,{1},0,80.0,FINESTEERING,{2},{3:0.000},02000000,b1f6,{4};{5}",
                name, port.ToUpperInvariant(), week, milliseconds / 1000.0, SoftwareBuild, fields);
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            return Encoding.ASCII.GetBytes("#" + text + "*" + Crc32(bytes, 0, bytes.Length).ToString("x8") + "\r\n");
        }

        private static byte[] Body(Action<BinaryWriter> write)
        {
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                write(w);
                w.Flush();
                return ms.ToArray();
            }
        }

        private static void Chars(BinaryWriter w, string text, int size)
        {
            var buf = new byte[size];
            Encoding.ASCII.GetBytes(text.Length > size ? text.Substring(0, size) : text).CopyTo(buf, 0);
            w.Write(buf);
        }

        public static byte[] VersionBody(ReceiverState rx) => Body(w =>
        {
            w.Write(1u);    // one component
            w.Write(1u);    // GPSCARD
            Chars(w, rx.Model, 16);
            Chars(w, rx.Serial, 16);
            Chars(w, rx.Hardware, 16);
            Chars(w, rx.Firmware, 16);
            Chars(w, rx.Boot, 16);
            Chars(w, rx.FirmwareDate, 12);
            Chars(w, rx.FirmwareTime, 12);
        });

        public static string VersionFields(ReceiverState rx) =>
            string.Format("1,GPSCARD,\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\"",
                rx.Model, rx.Serial, rx.Hardware, rx.Firmware, rx.Boot, rx.FirmwareDate, rx.FirmwareTime);

        public static byte[] BestPosBody(Solution s) => Body(w =>
        {
            bool none = s.Type == SolutionTypes.None;
            w.Write(none ? 1u : 0u);    // INSUFFICIENT_OBS / SOL_COMPUTED
            w.Write(s.Type);
            w.Write(none ? 0.0 : s.Epoch.Lat);
            w.Write(none ? 0.0 : s.Epoch.Lon);
            w.Write(none ? 0.0 : s.MslHeight);
            w.Write((float)s.Undulation);
            w.Write(61u);               // WGS84
            w.Write((float)s.SdLat);
            w.Write((float)s.SdLon);
            w.Write((float)s.SdHeight);
            Chars(w, s.StationId, 4);
            w.Write(s.DiffAge);
            w.Write(0f);                // solution age
            w.Write((byte)s.Satellites.Count);
            w.Write((byte)s.UsedCount);
            w.Write((byte)s.UsedCount);
            w.Write((byte)s.UsedCount);
            // The reserved byte, the extended solution status and the Galileo/BeiDou signal mask
            // are zero, and the GPS/GLONASS mask is fixed, whatever satellites were used; a real
            // receiver sets these from its solution.
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write((byte)0x33);        // GPS/GLONASS signals used
        });

        public static string BestPosFields(Solution s) =>
            string.Format(CultureInfo.InvariantCulture, "{0},{1},{2:0.00000000000},{3:0.00000000000},{4:0.0000},{5:0.0000},WGS84,{6:0.0000},{7:0.0000},{8:0.0000},\"{9}\",{10:0.000},0.000,{11},{12},{12},{12},00,00,00,33",
                s.Type == SolutionTypes.None ? "INSUFFICIENT_OBS" : "SOL_COMPUTED", SolutionTypes.Name(s.Type), s.Epoch.Lat, s.Epoch.Lon, s.MslHeight,
                s.Undulation, s.SdLat, s.SdLon, s.SdHeight, s.StationId, s.DiffAge, s.Satellites.Count, s.UsedCount);

        public static byte[] PsrDopBody(Solution s, double cutOff) => Body(w =>
        {
            w.Write((float)s.Gdop);
            w.Write((float)s.Pdop);
            w.Write((float)s.Hdop);
            w.Write((float)Math.Sqrt(s.Hdop * s.Hdop + s.Tdop * s.Tdop));
            w.Write((float)s.Tdop);
            w.Write((float)cutOff);
            var used = s.Satellites.Where(x => x.Used).ToList();
            w.Write((uint)used.Count);
            foreach (var sat in used)
                w.Write(sat.ReceiverPrn);
        });

        public static byte[] BestSatsBody(Solution s) => Body(w =>
        {
            w.Write((uint)s.Satellites.Count);
            foreach (var sat in s.Satellites)
            {
                w.Write((uint)sat.System);
                w.Write(sat.ReceiverPrn);
                w.Write(sat.Used ? 0u : 6u);    // GOOD / ELEVATIONERROR
                w.Write(sat.Used ? 3u : 0u);    // signals used: L1 and L2
            }
        });

        public static byte[] RxStatusBody() => Body(w =>
        {
            // The stub always reports no error and all-zero status words and masks, while a real
            // receiver reports its actual status bits here.
            w.Write(0u);        // no error
            w.Write(4u);        // number of status words
            for (int i = 0; i < 16; i++)
                w.Write(0u);    // status, priority, set and clear masks of the four status words
        });

        public static byte[] CutOffBody(double angle) => Body(w => w.Write((float)angle));

        /// <summary>Five channel configurations; each reads back, in the driver, as its own number.</summary>
        public static byte[] ChanConfigListBody(uint inUse) => Body(w =>
        {
            // The five configurations are fixed and only the in-use value comes from the caller,
            // while a real receiver lists the configurations of its own model.
            uint[,] sets = { { 14, 0, 0 }, { 13, 1, 0 }, { 10, 0, 4 }, { 8, 0, 6 }, { 10, 1, 3 } };
            w.Write(inUse);
            w.Write(5u);
            for (int i = 0; i < 5; i++)
            {
                w.Write(3u);
                w.Write(sets[i, 0]); w.Write(0u);
                w.Write(sets[i, 1]); w.Write(4u);
                w.Write(sets[i, 2]); w.Write(10u);
            }
        });

        public static byte[] AtxTypeBody(byte type) => Body(w =>
        {
            w.Write(type);
            w.Write((byte)0);
            w.Write((ushort)0);
        });

        /// <summary>No subscription: empty product code, type UNASSIGNED, no end date.</summary>
        public static byte[] TerraStarInfoBody() => Body(w =>
        {
            Chars(w, "", 16);
            for (int i = 0; i < 9; i++)
                w.Write(0u);
        });

        public static string AuthCodesFields(List<string> codes) =>
            "VALID," + codes.Count + string.Concat(codes.Select((c, i) => (i == 0 ? ",SIGNATURE,TRUE,\"" : ",STANDARD,TRUE,\"") + c + "\""));
    }

    internal static class Nmea
    {
        public static string Sentence(string body)
        {
            int sum = 0;
            foreach (char c in body)
                sum ^= c;
            return "$" + body + "*" + sum.ToString("X2") + "\r\n";
        }

        private static string F(double value, int decimals) => value.ToString("F" + decimals, CultureInfo.InvariantCulture);

        private static string Time(DateTime t) => t.ToString("HHmmss.ff", CultureInfo.InvariantCulture);

        private static string Angle(double degrees, int degreeDigits, int decimals, char positive, char negative)
        {
            double a = Math.Abs(degrees);
            int d = (int)a;
            double minutes = (a - d) * 60.0;
            if (Math.Round(minutes, decimals) >= 60.0) { d++; minutes = 0; }
            string text = d.ToString(new string('0', degreeDigits)) + (minutes < 10 ? "0" : "") + F(minutes, decimals);
            return text + "," + (degrees < 0 ? negative : positive);
        }

        private static string Mode(uint type) => type == SolutionTypes.None ? "N" : type == SolutionTypes.Single ? "A" : "D";

        private static string Talker(ReceiverState rx) => rx.TalkerAuto && rx.Systems.Length > 1 ? "GN" : "GP";

        public static string Gga(ReceiverState rx, Solution s, bool longForm)
        {
            bool fix = s.Type != SolutionTypes.None;
            int latDecimals = longForm ? Math.Max(rx.LatDecimals, 7) : rx.LatDecimals, lonDecimals = longForm ? Math.Max(rx.LonDecimals, 7) : rx.LonDecimals;
            bool diff = s.DiffAge > 0;
            return Sentence(string.Join(",", Talker(rx) + "GGA", Time(s.Utc),
                fix ? Angle(s.Epoch.Lat, 2, latDecimals, 'N', 'S') : ",", fix ? Angle(s.Epoch.Lon, 3, lonDecimals, 'E', 'W') : ",",
                SolutionTypes.GgaQuality(s.Type), s.UsedCount.ToString("00"), F(s.Hdop, 1),
                fix ? F(s.MslHeight, longForm ? Math.Max(rx.AltDecimals, 3) : rx.AltDecimals) : "", "M", F(s.Undulation, 2), "M",
                diff ? F(s.DiffAge, 1) : "", diff ? s.StationId.PadLeft(4, '0') : ""));
        }

        public static string Gll(ReceiverState rx, Solution s)
        {
            bool fix = s.Type != SolutionTypes.None;
            return Sentence(string.Join(",", Talker(rx) + "GLL",
                fix ? Angle(s.Epoch.Lat, 2, rx.LatDecimals, 'N', 'S') : ",", fix ? Angle(s.Epoch.Lon, 3, rx.LonDecimals, 'E', 'W') : ",",
                Time(s.Utc), fix ? "A" : "V", Mode(s.Type)));
        }

        public static string Gsa(ReceiverState rx, Solution s)
        {
            var sb = new StringBuilder();
            foreach (var group in s.Satellites.Where(x => x.Used).GroupBy(x => x.System).DefaultIfEmpty())
            {
                var prns = (group ?? Enumerable.Empty<Satellite>()).Select(x => x.NmeaPrn.ToString("00")).Take(12).ToList();
                while (prns.Count < 12)
                    prns.Add("");
                sb.Append(Sentence(string.Join(",", Talker(rx) + "GSA", "M", s.Type == SolutionTypes.None ? "1" : "3", string.Join(",", prns),
                    F(s.Pdop, 1), F(s.Hdop, 1), F(s.Vdop, 1))));
            }
            return sb.ToString();
        }

        public static string Gsv(ReceiverState rx, Solution s)
        {
            var sb = new StringBuilder();
            foreach (var group in s.Satellites.GroupBy(x => x.System))
            {
                var sats = group.ToList();
                string talker = rx.TalkerAuto ? sats[0].Talker : "GP";
                int messages = (sats.Count + 3) / 4;
                for (int m = 0; m < messages; m++)
                {
                    var fields = new List<string> { talker + "GSV", messages.ToString(), (m + 1).ToString(), sats.Count.ToString("00") };
                    foreach (var sat in sats.Skip(m * 4).Take(4))
                        fields.AddRange(new[] { sat.NmeaPrn.ToString("00"), ((int)sat.Elevation).ToString("00"), ((int)sat.Azimuth).ToString("000"), sat.Snr.ToString("00") });
                    sb.Append(Sentence(string.Join(",", fields)));
                }
            }
            return sb.ToString();
        }

        public static string Rmc(ReceiverState rx, Solution s)
        {
            bool fix = s.Type != SolutionTypes.None;
            return Sentence(string.Join(",", Talker(rx) + "RMC", Time(s.Utc), fix ? "A" : "V",
                fix ? Angle(s.Epoch.Lat, 2, rx.LatDecimals, 'N', 'S') : ",", fix ? Angle(s.Epoch.Lon, 3, rx.LonDecimals, 'E', 'W') : ",",
                F(s.SpeedKnots, 3), F(s.TrackDeg, 1), s.Utc.ToString("ddMMyy", CultureInfo.InvariantCulture), "0.0", "E", Mode(s.Type)));
        }

        public static string Vtg(ReceiverState rx, Solution s) =>
            Sentence(string.Join(",", Talker(rx) + "VTG", F(s.TrackDeg, 3), "T", F(s.TrackDeg, 3), "M",
                F(s.SpeedKnots, 3), "N", F(s.SpeedKnots * 1.852, 3), "K", Mode(s.Type)));

        public static string Gst(ReceiverState rx, Solution s)
        {
            // The error ellipse is treated as lying on the north and east axes, so its orientation
            // is only 0 or 90 degrees and its axes are the larger and smaller standard deviation;
            // a real receiver derives them from the full position covariance.
            double rms = Math.Sqrt(s.SdLat * s.SdLat + s.SdLon * s.SdLon);
            return Sentence(string.Join(",", Talker(rx) + "GST", Time(s.Utc), F(rms, 3), F(Math.Max(s.SdLat, s.SdLon), 3),
                F(Math.Min(s.SdLat, s.SdLon), 3), F(s.SdLat >= s.SdLon ? 0.0 : 90.0, 1), F(s.SdLat, 3), F(s.SdLon, 3), F(s.SdHeight, 3)));
        }

        public static string Zda(ReceiverState rx, Solution s) =>
            Sentence(string.Join(",", Talker(rx) + "ZDA", Time(s.Utc), s.Utc.ToString("dd"), s.Utc.ToString("MM"), s.Utc.ToString("yyyy"), "", ""));
    }
}
