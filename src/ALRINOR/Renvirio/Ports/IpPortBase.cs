/*
 * Base of the network ports (TcpIpPort, UdpIpPort): the IVirtualPort2 surface over a receive queue.
 * A derived port puts what it received into the queue with WriteToBuffer and, from ReadBytes(),
 * returns what is queued; ReadByte, ReadBytes(byte[],..), ReadLine and ReadTo take from the queue
 * and ask ReadBytes() for more until the terminator arrives or ReadTimeout runs out. DataReceived
 * is raised whenever received bytes are queued.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace ALRINOR.Renvirio.Ports
{
    internal abstract class IpPortBase : IVirtualPort2, IVirtualPortEvents
    {
        private readonly Queue<byte> m_receiveBuffer = new Queue<byte>();
        private bool m_bIsOpen;

        protected IpPortBase()
        {
            NewLine = "\n";
            Encoding = Encoding.ASCII;
            ReadTimeout = -1;
            WriteTimeout = -1;
        }

        public event System.IO.Ports.SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }
        public string Logfile { get; set; }
        public string NewLine { get; set; }
        public Encoding Encoding { get; set; }
        /// <summary>Milliseconds; -1 waits without end.</summary>
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        /// <summary>Bytes waiting in the receive queue.</summary>
        public virtual int BytesToRead
        {
            get { lock (m_receiveBuffer) return m_receiveBuffer.Count; }
        }

        public virtual bool IsOpen
        {
            get { return m_bIsOpen; }
        }

        public virtual void Open()
        {
            m_bIsOpen = true;
        }

        public virtual void Close()
        {
            m_bIsOpen = false;
            DiscardInBuffer();
        }

        public void DiscardInBuffer()
        {
            lock (m_receiveBuffer) m_receiveBuffer.Clear();
        }

        /// <summary>Writes go out at once, so there is nothing to discard.</summary>
        public void DiscardOutBuffer()
        {
        }

        /// <summary>Next queued byte, or -1 when the queue is empty.</summary>
        public virtual int ReadByte()
        {
            lock (m_receiveBuffer)
                return m_receiveBuffer.Count > 0 ? m_receiveBuffer.Dequeue() : -1;
        }

        /// <summary>Moves up to nCount queued bytes into byBuffer; returns how many.</summary>
        public virtual int ReadBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            lock (m_receiveBuffer)
            {
                int n = 0;
                while (n < nCount && m_receiveBuffer.Count > 0)
                    byBuffer[nOffset + n++] = m_receiveBuffer.Dequeue();
                return n;
            }
        }

        /// <summary>Everything queued, taken out of the queue.</summary>
        internal virtual byte[] ReadBytes()
        {
            lock (m_receiveBuffer)
            {
                byte[] byData = m_receiveBuffer.ToArray();
                m_receiveBuffer.Clear();
                return byData;
            }
        }

        public string ReadLine()
        {
            return ReadTo(NewLine);
        }

        /// <summary>Text up to (without) strTo; TimeoutException after ReadTimeout ms without it.</summary>
        public string ReadTo(string strTo)
        {
            byte[] byEnd = Encoding.GetBytes(strTo);
            var line = new List<byte>();
            Stopwatch sw = Stopwatch.StartNew();

            while (true)
            {
                int by = ReadByteFromQueue();
                if (by < 0)
                {
                    byte[] byMore = ReadBytes();
                    if (byMore.Length > 0)
                    {
                        Requeue(byMore);
                        continue;
                    }
                    if (ReadTimeout >= 0 && sw.ElapsedMilliseconds > ReadTimeout)
                    {
                        // what was read so far stays for the next read
                        Requeue(line.ToArray());
                        throw new TimeoutException();
                    }
                    Thread.Sleep(10);
                    continue;
                }

                line.Add((byte)by);
                if (EndsWith(line, byEnd))
                    return Encoding.GetString(line.ToArray(), 0, line.Count - byEnd.Length);
            }
        }

        public void WriteByte(byte by)
        {
            WriteBytes(new byte[] { by }, 0, 1);
        }

        public abstract void WriteText(string strText);
        public abstract void WriteLine(string strText);
        public abstract void WriteBytes(byte[] byBuffer, int nOffset, int nCount);

        protected void WriteToBuffer(byte by)
        {
            lock (m_receiveBuffer) m_receiveBuffer.Enqueue(by);
            OnDataReceived(1);
        }

        protected void WriteToBuffer(byte[] byBuffer)
        {
            WriteToBuffer(byBuffer, 0, byBuffer.Length);
        }

        protected void WriteToBuffer(byte[] byBuffer, int nOffset, int nCount)
        {
            lock (m_receiveBuffer)
                for (int i = nOffset; i < nOffset + nCount; i++)
                    m_receiveBuffer.Enqueue(byBuffer[i]);
            OnDataReceived(nCount);
        }

        /// <summary>Puts bytes already announced back into the queue, without a new DataReceived.</summary>
        private void Requeue(byte[] byData)
        {
            lock (m_receiveBuffer)
                foreach (byte by in byData)
                    m_receiveBuffer.Enqueue(by);
        }

        private void OnDataReceived(int nCount)
        {
            var handler = DataReceived;
            if (handler != null && nCount > 0)
                handler(this, new System.IO.Ports.SerialDataReceivedEventArgs());
        }

        private int ReadByteFromQueue()
        {
            lock (m_receiveBuffer)
                return m_receiveBuffer.Count > 0 ? m_receiveBuffer.Dequeue() : -1;
        }

        private static bool EndsWith(List<byte> line, byte[] byEnd)
        {
            if (byEnd.Length == 0 || line.Count < byEnd.Length)
                return false;
            for (int i = 0; i < byEnd.Length; i++)
                if (line[line.Count - byEnd.Length + i] != byEnd[i])
                    return false;
            return true;
        }
    }
}
