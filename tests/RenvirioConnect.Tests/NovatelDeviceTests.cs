/*
 * Runs GNSSNovatelDevice against a separate receiver program, started with dotnet for each test on
 * a free localhost port, or against a plain TcpListener. The constructor picks the port, finds the
 * receiver's build output from the project folder, writes a one-line positions file and waits for
 * the program to print that it is listening. Dispose kills the program. The tests send commands
 * through TcpIpPort and read the text answers, check that Connect refuses to start without an
 * accepted licence, and check that correction data handed over in pieces reaches the port as one
 * binary frame with header and CRC.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Utilities;
using Xunit;

namespace RenvirioConnect.Tests
{
    /// <summary>The NovAtel driver against the antenna stand-in (stubs/receiver) on a free localhost port.</summary>
    public sealed class NovatelDeviceTests : IDisposable
    {
        /// <summary>
        /// The receiver process, killed in Dispose.
        /// </summary>
        private readonly Process m_receiver;
        private readonly int m_nPort;

        public NovatelDeviceTests()
        {
            // TcpIpPort keeps the port number as a short: take a free one below 32768 (not an ephemeral one)
            var rnd = new Random();
            // Tries random ports until a listener can be started and stopped on one, then keeps
            // that number for the receiver.
            for (bool bFree = false; !bFree; )
            {
                m_nPort = rnd.Next(20000, 32000);
                try
                {
                    var l = new TcpListener(IPAddress.Loopback, m_nPort);
                    l.Start();
                    l.Stop();
                    bFree = true;
                }
                catch (SocketException) { }
            }

            string dir = AppContext.BaseDirectory;
            // Walks up from the test output folder until it reaches the folder holding
            // RenvirioConnect.csproj.
            while (!File.Exists(Path.Combine(dir, "RenvirioConnect.csproj")))
                dir = Path.GetDirectoryName(dir);
            // Takes the build configuration from the output path: for .../bin/Debug/net10.0/ the
            // trailing separator is trimmed, the parent is .../bin/Debug, and its name is Debug.
            string config = Path.GetFileName(Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)));
            string rxDir = Path.Combine(dir, "stubs", "receiver", "bin", config, "net10.0");
            // The file name includes the port, so runs on different ports do not share a file.
            string positions = Path.Combine(Path.GetTempPath(), "novatel-device-tests-" + m_nPort + ".txt");
            // One position line, which the receiver is given through --positions.
            File.WriteAllText(positions, "47.3769120 8.5416940 473.20 FIXED 0.01 0.01 0.02 14 47.4\n");

            var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false, WorkingDirectory = rxDir };
            // Arguments are added through ArgumentList one by one, so paths with spaces need no
            // quoting.
            foreach (var a in new[] { Path.Combine(rxDir, "receiver.dll"), "--port", m_nPort.ToString(), "--positions", positions, "--preset", "GG04" })
                psi.ArgumentList.Add(a);
            m_receiver = Process.Start(psi);
            string line;
            // Reads standard output until a line containing listening appears; a null line means
            // the output ended first and the program did not start.
            while ((line = m_receiver.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            if (line == null)
                throw new InvalidOperationException("the receiver stand-in did not start in " + rxDir);
            // A background thread keeps reading the rest of standard output so the child cannot
            // block on a full pipe.
            new System.Threading.Thread(() => m_receiver.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // An InvalidOperationException from Kill or WaitForExit is ignored so that disposal
            // does not fail over it.
            try { m_receiver.Kill(); m_receiver.WaitForExit(5000); } catch (InvalidOperationException) { }
        }

        private GNSSNovatelDevice NewDevice()
        {
            // Each call creates a new device on the receiver's port; the cast to short holds
            // because the port is below 32000.
            return new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG04) { Port = new TcpIpPort(IPAddress.Loopback, (short)m_nPort) };
        }

        [Fact]
        public void CommandsAreAnsweredWithOkOrErrorThroughTcpIpPort()
        {
            var device = NewDevice();
            device.Port.Open();
            try
            {
                // SendCommand waits up to 2000 ms for the answer.
                string strAnswer = device.SendCommand("unlogall thisport", 2000);
                Assert.Contains("<OK", strAnswer);
                // The answer ends with the port name in brackets, [COM1].
                Assert.EndsWith("[COM1]", strAnswer);

                strAnswer = device.SendCommand("nosuchcommand 1", 2000);
                string strError;
                // CheckResponse must recognise the <ERROR: answer as a failure.
                Assert.False(device.CheckResponse(strAnswer, out strError));
                Assert.Contains("<ERROR:", strAnswer);
            }
            finally
            {
                device.Port.Close();
            }
        }

        [Fact]
        public void ConnectIsRefusedWithoutALicenceTheCheckAccepts()
        {
            var device = NewDevice();
            bool bPosition = false;
            ((IGNSSPositioningSystemEvents)device).OnNewPosition += p => bPosition = true;

            // no licence set, and the one the engine sets for ManualGNSS (TEST)
            var ex = Assert.Throws<Exception>(() => device.Connect());
            // Connect throws a plain Exception with this message, and Assert.Throws requires that
            // exact type.
            Assert.Equal("Not Licensed!", ex.Message);
            // A TEST licence for ManualGNSS that is still valid for 30 days is refused as well.
            device.SetLicense(ProductType.ManualGNSS, LicenseType.TEST, Options.FullAccess, DateTime.Now.AddDays(30));
            ex = Assert.Throws<Exception>(() => device.Connect());
            Assert.Equal("Not Licensed!", ex.Message);

            // The refusal leaves the port closed, the device disconnected and no position raised.
            Assert.False(device.Port.IsOpen);
            Assert.False(device.IsConnected());
            Assert.False(bPosition);
        }

        /// <summary>A correction source as NTRIP, radio or phone are to the device: it only raises OnCorrectionDataReceived.</summary>
        private class CorrectionSource : IRealtimeDevice, IRealtimeDeviceEvents
        {
            public string Name => "corrections";
            public string Description => "";
            public IRealtimeDeviceConnection DeviceConnection { get; set; }
            public IRealtimeSourceConnection SourceConnection { get; set; }
            public void Connect() { }
            public void Disconnect() { }
            public bool IsConnected() => true;
#pragma warning disable CS0067 // nobody connects it
            public event RealtimeDeviceEvents.OnConnectingEventHandler OnConnecting;
            public event RealtimeDeviceEvents.OnConnectedEventHandler OnConnected;
            public event RealtimeDeviceEvents.OnConnectionErrorEventHandler OnConnectionError;
            public event RealtimeDeviceEvents.OnDisconnectingEventHandler OnDisconnecting;
            public event RealtimeDeviceEvents.OnDisconnectedEventHandler OnDisconnected;
            public event RealtimeDeviceEvents.OnCorrectionDataLostEventHandler OnCorrectionDataLost;
#pragma warning restore CS0067
            public event RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;
            /// <summary>
            /// Send calls the handler directly, so it is used only after the device has been given
            /// this source.
            /// </summary>
            public void Send(byte[] by) => OnCorrectionDataReceived(by, by.Length);
        }

        [Fact]
        public void Rtcm3SplitInTwoChunksReachesThePortAsOneRtkDataMessage()
        {
            // RTCM3 message 1005 (the caster stand-in's first frame), CRC-24Q included
            byte[] rtcm = Convert.FromHexString("D300133ED96D0389F6AC486C017F111B390ADFE7796EF8A726");
            TcpListener listener = null;
            // Retries random ports until Start succeeds, and the listener then holds that port for
            // the device to connect to.
            for (var rnd = new Random(); listener == null; )
            {
                try { listener = new TcpListener(IPAddress.Loopback, rnd.Next(20000, 32000)); listener.Start(); }
                catch (SocketException) { listener = null; }
            }
            var device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG04)
            {
                Port = new TcpIpPort(IPAddress.Loopback, (short)((IPEndPoint)listener.LocalEndpoint).Port)
            };
            try
            {
                // the port opened as for commands; no Connect, so no licence is needed or bypassed
                device.Port.Open();
                // AcceptTcpClient returns the device's connection, so bytes written to the port
                // can be read here.
                using (TcpClient antenna = listener.AcceptTcpClient())
                {
                    var source = new CorrectionSource();
                    // Assigning RealtimeDevice makes the device take this source's correction
                    // data.
                    device.RealtimeDevice = source;
                    // The message is passed in two parts, the first 10 bytes and then the rest, so
                    // the device must join them before framing.
                    source.Send(rtcm[..10]);
                    source.Send(rtcm[10..]);

                    // The expected frame is a 28-byte header, the RTCM bytes and a 4-byte CRC.
                    byte[] got = new byte[28 + rtcm.Length + 4];
                    // A five-second receive timeout makes Read fail instead of waiting forever.
                    antenna.ReceiveTimeout = 5000;
                    // Read may return fewer bytes than asked for, so the loop continues until the
                    // whole frame is in.
                    for (int n = 0; n < got.Length; )
                        n += antenna.GetStream().Read(got, n, got.Length - n);

                    Assert.Equal(new byte[] { 0xAA, 0x44, 0x12, 28 }, got[..4]);
                    // Offset 4 holds the message ID 776, and offset 8 holds the payload length.
                    Assert.Equal(776, BitConverter.ToUInt16(got, 4));           // RTKDATA RTCM3
                    Assert.Equal(rtcm.Length, BitConverter.ToUInt16(got, 8));
                    Assert.Equal(rtcm, got[28..^4]);
                    // The CRC32 covers the header and the payload, which is every byte except the
                    // last 4.
                    Assert.Equal((uint)CRC32.ComputeCRCValue(got, 0, got.Length - 4), BitConverter.ToUInt32(got, got.Length - 4));
                    // No bytes remain after the frame, so the two parts became one frame, not two.
                    Assert.Equal(0, antenna.Available);
                }
            }
            finally
            {
                // Closing the port and stopping the listener run even when an assertion fails.
                device.Port.Close();
                listener.Stop();
            }
        }
    }
}
