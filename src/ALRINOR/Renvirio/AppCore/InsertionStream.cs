using ALRINOR.Renvirio.DataExchange;
using log4net;
using System;
using System.IO;
using System.Text;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// A stream which allows to manually insert a string at position of scanned string.
    /// </summary>
    internal class InsertionStream : Stream
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// the given stream where all the stuff is written to
        /// </summary>
        private Stream m_destinationStream = null;

        /// <summary>
        /// the buffer where the previous steps are written to
        /// </summary>
        private Stream m_cache = null;

        private byte[] m_buffer = new byte[m_bufferLength];

        private static int m_bufferLength = 4048;

        public InsertionStream(Stream destinationStream)
        {
            m_destinationStream = destinationStream;
            m_cache = new MemoryStream(m_bufferLength);
        }

        public override bool CanRead
        {
            get { return false; }
        }

        public override bool CanSeek
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override long Length
        {
            get
            {
                return Math.Max(m_destinationStream.Length, m_destinationStream.Position + m_cache.Length);
            }
        }

        public override long Position
        {
            get
            {
                return m_destinationStream.Position;
            }
            set
            {
                Seek(value, SeekOrigin.Begin);
            }
        }

        public static int IndexOfSequence(byte[] buffer, byte[] toFind, int toSearchLength)
        {
            // http://stackoverflow.com/questions/1965391/how-to-check-for-a-byte-sequence-in-a-byte-array-or-stream

            for (int i = 0; i + toFind.Length <= toSearchLength; i++)
            {
                bool found = true;

                int j;
                for (j = 0; j < toFind.Length; j++)
                {
                    if (buffer[i + j] != toFind[j])
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                    return i + j;
            }
            return -1;
        }

        public void MoveToInsertionPosition(string insertionString)
        {
            int read = 0;
            byte[] toFind = Encoding.UTF8.GetBytes(insertionString);
            while ((read = m_destinationStream.Read(m_buffer, 0, m_buffer.Length)) > 0)
            {
                //Search for the insertion String starting in the buffer
                int _start = IndexOfSequence(m_buffer, toFind, read);
                if (_start >= 0)
                {
                    //found the start

                    //set the stream position we found the string
                    this.Position = this.m_destinationStream.Position - read + _start;

                    //exit the function
                    return;

                }

                //step back so a string spanning two chunks is found in the next one
                if (read > toFind.Length - 1)
                    m_destinationStream.Position -= toFind.Length - 1;
            }
        }

        public override void Flush()
        {
            m_cache.Position = 0;
            int read = 0;
            while ((read = m_cache.Read(m_buffer, 0, m_buffer.Length)) > 0)
            {
                m_destinationStream.Write(m_buffer, 0, read);
                log.Debug("writing to endStream");
                log.Debug(Encoding.UTF8.GetString(m_buffer, 0, read));
            }
            m_cache.SetLength(0);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (origin != SeekOrigin.Begin)
                throw new NotSupportedException("only seeking from begin is supported");

            //This code is executed if we want to set the stream to a position

            //Set the position
            m_destinationStream.Position = offset;

            int read = 0;
            //Fill the cache with the actual buffer which is below the given position
            m_cache.SetLength(0);
            while ((read = m_destinationStream.Read(m_buffer, 0, m_buffer.Length)) > 0)
            {
                m_cache.Write(m_buffer, 0, read);
                log.Debug("writing to buffer");
                log.Debug(Encoding.UTF8.GetString(m_buffer, 0, read));
            }

            //restore the position
            m_destinationStream.Position = offset;

            return offset;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            m_destinationStream.Write(buffer, offset, count);
        }

        public override void Close()
        {
            Flush();
            m_destinationStream.Close();
            m_cache.Close();
            base.Close();
        }
    }
}
