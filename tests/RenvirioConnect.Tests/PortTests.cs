using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Utilities;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class PortTests
    {
        [Fact]
        public void TcpPortReadsLinesTimesOutOnPartialLineAndWrites()
        {
            // TcpIpPort keeps the port number as a short: listen below 32768
            TcpListener listener = null;
            int nPort = 0;
            var rnd = new Random();
            for (int i = 0; listener == null && i < 50; i++)
            {
                nPort = rnd.Next(20000, 32000);
                try { listener = new TcpListener(IPAddress.Loopback, nPort); listener.Start(); }
                catch (SocketException) { listener = null; }
            }
            try
            {
                var port = new TcpIpPort(IPAddress.Loopback, (short)nPort);
                port.Open();
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    NetworkStream s = peer.GetStream();
                    byte[] by = Encoding.ASCII.GetBytes("a 1\nhel");
                    s.Write(by, 0, by.Length);

                    port.ReadTimeout = 2000;
                    Assert.Equal("a 1", port.ReadLine());

                    port.ReadTimeout = 200;
                    Assert.Throws<TimeoutException>(() => port.ReadLine());

                    by = Encoding.ASCII.GetBytes("lo\n");
                    s.Write(by, 0, by.Length);
                    port.ReadTimeout = 2000;
                    Assert.Equal("hello", port.ReadLine());   // the partial line was kept

                    port.WriteLine("ma");
                    var reader = new StreamReader(s, Encoding.ASCII);
                    Assert.Equal("ma", reader.ReadLine());
                }
                port.Close();
                port.Open();   // a closed port opens again
                Assert.True(port.IsOpen);
                port.Close();
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>Hands the buffer's receive thread one queued chunk a read.</summary>
        private class ChunkTransfer : ISerialDataTransfer
        {
            public readonly ConcurrentQueue<byte[]> Chunks = new ConcurrentQueue<byte[]>();
            public string PortName { get; set; }
            public void Init() { }
            public void Open() { }
            public void Close() { }
            public bool IsOpen() { return true; }
            public int Write(byte[] byBuffer, int nOffset, int nCount) { return nCount; }
            public int Read(byte[] byBuffer, int nOffset, int nCount)
            {
                if (!Chunks.TryDequeue(out byte[] by)) return 0;
                Array.Copy(by, 0, byBuffer, nOffset, by.Length);
                return by.Length;
            }
        }

        private static int Feed(SerialDataBuffer buffer, ChunkTransfer transfer, int nCount, char c)
        {
            int nBefore = buffer.BytesToRead;
            transfer.Chunks.Enqueue(Encoding.ASCII.GetBytes(new string(c, nCount)));
            for (int i = 0; i < 100 && (transfer.Chunks.Count > 0 || buffer.BytesToRead == nBefore); i++)
                System.Threading.Thread.Sleep(20);
            return buffer.BytesToRead;
        }

        [Fact]
        public void SerialDataBufferRestartsWithTheNewChunkInsteadOfOverwritingOrLosingUnreadBytes()
        {
            var transfer = new ChunkTransfer();
            var buffer = new SerialDataBuffer(transfer) { Size = 1 };   // a 1024-byte ring
            buffer.Start();
            try
            {
                byte[] by = new byte[1024];
                Feed(buffer, transfer, 1000, 'a');
                Assert.Equal(900, buffer.Read(by, 0, 900));
                Assert.Equal(200, Feed(buffer, transfer, 100, 'b'));   // wrapped: unread bytes at 900..1023 and 0..75
                // runs past the array end over the unread bytes
                Assert.Equal(1000, Feed(buffer, transfer, 1000, 'c'));
                Assert.Equal(1000, buffer.Read(by, 0, 1000));
                Assert.Equal(new string('c', 1000), Encoding.ASCII.GetString(by, 0, 1000));

                Feed(buffer, transfer, 1000, 'a');
                Assert.Equal(900, buffer.Read(by, 0, 900));
                Assert.Equal(200, Feed(buffer, transfer, 100, 'b'));
                // ends exactly at the unread start, which would read as empty
                Assert.Equal(824, Feed(buffer, transfer, 824, 'd'));
                Assert.Equal(824, buffer.Read(by, 0, 824));
                Assert.Equal(new string('d', 824), Encoding.ASCII.GetString(by, 0, 824));
            }
            finally
            {
                buffer.Stop();
            }
        }

        [Fact]
        public void SerialDataBufferBuffersAfterStopBeforeStartAndAfterAStopTwice()
        {
            var transfer = new ChunkTransfer();
            var buffer = new SerialDataBuffer(transfer);
            buffer.Stop();
            buffer.Start();
            Assert.Equal(5, Feed(buffer, transfer, 5, 'a'));

            buffer.Stop();
            buffer.Stop();
            buffer.Start();
            Assert.Equal(5, Feed(buffer, transfer, 5, 'b'));
            buffer.Stop();
        }

        [Fact]
        public void BluetoothAdapterHearsDisconnectsOnlyWhileNotClosed()
        {
            const string strAddress = "00:11:22:33:44:77";
            var adapter = new BluetoothDataAdapter(strAddress);
            int nLost = 0;
            adapter.OnConnectionLost += (name, address) => nLost++;

            adapter.Close();
            BroadcastDisconnect(strAddress);
            Assert.Equal(0, nLost);   // a closed adapter no longer listens

            Assert.ThrowsAny<Exception>(() => adapter.Open());   // not paired: the socket does not connect
            BroadcastDisconnect(strAddress);
            Assert.Equal(1, nLost);   // opened again, it listens again
        }

        static void BroadcastDisconnect(string strAddress)
        {
            var device = Android.Bluetooth.BluetoothAdapter.DefaultAdapter.GetRemoteDevice(strAddress);
            Android.App.Application.Context.SendBroadcast(new Android.Content.Intent(Android.Bluetooth.BluetoothDevice.ActionAclDisconnected).PutExtra(Android.Bluetooth.BluetoothDevice.ExtraDevice, device));
            var delivered = new ManualResetEventSlim();
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => delivered.Set());
            Assert.True(delivered.Wait(5000));
        }
    }
}
