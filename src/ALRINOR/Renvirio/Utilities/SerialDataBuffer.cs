/*
 * Holds bytes from a serial transfer object in a fixed-size ring buffer that a background thread
 * fills, and hands them out to callers of Read and ReadLine. Start launches the receive thread,
 * which copies each incoming chunk into the ring under m_ThreadSyncEvent. When listeners exist, it
 * also queues a pool work item that keeps raising DataReceived while bytes remain. Read and
 * ReadLine take the same event and pull bytes out through ReadData. Between attempts they release
 * it so the receiver can append more, and they give up once Timeout milliseconds have passed. Size
 * may only change before Start, and Stop signals the thread to end.
 */
#region NAMESPACES

using System;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.IO.Ports;

using log4net;

using ALRINOR.Renvirio.Ports;

using ALRINOR.SystemUtilities;

#endregion NAMESPACES

namespace ALRINOR.Renvirio.Utilities
{
    /// <summary>
    /// The byte array and its start and end indices are the shared state. m_ThreadSyncEvent starts
    /// signaled and serves as a lock: WaitOne takes it and Set releases it. Every access from the
    /// receive thread and from callers goes through that lock.
    /// </summary>
    internal class SerialDataBuffer
    {
        #region CONSTANTS

        //Number of kB blocks used as serial data buffer
        private const int c_nNumBlocks = 8;

        //Serial data holding buffer: block size
        private const int c_nBufferBlockSize = 1024;

        #endregion CONSTANTS

        #region STATIC MEMBERS

        /// <summary>
        /// Class logger instance
        /// </summary>
        private static ILog log = LogManager.GetLogger
                                            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion STATIC MEMBERS

        #region MEMBERS / PROPERTIES

        //Serial data holding buffer: timeout
        private int m_nTimeOut = 1000;

        //Serial data holding buffer: data
        private int m_nEndDataIndex;
        /// <summary>
        /// Index of the oldest unread byte. Equal start and end mean empty, so a completely full
        /// ring cannot be represented, and the receiver discards and restarts instead. The end
        /// index may equal the array length after a write that stops exactly at the last slot.
        /// </summary>
        private int m_nStartDataIndex;
        /// <summary>
        /// Capacity in 1 KB blocks, so the default of 8 gives an 8192-byte array. It changes only
        /// through Size.
        /// </summary>
        private int m_nNumKbBlocks = c_nNumBlocks;
        private byte[] m_byBuffer = new byte[c_nNumBlocks * c_nBufferBlockSize];

        /// <summary>
        /// Cleared by the receive thread when it queues CallDataReceivedEvent and set again when
        /// that worker ends. This way at most one notification worker runs at a time.
        /// </summary>
        private bool m_bDataReceivedHandlerIdle = true;

        //Serial data holding buffer: access sync event
        private AutoResetEvent m_ThreadSyncEvent = new AutoResetEvent(true);

        //Data receive thread: terminate thread if event signals
        private AutoResetEvent m_evTerminateDataReceiveThread = new AutoResetEvent(false);


        //Data receive thread
        private Thread m_ReceiveDataThread;

        //Used serial port
        private ISerialDataTransfer m_serialDataTransfer;

        //Buffer for reading lines
        private byte[] m_byTempBuffer;


        /// <summary>
        /// Event that is triggered if new data has been received
        /// </summary>
        public event SerialDataReceivedEventHandler DataReceived;

        #endregion MEMBERS / PROPERTIES

        #region CTORS

        /// <summary>
        /// Hidden default constructor
        /// </summary>
        private SerialDataBuffer()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>        
        /// <param name="SerialDataTransfer">Serial port to control</param>
        public SerialDataBuffer(ISerialDataTransfer SerialDataTransfer)
        {
            // The buffer starts empty, and no thread reads from the transfer object until Start.
            m_serialDataTransfer = SerialDataTransfer;
        }

        #endregion CTORS


        #region CLASS PROPERTIES


        /// <summary>
        /// Retrieve number of bytes in the buffer
        /// </summary>
        private int BytesInBuffer
        {
            get
            {
                int nBytesInBuffer = 0;

                try
                {
                    // The caller must hold m_ThreadSyncEvent. With 8192 bytes, start 8000 and end
                    // 100, the data wraps, giving 8192 - 8000 + 100 = 292 bytes. Equal indices
                    // give 0.
                    if (m_nEndDataIndex > m_nStartDataIndex)
                    {
                        nBytesInBuffer = m_nEndDataIndex - m_nStartDataIndex;
                    }
                    else if (m_nEndDataIndex < m_nStartDataIndex)
                    {
                        nBytesInBuffer = m_byBuffer.Length - m_nStartDataIndex + m_nEndDataIndex;
                    }
                }
                catch (Exception exc) { log.Error("Exception: Message: " + exc.Message + " StackTrace: " +
                                                                                       exc.StackTrace); }

                return nBytesInBuffer;
            }
        }

        /// <summary>
        /// Fill Buffer with serial data
        /// </summary>
        /// <param name="byBuffer">Buffer to fill</param>
        /// <param name="nOffset">Offset to first position</param>
        /// <param name="nCount">Number of bytes to fill</param>
        /// <param name="bRemove">set to true, if the data has to be removed</param>
        /// <returns>Number of bytes written</returns>
        private int ReadData(byte[] byBuffer, int nOffset, int nCount, bool bRemove)
        {
            // Copies up to nCount of the oldest bytes into byBuffer and, when bRemove is set,
            // advances the start index. Callers must hold m_ThreadSyncEvent. It returns 0 when the
            // ring is empty or nCount is 0.
            int nBufferSize = m_byBuffer.Length;

            //---------------------
            // Invalid arguments:
            //---------------------
            if (byBuffer == null || nCount < 0 || nOffset + nCount > byBuffer.Length)
            {
                // Thrown for a null target, a negative count, or a count that would run past the
                // target's end. ReadLine hits this once a line outgrows its 4096-byte buffer.
                throw new ArgumentException();
            }

            //----------------------------
            // Check Start index:
            //----------------------------
            if (m_nStartDataIndex >= nBufferSize)
            {
                string errormessage = "Start index behind buffer size! (internal error))";
                log.Info("ReadData: " + errormessage);
                throw new Exception(errormessage);
            }

            //---------------------
            // Read data:
            //---------------------
            {
                int nBytesToRead;
                int nLenFirstPart;

                //calculate number of bytes to read:
                nBytesToRead = BytesInBuffer;
                // Never copies more than is buffered, so a short supply returns fewer bytes
                // instead of waiting.
                nBytesToRead = nCount > nBytesToRead ? nBytesToRead : nCount;
                if (nBytesToRead <= 0)
                {
                    return 0;
                }

                //calculate length of first part:
                nLenFirstPart = m_nStartDataIndex >= nBufferSize ? 0 : nBufferSize - m_nStartDataIndex;

                //check if data has to be read in two steps (warp around buffer)
                if (nBytesToRead <= nLenFirstPart)
                {
                    //read data at once
                    Array.Copy(m_byBuffer, m_nStartDataIndex, byBuffer, nOffset, nBytesToRead);

                    // When start reaches the array length it wraps to 0. If end also sat at the
                    // array length, the ring was emptied, so both wrap and the indices stay equal.
                    if (bRemove)
                    {
                        m_nStartDataIndex += nBytesToRead;
                        if (m_nStartDataIndex >= nBufferSize)
                        {
                            m_nStartDataIndex = 0;
                            //if buffer was readed completly, m_nEndDataIndex is at same position as buffersize..
                            if (m_nEndDataIndex >= nBufferSize)
                                m_nEndDataIndex = 0;

                        }
                    }
                }
                else
                {
                    // Wrapped read, for example with size 8192, start 8000, 292 buffered and 250
                    // requested. The first 192 bytes come from 8000..8191 and the other 58 from
                    // 0..57, and start becomes 58.
                    int nLenSecondPart = nBytesToRead - nLenFirstPart;

                    //read first part
                    if (nLenFirstPart > 0)
                    {
                        Array.Copy(m_byBuffer, m_nStartDataIndex,
                                                        byBuffer, nOffset, nLenFirstPart);
                    }

                    //read second part
                    Array.Copy(m_byBuffer, 0, byBuffer, nOffset + nLenFirstPart, nLenSecondPart);

                    if (bRemove)
                    {
                        m_nStartDataIndex = nLenSecondPart;
                    }
                }

                return nBytesToRead;
            }
        }

        /// <summary>
        /// Thread used to receive data from serial port
        /// </summary>
        private void ReceiveDataThread()
        {
            // Runs until the terminate event is seen or it is no longer the buffer's thread,
            // checking both without waiting at the top of each pass. Stop therefore takes effect
            // only after the current read returns.
            try
            {
                int nBufferSize = m_byBuffer.Length;
                byte[] byTempBuffer = new byte[c_nBufferBlockSize];

                while (m_ReceiveDataThread == Thread.CurrentThread && !m_evTerminateDataReceiveThread.WaitOne(0, false))
                {
                    int nNumBytes = 0;

                    try
                    {
                        // Reads at most one 1 KB block per pass. Timeouts are expected when the
                        // device is quiet and are not logged, and any failure leaves the count at
                        // 0.
                        nNumBytes = m_serialDataTransfer.Read(byTempBuffer, 0, c_nBufferBlockSize);
                    }
                    catch (Exception exc)
                    {
                        if (!(exc is TimeoutException))
                        {
                            log.Error("Exception: Message: " + exc.Message + " StackTrace: " +
                                                                           exc.StackTrace);
                        }
                    }


                    if (nNumBytes == 0)
                    {
                        Thread.Sleep(25);
                    }
                    else
                    {
                        try
                        {
                            // Takes the lock without a time limit, so a reader holding it delays
                            // the receiver; the new bytes wait in byTempBuffer until then.
                            m_ThreadSyncEvent.WaitOne();

                            bool bMarkStartIndexToBeMoved = false;

                            //Define end position in linear buffer
                            int nNewEndDataIndex = m_nEndDataIndex;

                            // Free room from end to the array's last slot. It is 0 when end
                            // already sits at the array length.
                            int nNumBytesBeforeWarpAround = m_nEndDataIndex >= nBufferSize ? 0 :
                                                            nBufferSize - m_nEndDataIndex;
                            // Three placements. With end at the array length, the chunk wraps to
                            // index 0. A chunk that fits before the array end is appended.
                            // Otherwise it is split across the end. In each case, reaching past
                            // the unread start, or up to it (a full ring would read as empty),
                            // flags an overwrite.
                            if (m_nEndDataIndex >= nBufferSize)
                            {
                                nNewEndDataIndex = nNumBytes;
                                if (m_nStartDataIndex <= nNewEndDataIndex)
                                {
                                    bMarkStartIndexToBeMoved = true;
                                }
                            }
                            else if (nNumBytes <= nNumBytesBeforeWarpAround)
                            {
                                // Example: with end 8000, 192 bytes fit exactly and the new end is
                                // 8192, the array length. The next pass and ReadData treat that as
                                // a wrap to 0.
                                nNewEndDataIndex = m_nEndDataIndex + nNumBytes;
                                if (m_nStartDataIndex <= nNewEndDataIndex)
                                {
                                    // This only counts as overwriting when the unread data lies
                                    // ahead of end, that is, when the ring is already wrapped.
                                    if (m_nStartDataIndex > m_nEndDataIndex)
                                        bMarkStartIndexToBeMoved = true;
                                }
                            }
                            else
                            {
                                // Example: with end 8100 and 300 bytes, 92 go to 8100..8191 and
                                // 208 to 0..207, so the new end is 208. A start at or below 208, or
                                // unread data ahead of end (an already wrapped ring, whose bytes
                                // up to the array end the first part overwrites), triggers the
                                // restart.
                                nNewEndDataIndex = nNumBytes - nNumBytesBeforeWarpAround;
                                if (m_nStartDataIndex <= nNewEndDataIndex || m_nStartDataIndex > m_nEndDataIndex)
                                {
                                    bMarkStartIndexToBeMoved = true;
                                }
                            }

                            //Check Startindex
                            if (bMarkStartIndexToBeMoved)
                            {
                                //Unread data would be overwritten: restart buffer with the new data
                                m_nEndDataIndex = 0;
                                // All unread bytes are discarded, not just the overlapped ones.
                                // Setting the room to the whole array makes the copy below take
                                // the single-copy path at index 0.
                                m_nStartDataIndex = 0;
                                nNumBytesBeforeWarpAround = nBufferSize;

                                nNewEndDataIndex = nNumBytes;
                            }

                            //copy data into place
                            if (nNumBytes > nNumBytesBeforeWarpAround)
                            {
                                // When end is at the array length the room is 0, so only the
                                // second copy runs and places the whole chunk at 0.
                                if (nNumBytesBeforeWarpAround > 0)
                                {
                                    Array.Copy(byTempBuffer, 0, m_byBuffer,
                                                    m_nEndDataIndex, nNumBytesBeforeWarpAround);
                                }

                                Array.Copy(byTempBuffer, nNumBytesBeforeWarpAround, m_byBuffer,
                                                    0, nNumBytes - nNumBytesBeforeWarpAround);
                            }
                            else
                            {
                                Array.Copy(byTempBuffer, 0, m_byBuffer, m_nEndDataIndex, nNumBytes);
                            }


                            //Mark end position in linear buffer
                            //   =>  New free data block begins at this position
                            m_nEndDataIndex = nNewEndDataIndex;


                            //Call listeners on DataReceived
                            if (DataReceived != null)
                            {
                                // One pool worker serves many chunks; while it runs, new arrivals
                                // only extend the data it keeps reporting.
                                if (m_bDataReceivedHandlerIdle)
                                {
                                    m_bDataReceivedHandlerIdle = false;
                                    ThreadPool.QueueUserWorkItem(CallDataReceivedEvent);
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            log.Error("Exception: Message: " + exc.Message + " StackTrace: " +
                                                                           exc.StackTrace);
                        }
                        finally
                        {
                            // Released in finally so an error while copying cannot leave Read,
                            // ReadLine, Clear or BytesToRead blocked.
                            m_ThreadSyncEvent.Set();
                        }


                        // Pauses 25 ms after each chunk, outside the lock, which gives waiting
                        // readers a chance to take it.
                        Thread.Sleep(25);

                    }
                }
            }
            catch (Exception exc)
            {
                log.Error("Exception: Message: " + exc.Message + " StackTrace: " + exc.StackTrace);
            }
        }


        /// <summary>
        /// Thread used to call DataReceived event
        /// </summary>
        /// <param name="obj">unused</param>
        private void CallDataReceivedEvent(object obj)
        {
            try
            {
                // Raises DataReceived every 25 ms for as long as bytes remain, so a listener that
                // reads only part of the data is called again. The loop also ends when all
                // handlers detach, or when BytesToRead fails to get the lock in 500 ms and reports
                // 0. The sender is this buffer and the event args are null.
                while ((BytesToRead > 0) && (DataReceived != null))
                {
                    Thread.Sleep(25);

                    DataReceived(this, null);
                }
            }
            catch (Exception exc)
            {
                log.Error("Exception: Message: " + exc.Message + " StackTrace: " + exc.StackTrace);
            }
            finally
            {
                // Reset even after a handler throws, so the next chunk can queue a new worker.
                m_bDataReceivedHandlerIdle = true;
            }

        }


        /// <summary>
        /// Gets the number of bytes of data in the receive buffer
        /// </summary>
        public int BytesToRead
        {
            get
            {
                // Waits at most 500 ms for the lock. If it can't get it, the count is 0, which
                // callers cannot tell apart from an empty buffer.
                int nBytesToRead = 0;

                //Thread safeness...
                if (m_ThreadSyncEvent.WaitOne(500, false))
                {
                    try
                    {
                        nBytesToRead = BytesInBuffer;

                    }
                    catch (Exception exc)
                    {
                        log.Error("Exception: Message: "+exc.Message+" StackTrace: "+exc.StackTrace);

                    }
                    finally
                    {
                        m_ThreadSyncEvent.Set();
                    }
                }
                else
                {
                    log.Debug("BytesToRead access denied");
                }

                return nBytesToRead;
            }
        }

        /// <summary>
        /// Timeout of read actions
        /// </summary>
        public int Timeout
        {
            // Milliseconds. The value bounds both the wait for the lock and the whole of one Read
            // or ReadLine call.
            get
            {
                return m_nTimeOut;
            }

            set
            {
                m_nTimeOut = value;
            }
        }

        /// <summary>
        /// Size of the receive buffer in kB
        /// </summary>
        public int Size
        {
            get
            {
                return m_nNumKbBlocks;
            }

            set
            {
                // The value is in 1 KB blocks, so 4 gives a 4096-byte array, and any buffered data
                // is discarded with the old array. The change is refused while m_ReceiveDataThread
                // is set, because the receive thread captures the array length once when it
                // begins.
                int nNewSize = value;
                if (nNewSize <= 0)
                {
                    throw (new Exception("Invalid Argument!"));
                }
                if (m_ReceiveDataThread != null)
                {
                    throw (new Exception("Not possible while thread is running!"));
                }

                m_nEndDataIndex = 0;
                m_nStartDataIndex = 0;
                m_nNumKbBlocks = nNewSize;
                m_byBuffer = new byte[m_nNumKbBlocks * c_nBufferBlockSize];
            }
        }
        #endregion CLASS PROPERTIES

        #region CLASS METHODS

        /// <summary>
        /// Starts buffering read thread
        /// </summary>
        public void Start()
        {
            // A second Start while running does nothing.
            if (m_ReceiveDataThread != null)
            {
                return;
            }

            // Empties leftovers before the new thread begins appending, and drops a terminate
            // signal left by a Stop that no thread took; a thread of an earlier Start still
            // running ends on seeing it is no longer the buffer's thread.
            Clear();
            m_evTerminateDataReceiveThread.Reset();

            m_ReceiveDataThread = new Thread(ReceiveDataThread);
            // A background thread does not keep the process alive.
            m_ReceiveDataThread.IsBackground = true;
            m_ReceiveDataThread.Start();


            Thread.Sleep(500);  //Let thread startup read serial port...
                                //     ...to avoid timeout in first access after startup
        }

        /// <summary>
        /// Stops buffering read thread
        /// </summary>
        public void Stop()
        {
            // Does not wait for the thread. It exits when it next checks the auto-reset terminate
            // event, and that check also resets the event, or when it sees it is no longer the
            // buffer's thread.
            m_ReceiveDataThread = null;
            m_evTerminateDataReceiveThread.Set();
        }

        /// <summary>
        /// Clear the data buffer
        /// </summary>
        public void Clear()
        {
            // Waits up to 1 s for the lock and leaves the data in place if it can't get it. No
            // error is raised either way.
            bool bIsReady = false;
            try
            {
                //Thread safeness...
                bIsReady = m_ThreadSyncEvent.WaitOne(1000, false);

                //Flush buffer:
                if (bIsReady)
                {
                    m_nEndDataIndex = 0;
                    m_nStartDataIndex = 0;
                }
            }
            catch (Exception exc)
            {
                log.Error("Exception: Message: "+exc.Message+" StackTrace: "+exc.StackTrace);

            }
            finally
            {
                if (bIsReady)
                    m_ThreadSyncEvent.Set();
            }
        }

        /// <summary>
        /// Reads until a certain string is read
        /// </summary>
        /// <param name="strEndOfLine">String marking end of a line</param>
        /// <returns>Data (including string end of line)</returns>
        public string ReadLine(string strEndOfLine)
        {
            // Bytes are taken one at a time and each is removed from the ring as it is examined.
            // If the call times out or fails, the bytes already taken are gone for later reads.
            int nIndex = 0;
            long lTimeBegin = SysUtil.GetTickCount();
            bool bFoundStringEnd = false;
            bool bTimeout = false;
            bool bLocked = false;
            string strRet = "";

            //Create buffer
            if (m_byTempBuffer == null)
            {
                // Allocated once and reused, so a line plus its marker must fit in 4096 bytes.
                // Longer input makes ReadData throw, which is logged and ends as the
                // marker-not-found exception.
                m_byTempBuffer = new byte[4096];
            }

            //Convert end of line to ASCII
            byte[] byEndOfLine = System.Text.Encoding.Convert(System.Text.Encoding.Unicode,
                                 System.Text.Encoding.ASCII, System.Text.Encoding.Unicode.GetBytes(strEndOfLine));

            // The lock wait and the read loop share one deadline counted from lTimeBegin. The
            // marker was converted to ASCII bytes above so it can be compared byte by byte with
            // the raw data.
            try
            {
                //Thread safeness...
                if (!(bLocked = m_ThreadSyncEvent.WaitOne(m_nTimeOut, false)))
                {
                    bTimeout = true;
                }
                else
                {
                    // Position within the marker matched so far. For "\r\n" it is 1 after a \r,
                    // and a following \n completes the line.
                    int nCurEOLIndex = 0;

                    while (!bFoundStringEnd && !bTimeout)
                    {
                        //Read data
                        int nRead = ReadData(m_byTempBuffer, nIndex, 1, true);

                        //Evaluate timeout:
                        long lTimeDelta;
                        long lTimeCur = SysUtil.GetTickCount();
                        // Handles the tick counter wrapping. With begin at int.MaxValue - 100 and
                        // a current value of 50, the elapsed time is 50 + 100 = 150.
                        lTimeDelta = lTimeCur >= lTimeBegin ? lTimeCur - lTimeBegin :
                                                            (lTimeCur + (int.MaxValue - lTimeBegin));
                        // The deadline is checked after the read, so a byte taken in the pass that
                        // times out is dropped.
                        if (lTimeDelta >= m_nTimeOut)
                        {
                            bTimeout = true;
                            break;
                        }


                        if (nRead > 0)
                        {
                            //Check for string end
                            if (m_byTempBuffer[nIndex] != byEndOfLine[nCurEOLIndex])
                            {
                                //Not matching character in linebreak, calling for new check!
                                nCurEOLIndex = 0;
                            }
                            else
                            {
                                //End of read sequence is reached, leave line read thread.
                                bFoundStringEnd = (++nCurEOLIndex >= byEndOfLine.Length);
                            }

                            nIndex++;
                        }
                        else
                        {
                            //No new data available
                            //Leave sync-event
                            m_ThreadSyncEvent.Set();

                            //Let other threads do something else
                            Thread.Sleep(0);

                            // With no data, the lock is released so the receive thread can append.
                            // The method then waits up to the remaining time to get it back; if it
                            // can't, that is a timeout, else the next pass re-evaluates the deadline.
                            if (m_nTimeOut > lTimeDelta)
                            {
                                bTimeout = !(bLocked = m_ThreadSyncEvent.WaitOne((int)(m_nTimeOut - lTimeDelta), false));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error("Exception: Message: "+exc.Message+" StackTrace: "+exc.StackTrace);

            }
            finally
            {
                if (bLocked)
                    m_ThreadSyncEvent.Set();
            }


            //convert string
            if (bFoundStringEnd)
            {
                // Strips the marker by character count, which equals its ASCII byte count. For
                // example "OK\r\n" gives nIndex 4 and returns "OK", and a line holding only the
                // marker returns an empty string.
                if (nIndex > strEndOfLine.Length)
                {
                    byte[] byString = System.Text.Encoding.Convert(System.Text.Encoding.ASCII,
                                 System.Text.Encoding.Unicode, m_byTempBuffer, 0, nIndex - strEndOfLine.Length);

                    strRet = new string(System.Text.Encoding.Unicode.GetChars(byString));
                }
            }
            else
            {
                // A timeout, including failing to get the lock in time, raises TimeoutException.
                // Any other stop, such as an exception from ReadData, raises the general
                // exception.
                if (bTimeout)
                {
                    throw new TimeoutException();
                }
                else
                {
                    throw new Exception("EndOfLine marker not found.");
                }
            }


            return strRet;
        }

        /// <summary>
        /// Fill Buffer with serial data
        /// </summary>
        /// <param name="byBuffer">Buffer to fill</param>
        /// <param name="nOffset">Offset to first position</param>
        /// <param name="nCount">Number of bytes to fill</param>
        /// <returns>Number of bytes written</returns>
        public int Read(byte[] byBuffer, int nOffset, int nCount)
        {
            // Unlike ReadLine, this never throws for lack of data. It returns however many bytes
            // arrived before Timeout, such as 3 of 10 requested after about 1000 ms, and logs the
            // shortfall. A count of 0 returns 0 as soon as the lock is taken.
            bool bTimeout = false;
            bool bLocked = false;

            int nReceived = 0;
            long lTimeBegin;

            lTimeBegin = SysUtil.GetTickCount();

            try
            {
                //Thread safeness...
                if (!(bLocked = m_ThreadSyncEvent.WaitOne(m_nTimeOut, false)))
                {
                    bTimeout = true;
                }
                else
                {
                    // For timeout evaluation:
                    //    use the provided accuracy of GetTickCount (GetTickCount works with resolution
                    //    values 10-16ms (which can be determined using the 
                    //        time-critical function timeGetDevCaps)
                    while (!bTimeout && (nReceived != nCount))
                    {
                        //--------------------------
                        // Read data:
                        //--------------------------
                        {
                            // Asks only for the remaining count and writes just after the bytes
                            // already received. Invalid arguments make ReadData throw; the
                            // exception is logged and Read returns what it has instead of
                            // propagating the error.
                            int nRead = ReadData(byBuffer, nOffset + nReceived,
                                                                nCount - nReceived, true);
                            if (nRead > 0)
                            {
                                nReceived += nRead;

                                if (nReceived == nCount)
                                {
                                    //All bytes received!
                                    break;
                                }
                            }
                        }


                        //--------------------------
                        // Evaluate timeout
                        //--------------------------
                        {
                            //Calculate duration...
                            long lTimeDelta;
                            long lTimeCur = SysUtil.GetTickCount();
                            // Uses the same wrap handling as ReadLine, measured from the start of
                            // the call, so lock waits count against Timeout.
                            lTimeDelta = lTimeCur >= lTimeBegin ?  lTimeCur - lTimeBegin :
                                                              (lTimeCur + (int.MaxValue - lTimeBegin));

                            //Check delta
                            if (lTimeDelta >= m_nTimeOut)
                            {
                                bTimeout = true;
                            }
                            else
                            {
                                //No new data available
                                //Leave sync-event
                                m_ThreadSyncEvent.Set();

                                //Let other threads do something else
                                Thread.Sleep(0);

                                // Between attempts the lock is dropped and then awaited again for
                                // the remaining time, which lets the receive thread add bytes. Not
                                // getting it back in that time is a timeout.
                                if (m_nTimeOut > lTimeDelta)
                                {
                                    bTimeout = !(bLocked = m_ThreadSyncEvent.WaitOne((int)(m_nTimeOut - lTimeDelta), false));
                                }
                            }
                        }

                        if (bTimeout)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error("Exception: Message: "+exc.Message+" StackTrace: "+exc.StackTrace);

            }
            finally
            {
                if (bLocked)
                    m_ThreadSyncEvent.Set();
            }


            if (bTimeout)
            {
                log.InfoFormat("Read[{0}/{1}]: Timeout: {2}", nCount, nReceived, m_nTimeOut);
            }

            // This is a partial count on timeout, and 0 when the lock could not be taken at all.
            return nReceived;
        }

        #endregion CLASS METHODS
    }
}
