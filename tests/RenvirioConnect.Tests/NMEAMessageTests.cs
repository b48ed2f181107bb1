/*
 * Parses NMEA sentences into message objects, edits them, rebuilds their text and parses that text
 * again to check that the fields survive. A GGA sentence with a computed checksum is the source
 * for the LLQ and GGQ sentences. Their coordinates and quality values are set, rebuilt into text
 * and read back. GSA and GSV are checked field by field, including empty satellite slots.
 */
using System;
using System.Linq;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.NMEA;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class NMEAMessageTests
    {
        /// <summary>
        /// AddChecksum appends the checksum to the sentence in place, so each call returns a new
        /// valid GGA string.
        /// </summary>
        static string Gga()
        {
            string s = "$GNGGA,123519.00,4807.038,N,01131.000,E,4,08,0.9,545.4,M,46.9,M,1.0,0012";
            NMEAMessage.AddChecksum(ref s);
            return s;
        }

        [Fact]
        public void GgaParsesBuildsAgainAndRefusesBadChecksum()
        {
            var gga = new GGAMessage(Gga());
            Assert.Equal("GN", gga.TalkerID);
            // The ddmm.mmm format is degrees plus minutes over 60, then converted to radians:
            // 4807.038 is 48 + 7.038/60, about 48.1173 degrees.
            Assert.Equal((48 + 7.038 / 60) * Math.PI / 180, gga.Latitude, 12);   // radians, as GNSSPosition
            Assert.Equal((11 + 31.0 / 60) * Math.PI / 180, gga.Longitude, 12);
            // Quality field 4 is read as RTK fixed.
            Assert.Equal(NMEAPosSolutionType.RTKFixed, gga.PositionSolution);
            Assert.Equal(8, gga.NumUsedSatellites);
            Assert.Equal(0.9, gga.HDOP, 9);
            Assert.Equal(545.4, gga.Height, 9);
            Assert.Equal(46.9, gga.GeoidUndulation, 9);
            Assert.Equal("0012", gga.ReferenceStationId);
            // The field 123519.00 is read as a time of day of 12:35:19.
            Assert.Equal(new TimeSpan(0, 12, 35, 19), gga.PositionTime.TimeOfDay);

            // A height with three decimals must come back unrounded from the rebuilt sentence.
            gga.Height = 500.125;
            var again = new GGAMessage(gga.Message);   // the built sentence carries a valid checksum
            Assert.Equal(500.125, again.Height, 9);
            Assert.Equal(gga.Latitude, again.Latitude, 9);
            Assert.Equal(gga.Longitude, again.Longitude, 9);
            Assert.Equal(NMEAPosSolutionType.RTKFixed, again.PositionSolution);

            // The text is changed after the checksum was computed, so the constructor must throw
            // FormatException; NMEAMessage.CreateObject returns null for such a sentence instead.
            string bad = Gga().Replace("545.4", "545.5");
            Assert.Throws<FormatException>(() => new GGAMessage(bad));
        }

        [Fact]
        public void GsaAndGsvParse()
        {
            var gsa = new GSAMessage("$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39");
            Assert.Equal(NMEAPosFixMode.Automatic, gsa.PosFixMode);
            Assert.Equal(NMEAPosFixType.Fix3D, gsa.PosFixType);
            // Empty satellite slots are skipped, so 12 slots with 5 filled give 5 IDs in their
            // original order.
            Assert.Equal(new[] { 4, 5, 9, 12, 24 }, gsa.UsedSatellites.ToArray());
            Assert.Equal(2.5, gsa.PDOP, 9);
            Assert.Equal(1.3, gsa.HDOP, 9);
            Assert.Equal(2.1, gsa.VDOP, 9);

            var gsv = new GSVMessage("$GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45*75");
            Assert.Equal(2, gsv.TotalNumberOfMessages);
            Assert.Equal(1, gsv.MessageNumber);
            Assert.Equal(8, gsv.TotalNumberOfSatsInView);
            IGNSSSatelliteInfo first = gsv.SatelliteInfo.First();
            // One GSV sentence carries four of the eight satellites in view; the rest would come
            // in message 2 of 2.
            Assert.Equal(4, gsv.SatelliteInfo.Count());
            Assert.Equal(1, first.SatelliteNr);
            Assert.Equal(40, first.Elevation);
            Assert.Equal(83, first.Azimuth);
            Assert.Equal(46, first.SignalNoiseRatio);
            // The GP talker makes each satellite a GPS one.
            Assert.Equal(GNSSSystem.GPS, first.Type);
        }

        [Fact]
        public void GridAndQualitySentencesFromGga()
        {
            var gga = new GGAMessage(Gga());

            var llq = new LLQMessage(gga);
            double[] coord = { 612345.678, 5323456.789, 498.5 };
            // Coordinates go in as easting, northing and height, in that order.
            llq.SetCoordinates(ref coord);
            llq.StdDev3D = 0.012;
            var llqBack = new LLQMessage(llq.Message);
            Assert.Equal(612345.678, llqBack.Easting, 6);
            Assert.Equal(5323456.789, llqBack.Northing, 6);
            Assert.Equal(498.5, llqBack.Height, 6);
            Assert.Equal(0.012, llqBack.StdDev3D, 6);
            // Quality 3 is expected from the RTK-fixed GGA that the LLQ was built from, as are its
            // 8 satellites.
            Assert.Equal(3, llqBack.PositionQuality);
            Assert.Equal(8, llqBack.NumUsedSatellites);

            var ggq = new GGQMessage(gga);
            ggq.StdDev3D = 0.02;
            var ggqBack = new GGQMessage(ggq.Message);
            // Latitude is compared to only 7 places after the round trip through the GGQ text.
            Assert.Equal(gga.Latitude, ggqBack.Latitude, 7);
            Assert.Equal(0.02, ggqBack.StdDev3D, 6);
            Assert.Equal(NMEAPosSolutionType.RTKFixed, ggqBack.PositionSolution);

            // After InvalidatePosition, the rebuilt text carries quality 0.
            llq.InvalidatePosition();
            Assert.Equal(0, new LLQMessage(llq.Message).PositionQuality);
        }
    }
}
