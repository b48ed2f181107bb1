using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Ports;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class SurveyEngineTests
    {
        // The factory finds the drivers by reflection over ALRINOR.Renvirio.SurveyDeviceDrivers and
        // filters them by the bits of the driver type: a smart antenna carries the Gnss bit.
        [Fact]
        public void DriverFactoryFindsGnssDriversByType()
        {
            var factory = new SurveyDeviceDriverFactory();

            var gnss = factory.GetDrivers(SurveyDeviceDriverType.Gnss);
            Assert.Contains(gnss, d => d.ID == AlrinorSurveyDeviceDriverIDs.GNSS.OtherAntenna);
            Assert.All(gnss, d => Assert.Equal(SurveyDeviceDriverType.Gnss, d.Type & SurveyDeviceDriverType.Gnss));
            Assert.All(gnss, d => Assert.Equal("ALRINOR.Renvirio.SurveyDeviceDrivers", d.GetType().Namespace));

            Assert.Empty(factory.GetDrivers(SurveyDeviceDriverType.TPS));
            Assert.Same(gnss.First(d => d.ID == AlrinorSurveyDeviceDriverIDs.GNSS.OtherAntenna),
                factory.GetDriverByID(AlrinorSurveyDeviceDriverIDs.GNSS.OtherAntenna));
            Assert.Null(factory.GetDriverByID(System.Guid.NewGuid()));
        }

        // Caster credentials are kept encrypted in one field and read back from it; a clone carries them.
        [Fact]
        public void DataServerKeepsItsCredentials()
        {
            var server = new RealtimeDataServer { Name = "caster", Address = "localhost", PortNumber = 2101 };
            server.UserID = "surveyor";
            server.Password = "s3cret:pw";

            Assert.Equal("surveyor", server.UserID);
            Assert.Equal("s3cret:pw", server.Password);

            var copy = (RealtimeDataServer)server.Clone();
            Assert.Equal("surveyor", copy.UserID);
            Assert.Equal("s3cret:pw", copy.Password);

            server.Password = null;
            Assert.Equal("surveyor", server.UserID);
            Assert.Equal("", server.Password);
        }

        // The caster servers are stored in ServerDefinitions.xml (credentials only encrypted) and read
        // back; a file of the older form with plain UserID/Password elements is taken over and saved
        // again without them.
        [Fact]
        public void DataServersSavedAndReadBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "survey-engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var server = new RealtimeDataServer { Name = "caster", Address = "localhost", PortNumber = 2101, MountpointID = "MP1", UseNTRIP = true };
                server.UserID = "surveyor";
                server.Password = "s3cret";
                var manager = new RealtimeDataServerManager(dir);
                manager.AddServer(server);
                manager.Save();

                string file = Path.Combine(dir, "ServerDefinitions.xml");
                string xml = File.ReadAllText(file);
                Assert.Contains("<Credentials>", xml);
                Assert.DoesNotContain("s3cret", xml);

                var loaded = new RealtimeDataServerManager(dir);
                loaded.Load();
                Assert.Equal(1, loaded.Count);
                var back = loaded.QueryServer(server.ID);
                Assert.Equal("caster", back.Name);
                Assert.Equal("localhost", back.Address);
                Assert.Equal(2101, back.PortNumber);
                Assert.Equal("MP1", back.MountpointID);
                Assert.Equal("surveyor", back.UserID);
                Assert.Equal("s3cret", back.Password);

                int start = xml.IndexOf("<Credentials>");
                int end = xml.IndexOf("</Credentials>") + "</Credentials>".Length;
                File.WriteAllText(file, xml.Substring(0, start) + "<UserID>old</UserID><Password>oldpw</Password>" + xml.Substring(end));
                var migrated = new RealtimeDataServerManager(dir);
                migrated.Load();
                Assert.Equal("old", migrated.QueryServer(server.ID).UserID);
                Assert.Equal("oldpw", migrated.QueryServer(server.ID).Password);
                Assert.DoesNotContain("oldpw", File.ReadAllText(file));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // An RTK profile as the app's new-profile wizard builds it (the phone's internet link to a
        // caster) is saved to its file and read back by the profile manager, with its credentials,
        // which the file holds only encrypted.
        [Fact]
        public void RtkProfileSavedAndReadBackWithItsCredentials()
        {
            string dir = Path.Combine(Path.GetTempPath(), "survey-engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var server = new RealtimeDataServer { Name = "caster", Address = "localhost", PortNumber = 2101, MountpointID = "MP1", UseNTRIP = true };
                server.UserID = "surveyor";
                server.Password = "s3cret";
                var manager = new RealtimeProfileManager(dir);
                IRealtimeProfile profile = manager.CreateProfile();
                profile.Name = "NTRIP";
                profile.Device = new MobilePhone { SourceConnection = new InternetConnectionActive { Server = server } };
                manager.AddProfile(profile);
                profile.Save();
                Assert.DoesNotContain("s3cret", File.ReadAllText(profile.FileName));

                var loaded = new RealtimeProfileManager(dir);
                loaded.LoadProfiles();
                loaded.LoadProfiles();   // again, as the engine's Startup after a Shutdown does
                Assert.Equal(1, loaded.Count);
                IRealtimeProfile back = loaded.QueryProfile(profile.ID);
                Assert.Equal("NTRIP", back.Name);
                Assert.IsType<MobilePhone>(back.Device);
                var backServer = ((InternetConnection)back.Device.SourceConnection).Server;
                Assert.Equal("localhost", backServer.Address);
                Assert.Equal(2101, backServer.PortNumber);
                Assert.Equal("MP1", backServer.MountpointID);
                Assert.Equal("surveyor", backServer.UserID);
                Assert.Equal("s3cret", backServer.Password);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The accuracy check passes a position within its 2D limit and fails one past it, as CheckLimits does.
        [Fact]
        public void AccuracyLimitsPassAPositionWithinTheLimit()
        {
            var settings = new GNSSSettings();
            settings.General.QualityGates.GNSS.PosAccuracy = 0.05;
            var inspector = new QualityGatesInspector(settings);
            var pos = new GNSSPosition();
            pos.SetStandardDeviations(0.01, 0.01, 0.02);
            Assert.True(inspector.CheckLimits(pos));
            Assert.True(inspector.CheckAccuracyLimits(pos));
            pos.SetStandardDeviations(0.1, 0.1, 0.02);
            Assert.False(inspector.CheckAccuracyLimits(pos));
        }

        // The engine started on a settings folder remembers the antenna the user picked: after a
        // restart on the same folder it makes the device of the saved driver, on the saved port.
        [Fact]
        public void EngineStartedOnASettingsFolderPicksTheSavedDriver()
        {
            var fields = typeof(GNSSMeasurementEngine).GetFields(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(f => !f.IsInitOnly && !f.IsLiteral).ToList();
            var saved = fields.ToDictionary(f => f, f => f.GetValue(null));
            string dir = Path.Combine(Path.GetTempPath(), "survey-engine-" + Guid.NewGuid().ToString("N"));
            void Fresh()    // a new start of the app: nothing of the engine in memory but its settings folder
            {
                foreach (var f in fields.Where(f => f.Name == "m_GNSSSettings" || f.Name == "m_GNSSDevice" || f.Name.EndsWith("Manager")))
                    f.SetValue(null, null);
                typeof(GNSSMeasurementEngine).GetField("m_bGNSSDeviceSet", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
                typeof(GNSSMeasurementEngine).GetField("m_strSettingsPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dir);
            }
            var engine = GNSSSurveyEngine.GetInstance();
            try
            {
                Fresh();
                engine.Startup();
                var driver = new SurveyDeviceDriverFactory().GetDriverByID(AlrinorSurveyDeviceDriverIDs.GNSS.GS07);
                Assert.NotEqual(driver.ID, ((ISurveyDevice2)engine.Device).DriverID);
                var picked = driver.CreateDevice();
                picked.Port = new BluetoothPort("00:11:22:33:44:55", "1", BluetoothConnectionType.Uninitiated);
                engine.Device = picked;
                engine.Shutdown();
                Assert.True(File.Exists(Path.Combine(dir, "GNSSSettings.xml")));

                Fresh();
                engine.Startup();
                var device = engine.Device;
                Assert.NotSame(picked, device);
                Assert.Equal(driver.ID, ((ISurveyDevice2)device).DriverID);
                Assert.Equal("00:11:22:33:44:55", ((BluetoothPort)device.Port).ConvertAddressToString());
                engine.Shutdown();
            }
            finally
            {
                foreach (var f in fields)
                    f.SetValue(null, saved[f]);
                Directory.Delete(dir, true);
            }
        }

        // A caster on localhost, in the test: "GET /" answers the source table; "GET /MP" with the
        // right Basic credentials answers "ICY 200 OK" and then streams corrections, else 401.
        private static TcpListener StartCaster(string user, string password, byte[] corrections)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        new Thread(() => ServeCaster(client, user, password, corrections)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void ServeCaster(TcpClient client, string user, string password, byte[] corrections)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var head = new StringBuilder();
                    int b;
                    while (!head.ToString().EndsWith("\r\n\r\n") && (b = stream.ReadByte()) >= 0)
                        head.Append((char)b);
                    var lines = head.ToString().Replace("\r", "").Split('\n');
                    string path = lines[0].Split(' ')[1];
                    void Send(string s) { var bytes = Encoding.ASCII.GetBytes(s); stream.Write(bytes, 0, bytes.Length); }
                    if (path == "/")
                    {
                        Send("SOURCETABLE 200 OK\r\nContent-Type: text/plain\r\n\r\n" +
                             "STR;MP_ETRS;Ref;RTCM 3.2;1005(1);2;GPS;NET;CHE;47.38;8.54;0;0;sNTRIP;none;B;N;500;$CRS=ETRS89,more\r\n" +
                             "STR;MP_PLAIN;Ref;RTCM 3.2;1005(1);2;GPS;NET;CHE;47.38;8.54;0;0;sNTRIP;none;B;N;500;misc\r\n" +
                             "ENDSOURCETABLE\r\n");
                        return;
                    }
                    string expected = "Authorization: Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password));
                    if (!lines.Contains(expected))
                    {
                        Send("HTTP/1.1 401 Unauthorized\r\nConnection: close\r\n\r\n");
                        Thread.Sleep(5000);
                        return;
                    }
                    Send("ICY 200 OK\r\n\r\n");
                    for (int i = 0; i < 40; i++)
                    {
                        Thread.Sleep(250);
                        stream.Write(corrections, 0, corrections.Length);
                    }
                }
            }
            catch (System.IO.IOException) { }
        }

        // The client reads the caster's source table into mountpoints, with the CRS of the misc field.
        [Fact]
        public void NtripClientReadsTheSourceTable()
        {
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_NETWORK", "1");
            var caster = StartCaster("surveyor", "pw", new byte[] { 0xD3 });
            try
            {
                int port = ((IPEndPoint)caster.LocalEndpoint).Port;
                var mountpoints = new NTRIPClient("127.0.0.1", port, "surveyor", "pw").GetMountpoints().ToList();

                Assert.Equal(new[] { "MP_ETRS", "MP_PLAIN" }, mountpoints.Select(m => m.Name));
                Assert.Equal("ETRS89", mountpoints[0].CoorinateReferenceSystem);
                Assert.Equal("", mountpoints[1].CoorinateReferenceSystem);
            }
            finally
            {
                caster.Stop();
            }
        }

        // A wrong password is refused with the caster's 401; the right one gets the corrections passed on.
        [Fact]
        public void NtripClientStreamNeedsTheRightCredentials()
        {
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_NETWORK", "1");
            byte[] rtcm = { 0xD3, 0x00, 0x13, 0x3E, 0xD0 };
            var caster = StartCaster("surveyor", "pw", rtcm);
            try
            {
                int port = ((IPEndPoint)caster.LocalEndpoint).Port;

                var refused = new NTRIPClient("127.0.0.1", port, "surveyor", "wrong");
                string error = null;
                int refusedBytes = 0;
                refused.OnConnectionError += msg => error = msg;
                refused.OnCorrectionDataReceived += (data, n) => refusedBytes += n;
                var thrown = Assert.ThrowsAny<Exception>(() => refused.ConnectToMountpoint("MP_ETRS"));
                Assert.Equal(ALRINOR.Renvirio.SurveyEngines.Strings.RTKConnectionNotAuthotizedMsg, thrown.Message);
                Assert.Equal(thrown.Message, error);
                Assert.Equal(0, refusedBytes);

                var accepted = new NTRIPClient("127.0.0.1", port, "surveyor", "pw");
                var received = new System.Collections.Generic.List<byte>();
                string acceptedError = null;
                bool? connected = null;
                var got = new ManualResetEventSlim();
                accepted.OnConnectedToMountpoint += (ok, err) => connected = ok;
                accepted.OnConnectionError += msg => acceptedError = msg;
                accepted.OnCorrectionDataReceived += (data, n) => { lock (received) received.AddRange(data.Take(n)); got.Set(); };
                var run = Task.Run(() => accepted.ConnectToMountpoint("MP_ETRS"));
                Assert.True(got.Wait(15000));
                accepted.CloseConnection(5000);
                Assert.True(run.Wait(15000));

                Assert.True(connected);
                Assert.Null(acceptedError);
                lock (received)
                {
                    Assert.True(received.Count >= rtcm.Length);
                    Assert.Equal(rtcm, received.Take(rtcm.Length));
                }
            }
            finally
            {
                caster.Stop();
            }
        }
    }
}
