/*
 * Runs the receiver program and the host application as separate dotnet processes. The host is
 * driven through standard input with a script of taps and waits, and the screen text it prints is
 * asserted on. The constructor finds the repository root, picks a free loopback port, writes a
 * one-line positions file and starts the receiver; Dispose kills it. Both host runs in the test
 * get the same files folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace RenvirioConnect.Tests
{
    /// <summary>
    /// The antenna job as a user does it on the host: Antenna, pick the paired antenna (the receiver stand-in
    /// on a free port), the engine connects it and the licence check of its driver refuses, with the
    /// app's connection error, whose notification opens the antenna search; after a restart the engine takes the saved
    /// antenna again.
    /// </summary>
    public sealed class AntennaJobTests : IDisposable
    {
        private readonly Process m_receiver;
        private readonly int m_nPort;
        private readonly string m_strRoot;

        public AntennaJobTests()
        {
            m_strRoot = AppContext.BaseDirectory;
            // Walks up from the test output folder until the solution file appears, because the
            // receiver and host paths are relative to that root.
            while (!File.Exists(Path.Combine(m_strRoot, "RenvirioConnect.sln")))
                m_strRoot = Path.GetDirectoryName(m_strRoot);
            // Tries random ports from 20000 to 31999 until a listener can bind one and release it,
            // and then hands that port to the receiver.
            for (bool bFree = false; !bFree; )
            {
                m_nPort = new Random().Next(20000, 32000);
                try { var l = new TcpListener(IPAddress.Loopback, m_nPort); l.Start(); l.Stop(); bFree = true; }
                catch (SocketException) { }
            }
            string positions = Path.Combine(Path.GetTempPath(), "antenna-job-" + m_nPort + ".txt");
            File.WriteAllText(positions, "46.9480000 7.4474000 550.000 SINGLE 1.20 1.00 2.40 10 49.5\n");
            m_receiver = Start("stubs/receiver/bin/{0}/net10.0/receiver.dll", "--port", m_nPort.ToString(), "--positions", positions);
            string line;
            // Blocks until the receiver prints a line containing listening, so the host never
            // connects too early. If the receiver exits first, ReadLine returns null and the loop
            // ends.
            while ((line = m_receiver.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
        }

        public void Dispose()
        {
            try { m_receiver.Kill(); m_receiver.WaitForExit(5000); } catch (InvalidOperationException) { }
        }

        private Process Start(string dll, params string[] args)
        {
            // The build configuration is taken from the test output path, so the receiver and the
            // host must be built in the same configuration as the tests.
            string config = AppContext.BaseDirectory.Contains("Release") ? "Release" : "Debug";
            string path = Path.Combine(m_strRoot, string.Format(dll, config));
            var psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.GetDirectoryName(path) };
            psi.ArgumentList.Add(path);
            // Copies the keys first, because removing entries while enumerating the environment's
            // own key collection would throw.
            foreach (string key in new System.Collections.Generic.List<string>(psi.Environment.Keys))
                if (key.StartsWith("ANDROID_STANDIN_"))
                    psi.Environment.Remove(key);      // what other test classes set in this process
            foreach (var a in args)
                psi.ArgumentList.Add(a);
            var p = Process.Start(psi);
            // Standard error is read asynchronously and discarded, so its pipe keeps being emptied
            // while only standard output is read.
            p.ErrorDataReceived += (s, e) => { };
            p.BeginErrorReadLine();
            return p;
        }

        private string RunHost(string files, string input)
        {
            // The one paired device is given as name, address and the receiver's port, separated
            // by bars.
            var host = Start("host/bin/{0}/net10.0/host.dll", "--files", files, "--bluetooth", "GNSS Antenna|00:11:22:33:44:55|" + m_nPort);
            host.StandardInput.Write(input);
            // Closing standard input ends the script. ReadToEnd then returns once the host closes
            // its output, and carriage returns are removed so the assertions can use bare
            // newlines.
            host.StandardInput.Close();
            string output = host.StandardOutput.ReadToEnd().Replace("\r", "");
            Assert.True(host.WaitForExit(60000));
            return output;
        }

        [Fact]
        public void PickingThePairedAntenna_ConnectsItThroughTheEngine_AndItsLicenceCheckRefuses_AlsoAfterARestart()
        {
            string files = Path.Combine(Path.GetTempPath(), "antenna-job-" + Path.GetRandomFileName());
            string output = RunHost(files, "tap Antenna\nwait 14\ntap GNSS Antenna\nwait 8\ntap Antenna connection error\nquit\n");
            Assert.Contains("== Antenna ==\n[Search]\n> GNSS Antenna | Not connected\n", output);
            // The following assertions look only at the output after the antenna was picked, so
            // the error notification must come from that pick.
            string picked = output.Substring(output.IndexOf("> tap GNSS Antenna"));
            Assert.Contains("(notification: Antenna connection error | Could not connect to GNSSSensorGG04.)", picked);
            Assert.Contains("> Antenna | Connecting", picked);
            Assert.Contains("> tap Antenna connection error\n== Antenna ==\n[Search]\n> GNSS Antenna |", picked);

            // Second run on the same files folder with no taps: only waiting must bring the same
            // connection error.
            output = RunHost(files, "wait 8\nquit\n");
            Assert.Contains("(notification: Antenna connection error | Could not connect to GNSSSensorGG04.)", output);
        }
    }
}
