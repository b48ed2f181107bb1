/*
 * Stand-in for the GNSS antenna: one connection to its command port (the app's driver reaches it
 * through its Bluetooth serial link). It reads ASCII commands ended by CR and/or LF and answers
 * each with "<OK" or "<ERROR:reason", a line end and the port prompt "[COM1]"; empty lines get no
 * answer. Between commands it takes correction data: RTK data messages (binary frames with
 * ID 776 RTCM3, 108 RTCM2, 103 CMR and a CRC-32) and bare RTCM3 frames (preamble D3, CRC-24Q).
 * Logs asked for with "log [port] name [once|onnew|onchanged|ontime seconds]" go out on this
 * connection when their port is this one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace StandIns.Receiver
{
    internal sealed class Session
    {
        private sealed class LogRequest
        {
            public string Port, Name;
            public double Period;
            public DateTime Next;
        }

        private static readonly HashSet<string> s_logs = new HashSet<string>
        {
            "versionb", "versiona", "bestposb", "bestposa", "psrdopb", "bestsatsb", "rxstatusb", "ecutoffb", "gloecutoffb",
            "chanconfiglistb", "atxtypeb", "terrastarinfob", "authcodesa",
            "gpgga", "gpggalong", "gpgll", "gpgsa", "gpgsv", "gprmc", "gpvtg", "gpgst", "gpzda",
        };

        /// <summary>Logs that are accepted but that this stand-in never outputs (raw data for post-processing, base station output).</summary>
        private static readonly Regex s_silentLogs = new Regex(
            "^(gpsephem|gloephemeris|gloalmanac|galfnavephemeris|galinavephemeris|bdsephemeris|qzssephemeris|ionutc|range|rangecmp|rangecmp4|rxstatusevent)[ab]?$|^rtcm");

        private static readonly Regex s_port = new Regex("^(com[0-9]|usb[0-9]|icom[0-9]|ncom[0-9]|ccom[0-9]|thisport|allports|port[0-9])$");

        /// <summary>
        /// Each of these commands is answered with &lt;OK and changes nothing here. On a receiver,
        /// reset for example restarts it, and saveconfig stores the configuration.
        /// </summary>
        private static readonly HashSet<string> s_settingCommands = new HashSet<string>
        {
            "antennamodel", "baseantennamodel", "thisantennatype", "baseantennatype", "thisantennapco", "baseantennapco",
            "thisantennapcv", "baseantennapcv", "assignlbandbeam", "rtkantenna", "assignall", "forcegpsl2code", "forceglol2code",
            "rtktrackingcontrol", "dynamics", "rtknetwork", "pppsource", "pppconvergedcriteria", "statusconfig", "pdpfilter",
            "pdpmode", "interfacemode", "fix", "send", "saveconfig", "reset", "serialconfig",
        };

        private readonly TcpClient m_client;
        private readonly Stream m_in;
        private readonly NetworkStream m_out;
        private readonly ReceiverState m_rx;
        private readonly string m_port, m_prompt;
        private readonly List<LogRequest> m_requests = new List<LogRequest>();
        private readonly object m_writeLock = new object();
        private volatile bool m_closed;

        public Session(TcpClient client, ReceiverState rx, string portName)
        {
            m_client = client;
            m_out = client.GetStream();
            m_in = new BufferedStream(m_out);
            m_rx = rx;
            m_port = portName.ToLowerInvariant();
            m_prompt = "[" + portName.ToUpperInvariant() + "]";
        }

        public void Run()
        {
            var output = new Thread(OutputLoop) { IsBackground = true, Name = "logs" };
            output.Start();
            try
            {
                ReadLoop();
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                m_closed = true;
                m_client.Close();
            }
        }

        private void ReadLoop()
        {
            var line = new List<byte>();
            int b;
            while ((b = m_in.ReadByte()) >= 0)
            {
                if (line.Count == 0 && b == 0xAA)
                    ReadBinaryMessage();
                else if (line.Count == 0 && b == 0xD3)
                    ReadRtcm3Frame();
                else if (b == '\r' || b == '\n')
                {
                    if (line.Count > 0)
                        Command(Encoding.ASCII.GetString(line.ToArray()).Trim());
                    line.Clear();
                }
                else if (line.Count < 8192)
                    line.Add((byte)b);
            }
        }

        private byte[] ReadExact(int count)
        {
            var buf = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = m_in.Read(buf, read, count - read)) <= 0)
                    throw new IOException("connection closed");
            return buf;
        }

        /// <summary>A binary message after its first sync byte; RTK data messages carry corrections.</summary>
        private void ReadBinaryMessage()
        {
            byte[] sync = ReadExact(3);
            if (sync[0] != 0x44 || sync[1] != 0x12 || sync[2] < 28)
                return;
            byte[] header = ReadExact(sync[2] - 4);
            ushort id = BitConverter.ToUInt16(header, 0);
            byte[] rest = ReadExact(BitConverter.ToUInt16(header, 4) + 4);
            byte[] frame = new byte[] { 0xAA }.Concat(sync).Concat(header).Concat(rest).ToArray();
            if (Frames.Crc32(frame, 0, frame.Length - 4) != BitConverter.ToUInt32(frame, frame.Length - 4))
            {
                Console.WriteLine("receiver: binary message {0} with a wrong CRC dropped", id);
                return;
            }
            if (id == Frames.RtkDataRtcm3)
                m_rx.OnCorrection(Rtcm3Station(frame, sync[2]));
            else if (id == Frames.RtkDataRtcm2 || id == Frames.RtkDataCmr)
                m_rx.OnCorrection(-1);
            else
                Console.WriteLine("receiver: binary message {0} ignored", id);
        }

        /// <summary>A bare RTCM3 frame after its preamble.</summary>
        private void ReadRtcm3Frame()
        {
            byte[] head = ReadExact(2);
            int length = ((head[0] & 0x03) << 8) | head[1];
            byte[] rest = ReadExact(length + 3);
            byte[] frame = new byte[] { 0xD3 }.Concat(head).Concat(rest).ToArray();
            uint crc = (uint)(frame[length + 3] << 16 | frame[length + 4] << 8 | frame[length + 5]);
            if (Frames.Crc24Q(frame, 0, length + 3) == crc)
                m_rx.OnCorrection(Rtcm3Station(frame, 0));
            else
                Console.WriteLine("receiver: RTCM3 frame with a wrong CRC dropped");
        }

        /// <summary>Reference station ID of an RTCM3 message (the 12 bits after the 12-bit message number), or -1.</summary>
        private static int Rtcm3Station(byte[] data, int offset)
        {
            if (data.Length < offset + 6 || data[offset] != 0xD3)
                return -1;
            return ((data[offset + 4] & 0x0F) << 8) | data[offset + 5];
        }

        private void Write(byte[] bytes)
        {
            lock (m_writeLock)
            {
                try
                {
                    m_out.Write(bytes, 0, bytes.Length);
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                {
                    m_closed = true;
                }
            }
        }

        private void Reply(string error = null)
        {
            Write(Encoding.ASCII.GetBytes((error == null ? "<OK" : "<ERROR:" + error) + "\r\n" + m_prompt));
        }

        private void Command(string text)
        {
            // Blanks and commas both separate fields; a quoted field stays whole.
            var tokens = Regex.Matches(text, "\"[^\"]*\"|[^ ,\t]+").Cast<Match>().Select(m => m.Value).ToList();
            if (tokens.Count == 0)
                return;
            Console.WriteLine("receiver: > " + (text.Length > 100 ? text.Substring(0, 100) + "..." : text));
            string verb = tokens[0].ToLowerInvariant();
            string arg1 = tokens.Count > 1 ? tokens[1].ToLowerInvariant() : "";
            double number;
            lock (m_rx.Sync)
            {
                switch (verb)
                {
                    case "log":
                        Log(tokens);
                        return;
                    case "unlog":
                        Unlog(tokens);
                        return;
                    case "unlogall":
                        lock (m_requests)
                            m_requests.RemoveAll(r => tokens.Count < 2 || r.Port == Port(arg1));
                        break;
                    case "freset":
                        // A factory reset here only restores the configuration and drops this
                        // connection's log requests. Requests made on other connections keep
                        // running, and the auth codes, model and correction state stay as they
                        // were.
                        m_rx.Reset();
                        lock (m_requests)
                            m_requests.Clear();
                        break;
                    case "auth":
                        Auth(tokens);
                        return;
                    case "model":
                        if (m_rx.AuthCodes.Any(c => string.Equals(c.Split(',').ElementAtOrDefault(5), arg1, StringComparison.OrdinalIgnoreCase)))
                            m_rx.Model = tokens[1].ToUpperInvariant();
                        else if (!arg1.Equals(m_rx.Model, StringComparison.OrdinalIgnoreCase))
                        {
                            Reply("Invalid Model");
                            return;
                        }
                        break;
                    case "ecutoff":
                    case "gloecutoff":
                    case "elevationcutoff":
                        if (!double.TryParse(tokens.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out number) || number < -90 || number > 90)
                        {
                            Reply("Invalid Parameter");
                            return;
                        }
                        if (verb != "gloecutoff" && (verb == "ecutoff" || arg1 == "all" || arg1 == "gps"))
                            m_rx.CutOffGps = number;
                        if (verb != "ecutoff" && (verb == "gloecutoff" || arg1 == "all" || arg1 == "glonass"))
                            m_rx.CutOffGlonass = number;
                        break;
                    case "undulation":
                        m_rx.UndulationOverride = arg1 == "user" && tokens.Count > 2 ? double.Parse(tokens[2], CultureInfo.InvariantCulture) : (double?)null;
                        break;
                    case "nmeatalker":
                        m_rx.TalkerAuto = arg1 != "gp";
                        break;
                    case "nmeaformat":
                        if (tokens.Count > 2 && tokens[2].Contains('.'))
                        {
                            int decimals = int.Parse(tokens[2].Substring(tokens[2].IndexOf('.') + 1), CultureInfo.InvariantCulture);
                            if (arg1 == "gga_latitude") m_rx.LatDecimals = decimals;
                            else if (arg1 == "gga_longitude") m_rx.LonDecimals = decimals;
                            else if (arg1 == "gga_altitude") m_rx.AltDecimals = decimals;
                        }
                        break;
                    case "rtksource":
                        m_rx.RtkEnabled = arg1 != "none";
                        break;
                    case "psrdiffsource":
                        m_rx.PsrDiffEnabled = arg1 != "none" && arg1 != "sbas";
                        break;
                    case "sbascontrol":
                        m_rx.SbasEnabled = arg1 == "enable";
                        break;
                    case "rtktimeout":
                    case "dgpstimeout":
                        if (!double.TryParse(arg1, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        {
                            Reply("Invalid Parameter");
                            return;
                        }
                        if (verb == "rtktimeout") m_rx.RtkTimeout = number;
                        else m_rx.DgpsTimeout = number;
                        break;
                    case "selectchanconfig":
                        uint set;
                        if (!uint.TryParse(arg1, out set) || set < 1 || set > 5)
                        {
                            Reply("Parameter 1 is out of range");
                            return;
                        }
                        m_rx.ChannelConfig = set;
                        break;
                    case "setatxtype":
                        byte type;
                        if (tokens.Count < 4 || !byte.TryParse(tokens[3], out type))
                        {
                            Reply("Message missing field");
                            return;
                        }
                        m_rx.AtxType = type;
                        break;
                    default:
                        if (!s_settingCommands.Contains(verb))
                        {
                            Reply("Invalid Message ID");
                            return;
                        }
                        break;
                }
            }
            Reply();
        }

        private string Port(string name) => name == "thisport" ? m_port : name;

        private void Log(List<string> tokens)
        {
            int i = 1;
            string port = m_port;
            if (i < tokens.Count && s_port.IsMatch(tokens[i].ToLowerInvariant()))
                port = Port(tokens[i++].ToLowerInvariant());
            if (i >= tokens.Count)
            {
                Reply("Message missing field");
                return;
            }
            string name = tokens[i++].ToLowerInvariant();
            bool silent = s_silentLogs.IsMatch(name);
            if (!s_logs.Contains(name) && !silent)
            {
                Reply("Invalid Message ID");
                return;
            }
            string trigger = i < tokens.Count ? tokens[i++].ToLowerInvariant() : "once";
            double period = 0;
            if (trigger == "ontime" && (i >= tokens.Count || !double.TryParse(tokens[i], NumberStyles.Float, CultureInfo.InvariantCulture, out period) || period < 0.05))
            {
                Reply("Invalid Message. Field = " + (i + 1));
                return;
            }
            if (trigger != "ontime" && trigger != "once" && trigger != "onnew" && trigger != "onchanged" && trigger != "onnext")
            {
                Reply("Invalid Trigger");
                return;
            }
            Reply();
            // The triggers onnew, onchanged and onnext give a single output at once here and none
            // later. A receiver sends the log again each time its data is new or changed.
            if (trigger == "ontime")
            {
                long ticks = (long)(period * TimeSpan.TicksPerSecond);
                var request = new LogRequest { Port = port, Name = name, Period = period, Next = new DateTime((DateTime.UtcNow.Ticks / ticks + 1) * ticks, DateTimeKind.Utc) };
                lock (m_requests)
                {
                    m_requests.RemoveAll(r => r.Port == port && r.Name == name);
                    m_requests.Add(request);
                }
            }
            else if (port == m_port && !silent)
                Emit(new[] { name }, DateTime.UtcNow);
        }

        private void Unlog(List<string> tokens)
        {
            int i = 1;
            string port = m_port;
            if (i < tokens.Count && s_port.IsMatch(tokens[i].ToLowerInvariant()))
                port = Port(tokens[i++].ToLowerInvariant());
            string name = i < tokens.Count ? tokens[i].ToLowerInvariant() : "";
            if (!s_logs.Contains(name) && !s_silentLogs.IsMatch(name))
            {
                Reply("Invalid Message ID");
                return;
            }
            lock (m_requests)
                m_requests.RemoveAll(r => r.Port == port && r.Name == name);
            Reply();
        }

        /// <summary>"auth [add|remove] code": firmware auth codes; only codes in the "acceptAuthCodes" setting are taken.</summary>
        private void Auth(List<string> tokens)
        {
            string action = tokens.Count > 1 ? tokens[1].ToLowerInvariant() : "";
            int first = action == "add" || action == "remove" ? 2 : 1;
            string code = string.Join(",", tokens.Skip(first).Select(t => t.Trim('"'))).ToUpperInvariant();
            if (action == "remove")
            {
                if (m_rx.AuthCodes.RemoveAll(c => c == code) == 0)
                {
                    Reply("Authcode not found");
                    return;
                }
            }
            else if (!ReceiverState.IsValidAuthCode(code) || !m_rx.AcceptsAuthCode(code))
            {
                Reply("Invalid authcode entered");
                return;
            }
            else
            {
                if (!m_rx.AuthCodes.Contains(code))
                    m_rx.AuthCodes.Add(code);
                m_rx.Model = code.Split(',')[5];
            }
            Reply();
        }

        private void OutputLoop()
        {
            while (!m_closed)
            {
                Thread.Sleep(20);
                DateTime now = DateTime.UtcNow, due = DateTime.MaxValue;
                var names = new List<string>();
                lock (m_requests)
                {
                    // Requests for any other port are kept but never sent, since this connection
                    // stands for one port only. A receiver would send them out on that port.
                    foreach (var r in m_requests.Where(r => r.Port == m_port && r.Next <= now))
                    {
                        names.Add(r.Name);
                        if (r.Next < due)
                            due = r.Next;
                        while (r.Next <= now)
                            r.Next = r.Next.AddTicks((long)(r.Period * TimeSpan.TicksPerSecond));
                    }
                }
                if (names.Count > 0)
                    Emit(names.Where(n => !s_silentLogs.IsMatch(n)), due);
            }
        }

        private void Emit(IEnumerable<string> names, DateTime time)
        {
            Solution s = m_rx.Solve(time);
            foreach (string name in names)
            {
                byte[] bytes;
                lock (m_rx.Sync)
                    bytes = Build(name, s);
                Write(bytes);
            }
        }

        private byte[] Build(string name, Solution s)
        {
            switch (name)
            {
                case "versionb": return Frames.Binary(Frames.Version, Frames.VersionBody(m_rx), s.Week, s.Milliseconds);
                case "versiona": return Frames.Ascii("VERSION", m_port, s.Week, s.Milliseconds, Frames.VersionFields(m_rx));
                case "bestposb": return Frames.Binary(Frames.BestPos, Frames.BestPosBody(s), s.Week, s.Milliseconds);
                case "bestposa": return Frames.Ascii("BESTPOS", m_port, s.Week, s.Milliseconds, Frames.BestPosFields(s));
                case "psrdopb": return Frames.Binary(Frames.PsrDop, Frames.PsrDopBody(s, m_rx.CutOffGps), s.Week, s.Milliseconds);
                case "bestsatsb": return Frames.Binary(Frames.BestSats, Frames.BestSatsBody(s), s.Week, s.Milliseconds);
                case "rxstatusb": return Frames.Binary(Frames.RxStatus, Frames.RxStatusBody(), s.Week, s.Milliseconds);
                case "ecutoffb": return Frames.Binary(Frames.CutOffGps, Frames.CutOffBody(m_rx.CutOffGps), s.Week, s.Milliseconds);
                case "gloecutoffb": return Frames.Binary(Frames.CutOffGlonass, Frames.CutOffBody(m_rx.CutOffGlonass), s.Week, s.Milliseconds);
                case "chanconfiglistb": return Frames.Binary(Frames.ChanConfigList, Frames.ChanConfigListBody(m_rx.ChannelConfig), s.Week, s.Milliseconds);
                case "atxtypeb": return Frames.Binary(Frames.AtxType, Frames.AtxTypeBody(m_rx.AtxType), s.Week, s.Milliseconds);
                case "terrastarinfob": return Frames.Binary(Frames.TerraStarInfo, Frames.TerraStarInfoBody(), s.Week, s.Milliseconds);
                case "authcodesa": return Frames.Ascii("AUTHCODES", m_port, s.Week, s.Milliseconds, Frames.AuthCodesFields(m_rx.AuthCodes));
                case "gpgga": return Encoding.ASCII.GetBytes(Nmea.Gga(m_rx, s, false));
                case "gpggalong": return Encoding.ASCII.GetBytes(Nmea.Gga(m_rx, s, true));
                case "gpgll": return Encoding.ASCII.GetBytes(Nmea.Gll(m_rx, s));
                case "gpgsa": return Encoding.ASCII.GetBytes(Nmea.Gsa(m_rx, s));
                case "gpgsv": return Encoding.ASCII.GetBytes(Nmea.Gsv(m_rx, s));
                case "gprmc": return Encoding.ASCII.GetBytes(Nmea.Rmc(m_rx, s));
                case "gpvtg": return Encoding.ASCII.GetBytes(Nmea.Vtg(m_rx, s));
                case "gpgst": return Encoding.ASCII.GetBytes(Nmea.Gst(m_rx, s));
                case "gpzda": return Encoding.ASCII.GetBytes(Nmea.Zda(m_rx, s));
                default: throw new ArgumentException("no output for log " + name);
            }
        }
    }
}
