/*
 * Turns text lines from the distance meter into typed event arguments through
 * DistoCommandCodeHelper, and resolves a command's code from its attribute.
 */
using ALRINOR.Renvirio.Disto.Devices;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class DistoTests
    {
        [Fact]
        public void EventLineBecomesPolarMeasurement()
        {
            // An "EvMp" line carries three numbers, read in order as HZ, V and distance.
            var args = DistoCommandCodeHelper.CreateCommandEventArgs("EvMp 1.25 1.5 12.345") as DistoEventMeasurePolarEventArgs;
            Assert.NotNull(args);
            Assert.Equal(DistoEventCodes.MeasurePolar, args.EventCode);
            Assert.Equal(1.25, args.HZ);
            Assert.Equal(1.5, args.V);
            Assert.Equal(12.345, args.Dist);
        }

        [Fact]
        public void WhoReplyAndAliasResolveToTheWhoCommand()
        {
            var info = (DistoCommandInfoAttribute)DistoCommandCodeHelper.GetCommandInfo(DistoCommands.DISTO_WHO);
            Assert.Equal("who", info.CommandCode);
            // The reply starts with the "who" code. The serial number and IP address are read from
            // their fields; the middle field is not checked here.
            var who = DistoCommandCodeHelper.CreateCommandEventArgs("who 1234567 1.2.3 127.0.0.1") as DistoWhoCommandEventArgs;
            Assert.Equal(DistoCommands.Who, who.Command);
            Assert.Equal("1234567", who.SerialNumber);
            Assert.Equal("127.0.0.1", who.IpAddress.ToString());
        }
    }
}
