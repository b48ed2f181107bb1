/*
 * Stand-in for the maker's licence and update server, on a localhost HTTP port. It refuses every
 * request, each in the form that the app's update manager (MyWorldUpdateManagerBase) understands;
 * requests are told apart by the last part of their path, so any base address pointing here works:
 *  - GET .../keys (licence file for an equipment number), GET .../updtst (update check),
 *    GET .../docurl (release notes, update file): HTTP "refuseStatus", by default 402, which the
 *    app reads as "equipment not registered" (404: "invalid equipment").
 *  - POST .../zenomobile (licence request): 200 with the body "licenceRequestAnswer", by default
 *    "22" (equipment invalid or not registered; "25": equipment or serial number invalid).
 *  - anything else: 404.
 * Start: dotnet run --project stubs/licence-server -- [--port 8085] [--settings FILE]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace StandIns.LicenceServer
{
    internal static class Program
    {
        private static readonly Dictionary<string, string> s_defaults = new Dictionary<string, string>
        {
            ["port"] = "8085",
            ["refuseStatus"] = "402",
            ["licenceRequestAnswer"] = "22",
        };

        private static int Main(string[] args)
        {
            StandInSettings settings;
            try
            {
                settings = new StandInSettings("licence-server", args, s_defaults);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("licence-server: " + ex.Message);
                return 2;
            }
            int refuseStatus = settings.GetInt("refuseStatus");
            string answer = settings.Get("licenceRequestAnswer");

            var listener = new TcpListener(IPAddress.Loopback, settings.GetInt("port"));
            listener.Start();
            Console.WriteLine("licence-server: refusing on http://127.0.0.1:{0}/", settings.GetInt("port"));
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        NetworkStream stream = client.GetStream();
                        stream.ReadTimeout = 5000;
                        string[] head = ReadHead(stream).Replace("\r", "").Split('\n');
                        string[] requestLine = head[0].Split(' ');
                        string method = requestLine[0], target = requestLine.Length > 1 ? requestLine[1] : "/";
                        string path = target.Split('?')[0].TrimEnd('/');
                        string last = path.Substring(path.LastIndexOf('/') + 1).ToLowerInvariant();
                        int status;
                        string body;
                        if (method == "POST" && last == "zenomobile")
                        {
                            status = 200;
                            body = answer;
                        }
                        else if (method == "GET" && (last == "keys" || last == "updtst" || last == "docurl"))
                        {
                            status = refuseStatus;
                            body = refuseStatus == 404 ? "invalid equipment" : "equipment not registered";
                        }
                        else
                        {
                            status = 404;
                            body = "not found";
                        }
                        Console.WriteLine("licence-server: {0} {1} -> {2} {3}", method, target, status, body);
                        byte[] bytes = Encoding.ASCII.GetBytes(string.Format(
                            "HTTP/1.1 {0} {1}\r\nContent-Type: text/plain\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n{3}",
                            status, Reason(status), body.Length, body));
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    catch (Exception ex) when (ex is IOException || ex is SocketException)
                    {
                        Console.WriteLine("licence-server: " + ex.Message);
                    }
                }
            }
        }

        private static string Reason(int status) =>
            status == 200 ? "OK" : status == 402 ? "Payment Required" : status == 404 ? "Not Found" : "Error";

        /// <summary>The request head up to its empty line; a body the request announces is read and dropped.</summary>
        private static string ReadHead(NetworkStream stream)
        {
            var sb = new StringBuilder();
            int b;
            while (!sb.ToString().EndsWith("\r\n\r\n") && sb.Length < 16384 && (b = stream.ReadByte()) >= 0)
                sb.Append((char)b);
            string head = sb.ToString();
            foreach (string line in head.Split('\n'))
            {
                int length;
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase) && int.TryParse(line.Substring(15).Trim(), out length))
                    for (int i = 0; i < length && stream.ReadByte() >= 0; i++) { }
            }
            return head;
        }
    }
}
