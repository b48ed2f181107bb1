/*
 * Stand-in for an NTRIP caster on the internet (version 1 of the protocol, as the app's NTRIP
 * client speaks it), on a localhost TCP port:
 *  - "GET / HTTP/1.x": "SOURCETABLE 200 OK", headers, the source table file, "ENDSOURCETABLE".
 *  - "GET /MOUNTPOINT HTTP/1.x" with "Authorization: Basic base64(user:password)": when "user" is
 *    set and the credentials differ, "HTTP/1.1 401 Unauthorized"; a mountpoint that the table
 *    lacks gets the source table; else "ICY 200 OK" and the mountpoint's corrections file, looped,
 *    at "bytesPerSecond" in one chunk every "chunkMilliseconds". GGA sentences the client sends
 *    are printed; with "requireGga" the stream starts after the first one.
 *  - A first line "$GPUID,user,password" (the app's plain TCP mode): the stream of the first
 *    mountpoint without any answer line, or the connection closed on wrong credentials.
 *  - With "radio": no request is read; each connection gets the corrections file at once (a radio
 *    paired over Bluetooth, whose port the Android stand-in maps to this one).
 * Start: dotnet run --project stubs/caster -- [--port 2101] [--user U --password P] [--settings FILE]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns.Caster
{
    internal static class Program
    {
        private static readonly Dictionary<string, string> s_defaults = new Dictionary<string, string>
        {
            ["port"] = "2101",
            ["sourcetable"] = "sourcetable.txt",    // STR;/CAS;/NET; lines of the source table
            ["corrections"] = "corrections.rtcm3",  // the stream of every mountpoint ("corrections.MOUNTPOINT" overrides)
            ["user"] = "",                          // empty: no credentials needed
            ["password"] = "",
            ["bytesPerSecond"] = "500",
            ["chunkMilliseconds"] = "1000",
            ["requireGga"] = "false",
            ["radio"] = "false",                    // true: stream the corrections file to each connection, no NTRIP
        };

        private static StandInSettings s_settings;
        private static string s_table;
        private static List<string> s_mountpoints;

        private static int Main(string[] args)
        {
            try
            {
                s_settings = new StandInSettings("caster", args, s_defaults);
                var lines = File.ReadAllLines(s_settings.GetPath("sourcetable"))
                    .Select(l => l.Trim()).Where(l => l.Length > 0 && l != "ENDSOURCETABLE").ToList();
                s_table = string.Concat(lines.Select(l => l + "\r\n"));
                s_mountpoints = lines.Where(l => l.StartsWith("STR;")).Select(l => l.Split(';')[1]).ToList();
                foreach (string mp in s_mountpoints)
                    File.OpenRead(CorrectionsFile(mp)).Dispose();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("caster: " + ex.Message);
                return 2;
            }

            var listener = new TcpListener(IPAddress.Loopback, s_settings.GetInt("port"));
            listener.Start();
            Console.WriteLine("caster: mountpoints {0} on 127.0.0.1:{1}", string.Join(", ", s_mountpoints), s_settings.GetInt("port"));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static string CorrectionsFile(string mountpoint)
        {
            string own = s_settings.Get("corrections." + mountpoint);
            return s_settings.GetPath(own.Length > 0 ? "corrections." + mountpoint : "corrections");
        }

        private static void Serve(TcpClient client)
        {
            string who = client.Client.RemoteEndPoint.ToString();
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    if (s_settings.GetBool("radio"))
                    {
                        Console.WriteLine("caster: {0} radio connection", who);
                        Stream(stream, "", false);
                        return;
                    }
                    stream.ReadTimeout = 10000;
                    string request = ReadRequest(stream);
                    string[] lines = request.Replace("\r", "").Split('\n');
                    Console.WriteLine("caster: {0} {1}", who, lines[0]);

                    if (lines[0].StartsWith("$GPUID,"))
                    {
                        string[] f = lines[0].Split(',');
                        if (!Authorised(f.Length > 1 ? f[1] : "", f.Length > 2 ? f[2] : "") || s_mountpoints.Count == 0)
                            return;
                        Stream(stream, s_mountpoints[0], false);
                        return;
                    }

                    string[] requestLine = lines[0].Split(' ');
                    if (requestLine.Length < 2 || requestLine[0] != "GET")
                    {
                        Send(stream, "HTTP/1.1 400 Bad Request\r\nConnection: close\r\n\r\n");
                        return;
                    }
                    string mountpoint = requestLine[1].TrimStart('/');
                    if (!s_mountpoints.Contains(mountpoint))
                    {
                        byte[] body = Encoding.ASCII.GetBytes(s_table + "ENDSOURCETABLE\r\n");
                        Send(stream, "SOURCETABLE 200 OK\r\nServer: NTRIP caster stand-in/1.0\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\n\r\n");
                        stream.Write(body, 0, body.Length);
                        return;
                    }

                    string user = "", password = "";
                    string auth = lines.FirstOrDefault(l => l.StartsWith("Authorization: Basic ", StringComparison.OrdinalIgnoreCase));
                    if (auth != null)
                    {
                        string pair = Encoding.ASCII.GetString(Convert.FromBase64String(auth.Substring(21).Trim()));
                        int colon = pair.IndexOf(':');
                        user = colon < 0 ? pair : pair.Substring(0, colon);
                        password = colon < 0 ? "" : pair.Substring(colon + 1);
                    }
                    if (!Authorised(user, password))
                    {
                        Console.WriteLine("caster: {0} refused: wrong user or password", who);
                        Send(stream, "HTTP/1.1 401 Unauthorized\r\nServer: NTRIP caster stand-in/1.0\r\nWWW-Authenticate: Basic realm=\"/" + mountpoint + "\"\r\nContent-Type: text/plain\r\nConnection: close\r\n\r\n401 Unauthorized\r\n");
                        return;
                    }
                    Send(stream, "ICY 200 OK\r\n");
                    Stream(stream, mountpoint, s_settings.GetBool("requireGga"));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException || ex is FormatException)
            {
                Console.WriteLine("caster: {0} {1}", who, ex.Message);
            }
            finally
            {
                Console.WriteLine("caster: {0} closed", who);
            }
        }

        /// <summary>The request head up to its empty line, or a first line "$GPUID,...".</summary>
        private static string ReadRequest(NetworkStream stream)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                sb.Append((char)b);
                string text = sb.ToString();
                if (text.EndsWith("\r\n\r\n") || text.EndsWith("\n\n") || text.StartsWith("$GPUID,") && text.EndsWith("\n") || sb.Length > 8192)
                    break;
            }
            return sb.ToString();
        }

        private static bool Authorised(string user, string password) =>
            s_settings.Get("user").Length == 0 || user == s_settings.Get("user") && password == s_settings.Get("password");

        private static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Sends the mountpoint's corrections at a steady rate until the client leaves; prints the GGA sentences it sends.</summary>
        private static void Stream(NetworkStream stream, string mountpoint, bool waitForGga)
        {
            byte[] data = File.ReadAllBytes(CorrectionsFile(mountpoint));
            int chunkMs = s_settings.GetInt("chunkMilliseconds");
            int chunk = Math.Max(1, s_settings.GetInt("bytesPerSecond") * chunkMs / 1000);
            var ggaSeen = new ManualResetEventSlim(!waitForGga);
            var closed = new ManualResetEventSlim(false);

            new Thread(() =>
            {
                var text = new StringBuilder();
                var buf = new byte[1024];
                try
                {
                    stream.ReadTimeout = Timeout.Infinite;
                    int n;
                    while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        text.Append(Encoding.ASCII.GetString(buf, 0, n));
                        string all = text.ToString();
                        int start, end;
                        // A GGA sentence ends at its checksum: the plain TCP mode sends it without a line end.
                        while ((start = all.IndexOf('$')) >= 0 && (end = all.IndexOf('*', start)) >= 0 && end + 3 <= all.Length)
                        {
                            string sentence = all.Substring(start, end + 3 - start);
                            if (sentence.Length > 6 && sentence.Substring(3, 3) == "GGA")
                            {
                                Console.WriteLine("caster: {0} GGA {1}", mountpoint, sentence);
                                ggaSeen.Set();
                            }
                            all = all.Substring(end + 3);
                        }
                        text.Clear().Append(all.Length > 4096 ? "" : all);
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException) { }
                closed.Set();
            }) { IsBackground = true }.Start();

            if (WaitHandle.WaitAny(new[] { ggaSeen.WaitHandle, closed.WaitHandle }) == 1)
                return;
            Console.WriteLine("caster: streaming {0} ({1} bytes every {2} ms)", mountpoint, chunk, chunkMs);
            int position = 0;
            var outgoing = new byte[chunk];
            while (!closed.Wait(chunkMs))
            {
                for (int i = 0; i < chunk; i++, position = (position + 1) % data.Length)
                    outgoing[i] = data[position];
                stream.Write(outgoing, 0, chunk);
            }
        }
    }
}
