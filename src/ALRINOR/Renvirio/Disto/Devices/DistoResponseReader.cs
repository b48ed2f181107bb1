/*
 * Polls a line source on a background thread and hands each non-empty line to OnDataReceived
 * subscribers. Start launches a single thread running ReadingJob, which every 200 ms asks the
 * DataAvailable delegate whether data is waiting, reads one line through the ReadLineMethod
 * delegate, and raises the event on a new thread for that line. Stop clears the shared m_isReading
 * flag and waits up to STOP_TIMEOUT for the finally block of the loop to set m_stopSyncHandle.
 */
namespace ALRINOR.Renvirio.Disto.Devices
{
    using log4net;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;

    internal class DistoResponseReader
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public const int READING_TIMEOUT = 3000;
        /// <summary>
        /// 3000 + 500 = 3500 ms, the longest time Stop waits for the reading thread to end.
        /// </summary>
        public const int STOP_TIMEOUT = READING_TIMEOUT + 500; 

        /// <summary>
        /// The loop condition shared between Start, Stop and the reading thread.
        /// </summary>
        private bool m_isReading;
        private Thread m_readingThread;
        private readonly ReadLineMethod m_readLine;
        private readonly DataAvailable m_IsDataAvailable;
        /// <summary>
        /// Set only by the reading thread when its loop ends; Stop waits on it.
        /// </summary>
        private readonly AutoResetEvent m_stopSyncHandle;

        public event Action<DistoResponseReceivedArgs> OnDataReceived;  

        public DistoResponseReader(ReadLineMethod readLine, DataAvailable dataAvailable)
        {

            m_stopSyncHandle = new AutoResetEvent(false);
            m_IsDataAvailable = dataAvailable;
            m_readLine = readLine;
        }

        public string Name { get; set; }


        /// <summary>
        /// Synchronized locks the instance, so two concurrent Start calls create at most one
        /// thread; the flag is set before the thread starts so its loop condition is already true.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void Start()
        {
            log.Debug(Name + ": starting");

            if (!m_isReading)
            {
                Thread readingThread = new Thread(ReadingJob);
                m_stopSyncHandle.Reset();
                m_readingThread = readingThread;
                m_isReading = true;
                readingThread.Start();
            }
        }


        internal void Stop()
        {
            if (m_isReading)
            {
                log.Debug(Name + "stopping");
                m_isReading = false;
                // Normally the thread finishes its current sleep or read and sets the event; if
                // 3500 ms pass first, Stop returns with the thread possibly still running.
                if (!m_stopSyncHandle.WaitOne(STOP_TIMEOUT, false))
                {
                    log.Debug("timeout while closing connection: " + STOP_TIMEOUT.ToString());
                    return;
                }

                log.Debug(Name + "stopped");
            }
        }

        internal void ReadingJob()
        {
            string data = "";
            int reducelogging = 0;
            try
            {
                while (m_isReading && m_readingThread == Thread.CurrentThread)
                {
                    // The line is read only after the delegate reports data.
                    if (m_IsDataAvailable())
                    {
                        try
                        {
                            data = m_readLine();
                        }
                        catch (Exception ex)
                        {
                            data = "";
                            log.Error(Name + ": error while reading line" + ex.Message, ex);
                        }

                        if (OnDataReceived != null 
                            && !string.IsNullOrEmpty(data))
                        {
                            log.Debug(Name + ": invoking ondatareceived: " + data);
                            // Copying into a local makes the lambda capture this line, not the
                            // variable data, which later iterations overwrite.
                            string command = data;
                            // Each line is delivered on its own thread, so a slow subscriber does
                            // not hold up polling, and handlers for successive lines can run at
                            // the same time or out of order.
                            new Thread(() =>
                            {
                                try
                                {
                                    OnDataReceived(new DistoResponseReceivedArgs(command));
                                }
                                catch (Exception e)
                                {
                                    log.Debug(e.Message, e);
                                }
                            }).Start();
                        }
                        else
                        {
                            log.Debug(Name + ": no data received to invoke ondata received");
                        }
                        
                    }
                    // Writes the debug line once every 10 passes, about every 2 seconds at a 200
                    // ms sleep, whether data arrived or not.
                    if (reducelogging <= 0)
                    {
                        reducelogging = 10;
                        log.Debug(Name + ": no data to read ManagedThreadId:" + Thread.CurrentThread.ManagedThreadId.ToString());
                    }
                    reducelogging--;
                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                log.Debug(Name + ": DistoResponseReader error ex.Message", ex);
            }
            finally
            {
                // The event is set before Stop is called, so the Stop below returns at once, with
                // or without waiting, instead of waiting on its own thread; if the loop ended by
                // an exception, that Stop clears the flag and consumes the signal.
                lock (this)
                {
                    if (m_readingThread == Thread.CurrentThread)
                    {
                        m_stopSyncHandle.Set();
                        Stop();
                    }
                }
            }

            log.Debug(Name + ": reading run out");
        }
    }
}
