using ALRINOR.Renvirio.GNSS.NMEA;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class NMEATests
    {
        [Fact]
        public void RmcWithChecksumParsesAndBrokenChecksumIsDropped()
        {
            string s = "$GNRMC,123519.00,A,4807.038,N,01131.000,W,022.4,084.4,230394,003.1,W,D";
            NMEAMessage.AddChecksum(ref s);
            Assert.Matches(@"\*[0-9A-F]{2}$", s);

            var rmc = NMEAMessage.CreateObject(s) as RMCMessage;
            Assert.NotNull(rmc);
            Assert.Equal(NMEAMessageType.RMC, rmc.MessageType);
            Assert.Equal("GN", rmc.TalkerID);
            Assert.Equal(48 + 7.038 / 60, rmc.Latitude, 9);
            Assert.Equal(-(11 + 31.0 / 60), rmc.Longitude, 9);
            Assert.Equal(NMEAPosSolutionType.Differential, rmc.PositionSolution);

            string broken = s.Substring(0, s.Length - 2) + (s.EndsWith("00") ? "01" : "00");
            Assert.Null(NMEAMessage.CreateObject(broken));
        }
    }
}
