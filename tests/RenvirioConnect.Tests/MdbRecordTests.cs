using System;
using System.IO;
using ALRINOR.Renvirio.GNSS;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class MdbRecordTests
    {
        [Fact]
        public void EphemerisWrittenReadsBackThroughGenericRecordAndChecksumIsChecked()
        {
            var eph = new AlrinorMdbGPSEphemerisRecord
            {
                byPrnID = 17, eSatelliteHealth = SatelliteHealthType.Healthy, unGPSweek = 2200,
                eSVConfig = SVConfiguration.HighAccuracy, ulToe = 345600, dSqrtA = 5153.6, dE = 0.0123, fCis = -1.5e-7f
            };
            var stm = new MemoryStream();
            eph.Save(stm);
            byte[] bytes = stm.ToArray();

            var generic = new AlrinorMdbGenericRecord();
            generic.Load(new MemoryStream(bytes));
            Assert.Equal(MdbRecordType.GPSEphemeris, generic.Type);
            var back = Assert.IsType<AlrinorMdbGPSEphemerisRecord>(generic.GetSpecificRecord());
            Assert.Equal(17, back.byPrnID);
            Assert.Equal(2200, back.unGPSweek);
            Assert.Equal(345600u, back.ulToe);
            Assert.Equal(SVConfiguration.HighAccuracy, back.eSVConfig);
            Assert.Equal(5153.6, back.dSqrtA);
            Assert.Equal(0.0123, back.dE);
            Assert.Equal(-1.5e-7f, back.fCis);

            bytes[10] ^= 0x01;
            Assert.ThrowsAny<Exception>(() => new AlrinorMdbGPSEphemerisRecord().Load(new MemoryStream(bytes)));
        }
    }
}
