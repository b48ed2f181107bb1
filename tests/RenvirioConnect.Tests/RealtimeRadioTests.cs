using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace RenvirioConnect.Tests
{
    /// <summary>
    /// Issue 23 as a user does it on the host: a new radio profile through the wizard; the radio is a
    /// paired Bluetooth device whose port the caster stand-in serves in its radio mode.
    /// </summary>
    public class RealtimeRadioTests
    {
        [Fact]
        public void ANewRadioProfile_ListsThePairedRadio_AndOpensItsPort()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "RenvirioConnect.sln")))
                root = Path.GetDirectoryName(root);
            string config = AppContext.BaseDirectory.Contains("Release") ? "Release" : "Debug";
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string caster = Path.Combine(root, "stubs", "caster", "bin", config, "net10.0", "caster.dll");
            var start = new ProcessStartInfo("dotnet", "\"" + caster + "\" --port " + port + " --radio true")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(caster),
            };
            var radio = Process.Start(start);
            var log = new System.Text.StringBuilder();
            radio.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            radio.BeginOutputReadLine();
            try
            {
                string output = StartTests.Run(
                    "tap Settings\ntap Realtime\nwait 1\ntap Add\nwait 1\ntap Name\ntype Test radio\ntap Next\nwait 1\n" +
                    "tap Radio profile\ntap Next\nwait 2\ntap Radio One\nwait 1\ntap Finish\nwait 5\nquit\n",
                    null, ("HOST_BLUETOOTH", "Radio One|00:11:22:33:44:88|" + port));
                Assert.Contains("== Select a radio ==\n[Search]\n> Radio One | Connected\n", output);   // found by the Bluetooth search
                Assert.Contains("> Realtime corrections | Test radio\n", output.Substring(output.LastIndexOf("> wait 5")));
                lock (log)
                    Assert.Contains("radio connection", log.ToString());   // the profile's radio connected
            }
            finally
            {
                try { radio.Kill(); radio.WaitForExit(5000); } catch (InvalidOperationException) { }
            }
        }
    }
}
