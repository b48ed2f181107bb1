/*
 * Builds a binary BESTPOS frame byte by byte and decodes it with NovatelBestPositionMessage and
 * with NovatelBinaryMsgFormat.Read, which picks the message class from the message ID. One test
 * checks each decoded field against the values written. The other tests flip bits and expect the
 * CRC check to reject the frame, either by throwing or by Read returning false or no message.
 */
using System;
using System.IO;
using System.Text;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.Utilities;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class NovatelTests
    {
        // A BESTPOSB log as a receiver sends it: 28-byte header (AA 44 12), 72-byte body, CRC32.
        static byte[] BuildBestPos(double lat, double lon, double hgt, float sLat, float sLon, float sHgt)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(new byte[] { 0xAA, 0x44, 0x12, 28 });
            w.Write((ushort)42);          // message ID BESTPOS
            w.Write((byte)0);             // binary
            w.Write((byte)0x20);          // COM1
            w.Write((ushort)72);          // body length
            w.Write((ushort)0);           // sequence
            w.Write((byte)0);             // idle time
            w.Write((byte)180);           // time status FINESTEERING
            w.Write((ushort)2200);        // week
            w.Write((uint)345600000);     // ms of week
            w.Write((uint)0);             // receiver status
            // Two more 16-bit fields complete the 28-byte header: 4 + 2 + 1 + 1 + 2 + 2 + 1 + 1 +
            // 2 + 4 + 4 + 2 + 2.
            w.Write((ushort)0);
            w.Write((ushort)0);
            w.Write((uint)0);             // solution status SOL_COMPUTED
            w.Write((uint)50);            // position type NARROW_INT
            // Latitude, longitude and height are doubles; latitude starts at frame offset 36,
            // after the 28 header bytes and the two 4-byte status fields.
            w.Write(lat); w.Write(lon); w.Write(hgt);
            w.Write(47.5f);               // undulation
            w.Write((uint)61);            // WGS84
            w.Write(sLat); w.Write(sLon); w.Write(sHgt);
            w.Write(Encoding.ASCII.GetBytes("0042"));
            w.Write(1.0f); w.Write(0.0f);  // differential age, solution age
            // Of these counts, the test expects 12 satellites used.
            w.Write(new byte[] { 14, 12, 12, 12 });
            w.Write(new byte[] { 0, 0, 0, 0 });
            // Despite its name, body holds the whole frame so far, 100 bytes with the header
            // included, and the CRC is computed over all of it.
            byte[] body = ms.ToArray();
            uint crc = (uint)CRC32.ComputeCRCValue(body, 0, body.Length);
            w.Write(crc);
            return ms.ToArray();
        }

        [Fact]
        public void BestPosDecodesWithCrc()
        {
            byte[] frame = BuildBestPos(47.123456789, 9.87654321, 432.1, 0.012f, 0.015f, 0.031f);
            // 28 + 72 + 4 = 104 bytes.
            Assert.Equal(28 + 72 + 4, frame.Length);

            var msg = new NovatelBestPositionMessage(frame);
            msg.Read();

            Assert.Equal(42, msg.MsgHdr.unMsgID);
            Assert.Equal(2200, msg.MsgHdr.MsgTime.unGPSweek);
            Assert.Equal(50u, msg.ulPositionType);
            Assert.Equal(47.123456789, msg.dLat);
            Assert.Equal(9.87654321, msg.dLong);
            Assert.Equal(432.1, msg.dHeight);
            Assert.Equal(0.012f, msg.fStdDevLat);
            Assert.Equal(0.015f, msg.fStdDevLong);
            Assert.Equal(0.031f, msg.fStdDevHeight);
            Assert.Equal("0042", msg.strRefStationId);
            Assert.Equal(12, msg.byNumSatsUsed);
        }

        [Fact]
        public void BestPosWithBrokenCrcIsRejected()
        {
            byte[] frame = BuildBestPos(47.0, 9.0, 400.0, 0.01f, 0.01f, 0.02f);
            frame[40] ^= 0x01;   // one bit of the latitude flipped in transit
            // Offset 40 lies inside the latitude bytes 36 to 43, so the CRC no longer matches and
            // Read must throw.
            Assert.ThrowsAny<Exception>(() => new NovatelBestPositionMessage(frame).Read());
        }
    
        [Fact]
        public void BinaryFormatDispatchesByMessageIdAndRefusesBrokenCrc()
        {
            byte[] frame = BuildBestPos(-33.5, 151.25, 12.0, 0.5f, 0.6f, 1.1f);
            // Read returns true, and message ID 42 in the header selects
            // NovatelBestPositionMessage.
            Assert.True(NovatelBinaryMsgFormat.Read(frame, out NovatelMessage msg));
            var bestPos = Assert.IsType<NovatelBestPositionMessage>(msg);
            Assert.Equal(-33.5, bestPos.dLat);
            Assert.Equal(151.25, bestPos.dLong);

            frame[frame.Length - 1] ^= 0xFF;   // CRC byte broken
            // Either a false result or a null message counts as a refusal.
            Assert.False(NovatelBinaryMsgFormat.Read(frame, out msg) && msg != null);
        }
    }
}
