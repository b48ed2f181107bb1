/*
 * Starts the licence server as a separate process on a free loopback port. The update manager's
 * static ServerAddress is pointed at that server before the manager is created. The test checks
 * that an update check and a licence fetch both throw MyWorldEquipmentNotRegisteredException. It
 * also checks that CreateLicence returns false with the not-registered message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using Xunit;

namespace RenvirioConnect.Tests
{
    // The update manager's requests go to the base address the setting names; the licence
    // server stand-in (stubs/licence-server) refuses them.
    public class UpdateManagerTests
    {
        private static Process StartLicenceServer(int port)
        {
            // The stand-in is built next to the tests (tests/RenvirioConnect.Tests/bin/<Configuration>/net10.0).
            string bin = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // For bin = .../bin/Debug/net10.0 this yields "Debug", and the five ".." steps climb
            // from net10.0 to the repository root.
            string configuration = Path.GetFileName(Path.GetDirectoryName(bin));
            string dll = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", "..", "stubs", "licence-server", "bin", configuration, "net10.0", "licence-server.dll"));
            var psi = new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port}") { RedirectStandardOutput = true, UseShellExecute = false };
            var server = Process.Start(psi);
            // Blocking on the first output line makes the server ready before any request is sent.
            server.StandardOutput.ReadLine(); // "licence-server: refusing on ..."
            return server;
        }

        [Fact]
        public void UpdateAndLicenceRequestsAreRefusedByTheLicenceServer()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped at once so the
            // server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (Process server = StartLicenceServer(port))
            {
                try
                {
                    // ServerAddress is static, so it must be set before the manager is built and
                    // stays set for later code in the process.
                    MyWorldUpdateManagerBase.ServerAddress = $"http://127.0.0.1:{port}/ws";
                    var manager = new MyWorldUpdateManager { EquipmentNumber = "1234567" };

                    Assert.Throws<MyWorldEquipmentNotRegisteredException>(() => manager.IsUpdateAvailable());
                    Assert.Throws<MyWorldEquipmentNotRegisteredException>(() => manager.GetLicenceFile(ALRINOR.Renvirio.ProductType.RenvirioCapture));

                    string message;
                    Assert.False(manager.CreateLicence(out message));
                    Assert.Equal(Strings.LicenseEquipmentInvalidOrNotRegisteredMessage, message);
                }
                finally
                {
                    // Kill runs in finally so the server ends even when an assertion fails, since
                    // disposing the Process object does not stop it.
                    server.Kill();
                }
            }
        }
    }
}
