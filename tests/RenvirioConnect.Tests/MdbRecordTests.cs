/*
 * Saves GNSS database records to in-memory streams, loads them back and checks that corrupted
 * bytes are refused. The ephemeris test reads its bytes through the generic record, which must
 * recognise the record type from the data before handing out the typed record. The antenna tests
 * cover names, a phase-centre block built by hand with its length and checksum recomputed, and a
 * plain save of offsets and corrections.
 */
using System;
using System.Collections.Generic;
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
            // The generic record is loaded from a fresh stream over the saved bytes, so it has
            // only the data to go by when it recognises the type for GetSpecificRecord.
            generic.Load(new MemoryStream(bytes));
            Assert.Equal(MdbRecordType.GPSEphemeris, generic.Type);
            var back = Assert.IsType<AlrinorMdbGPSEphemerisRecord>(generic.GetSpecificRecord());
            Assert.Equal(17, back.byPrnID);
            Assert.Equal(2200, back.unGPSweek);
            Assert.Equal(345600u, back.ulToe);
            Assert.Equal(SVConfiguration.HighAccuracy, back.eSVConfig);
            // Doubles and floats are compared exactly, so Save and Load must carry their bits
            // unchanged.
            Assert.Equal(5153.6, back.dSqrtA);
            Assert.Equal(0.0123, back.dE);
            Assert.Equal(-1.5e-7f, back.fCis);

            // Flipping the low bit of one byte changes the byte sum, so the checksum check in Load
            // must throw; any exception type is accepted.
            bytes[10] ^= 0x01;
            Assert.ThrowsAny<Exception>(() => new AlrinorMdbGPSEphemerisRecord().Load(new MemoryStream(bytes)));
        }

        [Fact]
        public void AntennaNamesReadBackWhole()
        {
            // The name mixes non-ASCII characters and a space, so it only compares equal if the
            // whole encoded string is stored and read back, not a prefix of it.
            var rec = new AlrinorMdbAntennaTypeRecord { strAntennaName = "天线 一号", strIGSAntennaName = "TEST", strAntennaSerialID = "1" };
            var stm = new MemoryStream();
            rec.Save(stm);

            var back = new AlrinorMdbAntennaTypeRecord();
            back.Load(new MemoryStream(stm.ToArray()));
            Assert.Equal("天线 一号", back.strAntennaName);
            Assert.Equal("TEST", back.strIGSAntennaName);
        }

        [Fact]
        public void AntennaEntryWithPhaseCenterVariationsGivesOffsetsAndNgsCorrections()
        {
            var rec = new AlrinorMdbAntennaTypeRecord { byAntennaContentFlag = 0x02, strAntennaName = "Test antenna", strIGSAntennaName = "TEST", strAntennaSerialID = "1" };
            var stm = new MemoryStream();
            rec.Save(stm);
            var bytes = new List<byte>(stm.ToArray());
            bytes.RemoveRange(bytes.Count - 3, 3);                 // empty phase-centre flag and checksum, written again below

            // Phase-centre block appended after the antenna entry: a flag byte, six offsets as
            // floats, three shorts, then 20 pairs of L1/L2 values written as shorts.
            var pcv = new BinaryWriter(new MemoryStream());
            pcv.Write((byte)0x03);                                   // offsets and azimuth/elevation PCV
            foreach (float f in new[] { 0.065f, 0.060f, 0.001f, 0.002f, 0.003f, 0.004f })
                pcv.Write(f);                                        // L1 H, L2 H, L1 E, L1 N, L2 E, L2 N
            // The 5 matches the nElevationInterval used in the save test below, and the 20 matches
            // the number of pairs written next.
            pcv.Write((short)0); pcv.Write((short)5); pcv.Write((short)20);
            for (short i = 0; i < 20; i++) { pcv.Write(i); pcv.Write((short)-i); }    // tenths of mm
            bytes.AddRange(((MemoryStream)pcv.BaseStream).ToArray());

            // The length goes into bytes 2 and 3, low byte first, and excludes the checksum added
            // below; it must be set before summing because the sum covers these bytes. For
            // example, a 150-byte record gives 150 and 0.
            bytes[2] = (byte)(bytes.Count & 0xFF); bytes[3] = (byte)(bytes.Count >> 8);   // record length
            // The checksum makes the 16-bit sum of everything from byte 2 onward wrap to zero: if
            // those bytes add up to 0x1234, the value 0xEDCC is appended.
            ushort sum = 0;
            for (int i = 2; i < bytes.Count; i++) sum += bytes[i];
            bytes.AddRange(BitConverter.GetBytes((ushort)(0 - sum)));

            var back = new AlrinorMdbAntennaTypeRecord();
            back.Load(new MemoryStream(bytes.ToArray()));
            Assert.Equal("Test antenna", back.strAntennaName);
            Assert.Equal(0.065f, back.fL1OffsetH);
            Assert.Equal(0.004f, back.fL2OffsetN);

            // The assertions expect GetCorrections to give all 20 values in millimetres, so the
            // last L2 value of -19 tenths is -1.9, and the NGS standard list to hold 19 values
            // ending at 18 tenths, 1.8.
            var corrections = new GNSSAzimuthElevationDependentPCV(back);
            corrections.GetNGSStandardCorrections(GNSSAntennaType.L1, out List<double> ngsL1);
            corrections.GetCorrections(GNSSAntennaType.L2, out List<double> l2);
            Assert.Equal(19, ngsL1.Count);
            Assert.Equal(1.8, ngsL1[18], 9);
            Assert.Equal(-1.9, l2[19], 9);
        }

        [Fact]
        public void AntennaEntryWithPhaseCenterVariationsSavedReadsBack()
        {
            // With byPhaseCenterAntennaContentFlag set to 0x03, Save writes the offsets and
            // correction lists that the previous test had to append by hand.
            var rec = new AlrinorMdbAntennaTypeRecord { byAntennaContentFlag = 0x02, byPhaseCenterAntennaContentFlag = 0x03, strAntennaName = "Test antenna",
                fL1OffsetH = 0.065f, fL2OffsetN = 0.004f, nElevationInterval = 5, lstL1Corrections = new List<double> { 0.5, 1.5 }, lstL2Corrections = new List<double> { -0.5, -1.5 } };
            var stm = new MemoryStream();
            rec.Save(stm);

            var back = new AlrinorMdbAntennaTypeRecord();
            back.Load(new MemoryStream(stm.ToArray()));
            Assert.Equal(0.065f, back.fL1OffsetH);
            Assert.Equal(0.004f, back.fL2OffsetN);
            Assert.Equal(new List<double> { 0.5, 1.5 }, back.lstL1Corrections);
            Assert.Equal(new List<double> { -0.5, -1.5 }, back.lstL2Corrections);
        }
    }
}
