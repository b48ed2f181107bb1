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
    }
}
