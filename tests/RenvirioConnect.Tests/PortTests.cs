using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ALRINOR.Renvirio.Ports;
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
