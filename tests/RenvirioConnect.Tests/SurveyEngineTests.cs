using System;
using System.IO;
using System.Linq;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.GNSS.Realtime;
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
            string dir = Path.Combine(Path.GetTempPath(), "p017-" + Guid.NewGuid().ToString("N"));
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
    }
}
