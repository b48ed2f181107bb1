/*
 * Stand-in for the GNSS antenna (a device): a receiver on a localhost TCP port that answers the
 * commands of the app's receiver driver and streams the position, DOP and satellite logs it asks
 * for, built from a file of positions. Start: dotnet run --project stubs/receiver -- [--port 5001]
 * [--positions positions.txt] [--preset GG04] [--settings FILE]; the settings are listed below.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns.Receiver
{
    internal static class Program
    {
        private static readonly Dictionary<string, string> s_defaults = new Dictionary<string, string>
        {
            ["port"] = "5001",                  // TCP port on 127.0.0.1
            ["portName"] = "COM1",              // the receiver port the connection stands for (prompt "[COM1]")
            ["positions"] = "positions.txt",    // the file of epochs (format in Positions.cs)
            ["epochSeconds"] = "1",             // seconds per epoch of the file
            ["preset"] = "GG04",                // GG02, GG03, GG04, GS07, ICG30: model, hardware and firmware version
            ["model"] = "",                     // overrides of the preset
            ["hardware"] = "",
            ["firmware"] = "",
            ["serial"] = "SIM21470011",
            ["boot"] = "EP7BR0500RN0000",
            ["firmwareDate"] = "2021/Nov/05",
            ["firmwareTime"] = "13:12:00",
            ["undulation"] = "0",               // geoid separation (m) where the file gives none
            ["floatSeconds"] = "5",             // seconds of float RTK after corrections start, then fixed
            ["fixedStdDev"] = "0.008 0.008 0.015",
            ["floatStdDev"] = "0.12 0.12 0.20",
            ["authCodes"] = "",                 // firmware auth codes installed, separated by ';'
            ["acceptAuthCodes"] = "",           // auth codes that "auth add" accepts, separated by ';'
        };

        private static int Main(string[] args)
        {
            StandInSettings settings;
            ReceiverState rx;
            try
            {
                settings = new StandInSettings("receiver", args, s_defaults);
                rx = new ReceiverState(settings, Positions.Load(settings.GetPath("positions")));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("receiver: " + ex.Message);
                return 2;
            }

            var listener = new TcpListener(IPAddress.Loopback, settings.GetInt("port"));
            listener.Start();
            Console.WriteLine("receiver: {0} {1} ({2}) listening on 127.0.0.1:{3}", settings.Get("preset"), rx.Model, rx.Hardware, settings.GetInt("port"));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                Console.WriteLine("receiver: connected {0}", client.Client.RemoteEndPoint);
                var session = new Session(client, rx, settings.Get("portName"));
                new Thread(() =>
                {
                    session.Run();
                    Console.WriteLine("receiver: disconnected");
                }) { IsBackground = true }.Start();
            }
        }
    }
}
