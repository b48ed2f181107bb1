/*
 * Speaks NTRIP over TCP to a caster. GetMountpoints fetches the source table on a short-lived
 * TcpClient, splits its STR; records with ParseSourceTable, and returns each record's name plus
 * any $CRS= value. ConnectToMountpoint connects the socket created by Init, requests one
 * mountpoint and checks the reply for ICY 200 OK. It then blocks its calling thread in a receive
 * loop that forwards correction bytes through OnCorrectionDataReceived and sends a GGA position
 * whenever the timer sets m_bSendGGAMsg. CloseConnection sets m_bDisconnect and waits on
 * m_waitHandleCloseConn, which the loop's finally block signals after closing the timer and
 * socket.
 */
[assembly: Xamarin.Forms.Dependency(typeof(ALRINOR.Renvirio.GNSS.Realtime.NTRIPClient))] // SelectMountpointViewModel gets a new client from DependencyService
namespace ALRINOR.Renvirio.GNSS.Realtime
{
    internal class NTRIPClient : INTRIPClient
    {
        private static readonly log4net.ILog log =
                     log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Timer period in milliseconds: every 10000 ms (10 s) SendGGAMessage re-arms
        /// m_bSendGGAMsg, so at most one GGA goes out per period once streaming.
        /// </summary>
        const int c_nGGAMsgInterval = 10000;
        private const string c_strCasterHeader = "CAS;";
        private const string c_strMountPtHeader = "STR;";
        /// <summary>
        /// Marks a source-table reply: ParseSourceTable requires it, and a mountpoint request
        /// answered with it is reported as an unknown mountpoint.
        /// </summary>
        private const string c_strSourceTableStart = "SOURCETABLE";
        /// <summary>
        /// GetMountpoints stops reading as soon as this text appears in the accumulated reply.
        /// </summary>
        private const string c_strSourceTableEnd = "ENDSOURCETABLE";
        /// <summary>
        /// The only reply text ConnectToMountpoint accepts as a successful mountpoint connection.
        /// </summary>
        private const string c_strNtripConnSuccessMsg = "ICY 200 OK";

        private int m_nPort;
        private System.Net.Sockets.Socket m_socket;
        /// <summary>
        /// Starts true so the first GGA can go out as soon as the handshake succeeds; the receive
        /// loop clears it after each pass and the timer callback sets it again.
        /// </summary>
        private bool m_bSendGGAMsg = true;
        /// <summary>
        /// Written by CloseConnection and polled by the receive loop at the top of each pass and on
        /// every 10 ms wait for data.
        /// </summary>
        private bool m_bDisconnect = false;

        private string m_strServerAddress = "";
        private string m_strUserName = "";
        private string m_strPassword = "";

        /// <summary>
        /// Cache for the UserAgent property, built on first use.
        /// </summary>
        private string m_strUserAgent = null;

        /// <summary>
        /// Set in the finally block of ConnectToMountpoint on every exit path; CloseConnection
        /// resets it and then waits on it.
        /// </summary>
        System.Threading.AutoResetEvent m_waitHandleCloseConn = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// Created for each streaming session after the mountpoint request is sent; disposed and
        /// nulled in the finally block of ConnectToMountpoint.
        /// </summary>
        System.Threading.Timer m_thrdTimer = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public NTRIPClient()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strServerAddress"></param>
        /// <param name="nPort"></param>
        /// <param name="strUserName"></param>
        /// <param name="strPassword"></param>
        public NTRIPClient(
            string strServerAddress,
            int nPort,
            string strUserName,
            string strPassword)
        {
            // Runs Init so that m_socket exists; with the parameterless constructor, Init must be
            // called before ConnectToMountpoint.
            Init(strServerAddress, nPort, strUserName, strPassword);
        }

        /// <summary>
        /// Initializes the service
        /// </summary>
        public void Init(
            string strServerAddress,
            int nPort,
            string strUserName,
            string strPassword)
        {
            m_strServerAddress = strServerAddress;
            m_nPort = nPort;
            m_strUserName = strUserName;
            m_strPassword = strPassword;

            // The finally block of ConnectToMountpoint closes this socket even when connecting
            // fails, so Init has to run again to give the next connection attempt a fresh socket.
            m_socket = new System.Net.Sockets.Socket(
                                       System.Net.Sockets.AddressFamily.InterNetwork,
                                       System.Net.Sockets.SocketType.Stream,
                                       System.Net.Sockets.ProtocolType.Tcp);
        }
        public string ServerAddress
        {
            get { return m_strServerAddress; }
        }

        public int Port
        {
            get { return m_nPort; }
        }

        public string UserName
        {
            get { return m_strUserName; }
        }

        public string Password
        {
            get { return m_strPassword; }
        }

        private System.Net.IPAddress GetIPAddress()
        {
            System.Net.IPAddress ipAddress = null;
            try
            {
                ipAddress = System.Net.IPAddress.Parse(m_strServerAddress);
            }
            catch
            {
                System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(m_strServerAddress);

                for (int n = 0; (n < hostEntry.AddressList.Length && ipAddress == null); ++n)
                {
                    if (hostEntry.AddressList[n].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        ipAddress = hostEntry.AddressList[n];
                    }
                }

                if (ipAddress == null)
                {
                    ipAddress = hostEntry.AddressList[0];
                }
            }
            return ipAddress;
        }

        /// <summary>
        /// Gets a list of mountpoints available on the NTRIP server
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<IMountpoint> GetMountpoints()
        {
            System.Collections.Generic.List<IMountpoint> listOfMountpoints =
                                                        new System.Collections.Generic.List<IMountpoint>();
            System.Net.Sockets.TcpClient tcpClient = null;
            try
            {
                // Throwing here sends control to the catch block below, which logs and rethrows,
                // so callers see the same exception type as for socket errors.
                if (!ALRINOR.SystemUtilities.SysUtil.IsNetworkAvailable())
                {
                    throw new System.Exception("no network connection");
                }

                System.Net.IPAddress ipAddress = GetIPAddress();

                tcpClient = new System.Net.Sockets.TcpClient();

                // Uses its own TcpClient instead of m_socket, so listing mountpoints leaves the
                // streaming socket untouched.
                tcpClient.Connect(ipAddress, m_nPort);

                System.Net.Sockets.NetworkStream networkStream = tcpClient.GetStream();

                // With these timeouts, a Read that waits more than 2 s throws an IOException; it
                // is handled like any other failure, logged and rethrown.
                networkStream.WriteTimeout = 2000; // 2 seconds
                networkStream.ReadTimeout = 2000; // 2 seconds

                // Get the mountpoint table using a GET request
                System.Text.StringBuilder sbRequest = new System.Text.StringBuilder();
                // No Authorization header is sent, so the source table is requested without
                // credentials.
                sbRequest.Append("GET / HTTP/1.1\r\n");
                sbRequest.Append("User-Agent: NTRIP " + UserAgent + "\r\n");
                sbRequest.Append("Accept: */*\r\nConnection: close\r\n");
                sbRequest.Append(string.Format("Host: {0}:{1}\r\n", m_strServerAddress, m_nPort));
                sbRequest.Append("\r\n");

                byte[] byRequest = System.Text.Encoding.ASCII.GetBytes(sbRequest.ToString());

                networkStream.Write(byRequest, 0, byRequest.Length);

                // give the server enough time to respond
                System.Threading.Thread.Sleep(1000);

                // Read the mountpoint list
                int nBytes = 0;
                byte[] byBufferRx = new byte[1024];

                System.Text.StringBuilder sbMountPointTable = new System.Text.StringBuilder();
                int nNoOfLoops = 0;
                // Reads until ENDSOURCETABLE appears or ten consecutive reads leave no further
                // data pending; a read that still leaves data pending resets the counter. A closed
                // connection makes Read return 0, which appends nothing and counts as an idle
                // pass, so the loop ends after eleven passes.
                while (true)
                {
                    nBytes = networkStream.Read(byBufferRx, 0, byBufferRx.Length);
                    sbMountPointTable.Append(System.Text.Encoding.ASCII.GetString(byBufferRx, 0, nBytes));
                    // The whole accumulated text is converted and searched on every pass; a match
                    // only counts at an index above 0, which holds because the reply starts with
                    // its status line.
                    if (sbMountPointTable.ToString().IndexOf(c_strSourceTableEnd) > 0)  // end of source table data
                    {
                        break;
                    }

                    if (nNoOfLoops >= 10)
                    {
                        break;
                    }
                    else if (!networkStream.DataAvailable)
                    {
                        ++nNoOfLoops;
                    }
                    else
                    {
                        nNoOfLoops = 0;
                    }
                }

                networkStream.Close();
                tcpClient.Close();

                // Each returned entry is one STR record with its "STR;" prefix removed, so field 0
                // is the mountpoint name.
                System.Collections.Generic.IList<string> lstMountpoints =
                                         ParseSourceTable(sbMountPointTable.ToString());

                string[] strDetails = null;
                foreach (string strMountpoint in lstMountpoints)
                {
                    string strCoordinateRefSys = "";

                    strDetails = strMountpoint.Split(';');
                    // The check runs only for records with at least 18 fields; shorter records get
                    // an empty coordinate system.
                    if (strDetails.Length >= 18)
                    {
                        if (strDetails[17].StartsWith("$CRS="))
                        {
                            strCoordinateRefSys = strDetails[17].Substring(5);
                            // Because the record was already split on ';', only a comma can cut
                            // the value here; for example "$CRS=ETRS89,x" gives "ETRS89". A comma
                            // at index 0 leaves the value unchanged because i must be above 0.
                            int i = strCoordinateRefSys.IndexOfAny(new char[] { ',', ';' });
                            if (i > 0)
                            {
                                strCoordinateRefSys = strCoordinateRefSys.Substring(0, i);
                            }
                            strCoordinateRefSys = strCoordinateRefSys.TrimEnd();
                        }
                    }

                    // Every record is added, whether or not a CRS was found.
                    listOfMountpoints.Add(new Mountpoint()
                    {
                        Name = strDetails[0],
                        CoorinateReferenceSystem = strCoordinateRefSys
                    });
                }
            }
            catch (System.Exception exc)
            {
                log.Error("Exception: StackTrace: " + exc.StackTrace + " Message: " + exc.Message);
                if (tcpClient != null)
                {
                    // Closes the listing connection before rethrowing so that a failed lookup does
                    // not leave it open.
                    tcpClient.Close();
                }
                throw;
            }
            return listOfMountpoints;
        }

        /// <summary>
        /// Connect to the mountpoint
        /// </summary>
        /// <param name="strMountptName"></param>
        public void ConnectToMountpoint(string strMountptName)
        {
            try
            {
                log.Debug("Trying to connect to Mountpoint: " + strMountptName);

                // Cleared at the start so that a CloseConnection from an earlier session does not
                // end this one at once.
                m_bDisconnect = false;
                string strError = "";
                bool bConnSuccess = false;
                try
                {
                    // An already connected socket is reused without resolving the address again.
                    if (!m_socket.Connected)
                    {
                        System.Net.IPAddress ipAddress = GetIPAddress();
                        m_socket.Connect(new System.Net.IPEndPoint(ipAddress, m_nPort));
                    }
                    bConnSuccess = m_socket.Connected;
                }
                catch (System.Exception exc)
                {
                    strError = exc.Message;
                    log.Error("ConnectToMountpoint Exception: StackTrace: " + exc.StackTrace + " Message: " + exc.Message);
                    bConnSuccess = false;
                }
                finally
                {
                    // The finally block makes OnConnectedToMountpoint fire exactly once per call,
                    // reporting success or the exception message before any data flows.
                    if (OnConnectedToMountpoint != null)
                    {
                        OnConnectedToMountpoint(bConnSuccess, strError);
                    }
                }

                // Returning here still runs the outer finally block, so the socket is closed and
                // m_waitHandleCloseConn is signalled after a failed connect.
                if (!bConnSuccess)
                {
                    return;
                }

                log.Debug("Connected to NTRIP server");

                int nBytes = 0;
                byte[] byBufferRx = null;

                System.Text.StringBuilder sbRequest = new System.Text.StringBuilder();
                // The mountpoint name goes into the request path unchanged.
                sbRequest.Append("GET /" + strMountptName + " HTTP/1.1\r\n");
                sbRequest.Append("User-Agent: NTRIP " + UserAgent + "\r\n");
                sbRequest.Append(string.Format("Host: {0}:{1}\r\n", m_strServerAddress, m_nPort));
                if (!string.IsNullOrEmpty(m_strUserName))
                {
                    // Basic authentication encodes "user:password" as ASCII and then Base64; for
                    // example user "a" and password "b" give "YTpi". It is sent only when a user
                    // name is set.
                    byte[] byAuth = System.Text.Encoding.ASCII.GetBytes(m_strUserName + ":" + m_strPassword);
                    string strAuth = System.Convert.ToBase64String(byAuth, 0, byAuth.Length);
                    sbRequest.Append("Authorization: Basic " + strAuth + "\r\n");
                }

                sbRequest.Append("Accept: */*\r\nConnection: close\r\n");
                sbRequest.Append("\r\n");

                byte[] byRequest = System.Text.Encoding.ASCII.GetBytes(sbRequest.ToString());

                m_socket.Send(byRequest);

                // give the NTRIP Server enough time to respond
                System.Threading.Thread.Sleep(3000);

                // A due time of 0 makes the callback run immediately and then every
                // c_nGGAMsgInterval ms on a thread-pool thread; it only sets the flag, so all
                // sends stay on this thread.
                System.Threading.TimerCallback thrdCallbackMethod =
                    new System.Threading.TimerCallback(SendGGAMessage);

                m_thrdTimer = new System.Threading.Timer(thrdCallbackMethod,
                                                         null,
                                                         0,
                                                         c_nGGAMsgInterval);

                // The cast yields null when the engine's device is not a positioning system; in
                // that case no GGA is ever sent.
                Renvirio.GNSS.Devices.IGNSSPositioningSystem gnssDevice = (GNSS.GNSSMeasurementEngine.Device
                    as Renvirio.GNSS.Devices.IGNSSPositioningSystem);
                bool bConnFirstTime = true;
                bool bIsEstablishingConn = true;
                int nDataLength = 0;
                int nLoopCount = 0;
                // bIsEstablishingConn stays true until the caster's first reply is validated;
                // after that, bConnFirstTime allows a short retry phase before normal streaming.
                while (true)
                {
                    if (m_bDisconnect)
                    {
                        return;
                    }

                    // check for the m_bConnFirstTime because we do not want to send the GGA message until 
                    // the prime message is received from the Ntrip Caster

                    if (!bIsEstablishingConn && gnssDevice != null &&
                        gnssDevice.PositionType != Renvirio.GNSS.GNSSSolutionType.None && m_bSendGGAMsg)
                    {
                        // A GGA is sent only after the handshake, when a device with a position
                        // fix exists, and while the flag is set.
                        string sGGAMsg = GNSS.GNSSPosition.ToGGAMessage(gnssDevice.Position).Message;
                        byRequest = System.Text.Encoding.ASCII.GetBytes(sGGAMsg + "\r\n");
                        int nSent = m_socket.Send(byRequest);
                        log.Debug(string.Format("Sent GGA message to the NTRIP Caster: Message: {0}, ToSend: {1} bytes, Sent: {2} Bytes", 
                                                sGGAMsg, byRequest.Length, nSent));
                    }

                    // After the handshake, up to 20 passes wait one second each for the first
                    // data. The flag is not cleared on these passes, so the GGA is re-sent each
                    // time: nLoopCount++ < 20 holds for counts 0 to 19, giving about 20 s before
                    // normal reading starts anyway.
                    if (!bIsEstablishingConn && bConnFirstTime)
                    {
                        if (nLoopCount++ < 20 && m_socket.Available <= 0)
                        {
                            log.Debug(string.Format("Not receiving correction data. Resending the first GGA message - Try {0}", nLoopCount));
                            System.Threading.Thread.Sleep(1000);
                            continue;
                        }
                    }

                    bConnFirstTime = false;
                    // Clearing the flag here means that, once streaming, the next GGA waits for
                    // the timer to fire.
                    m_bSendGGAMsg = false;

                    // Polls Available every 10 ms for up to 1000 polls, about 10 s, and still
                    // honours a disconnect request while waiting.
                    nLoopCount = 0;
                    while (0 >= (nDataLength = m_socket.Available))
                    {
                        if (nLoopCount++ >= 1000)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(10);

                        if (m_bDisconnect)
                        {
                            return;
                        }
                    }

                    // Ten seconds of silence raises OnCorrectionDataLost and leaves the loop; the
                    // method then returns normally through the finally block without raising
                    // OnConnectionError.
                    if (nDataLength <= 0)
                    {
                        InvokeOnCorrectionDataLost();
                        log.Debug("No data has been received. Breaking out of the loop.");

                        break;
                    }

                    // The buffer is sized to the bytes available at that moment; Receive may
                    // return fewer, which is why nBytes, not the buffer length, is passed on.
                    byBufferRx = new byte[nDataLength];
                    nBytes = m_socket.Receive(byBufferRx, nDataLength, System.Net.Sockets.SocketFlags.None);

                    // The first chunk received is treated as the caster's reply header and is
                    // never forwarded as correction data.
                    if (bIsEstablishingConn)
                    {
                        string sMsg = System.Text.Encoding.ASCII.GetString(byBufferRx, 0, nBytes);
                        sMsg = sMsg.Replace("\r", "");

                        // Each line is followed by CR+LF.
                        var lines = sMsg.Split('\n');

                        // fix up the string, we are expecting something like 'HTTP/1.1 401 Unauthorized'
                        string httpText = null;
                        foreach (var line in lines)
                        {
                            // Any line starting with "HTTP/" in any letter case counts as a
                            // failure under the condition below, even a 200 status; only an ICY
                            // 200 OK reply without an HTTP line is accepted.
                            if (line.StartsWith("http/", System.StringComparison.InvariantCultureIgnoreCase))
                            {
                                httpText = line;
                                break;
                            }
                        }

                        log.Debug("Answer from NTRIP server: " + sMsg);

                        if (sMsg.IndexOf(c_strNtripConnSuccessMsg) < 0
                                || (httpText != null && httpText.Length > 0))
                        {
                            if (httpText != null && httpText.Length > 0)
                            {
                                // A 401 status becomes the localized not-authorized message.
                                if (httpText.Contains("401"))
                                {
                                    throw new System.Exception(Renvirio.SurveyEngines.Strings.RTKConnectionNotAuthotizedMsg);
                                    
                                }
                            }
                            else if (sMsg.StartsWith(c_strSourceTableStart))
                            {
                                // A source table in reply to a mountpoint request is reported as a
                                // failed connection to that mountpoint name.
                                sMsg = string.Format(Renvirio.SurveyEngines.Strings.MsgConnectionToMountpointFailed, strMountptName);
                            }

                            log.Debug("Could not connect to the NTRIP Caster");
                            // Caught by the outer catch block, which raises OnConnectionError with
                            // this message and rethrows.
                            throw new System.Exception(sMsg);
                        }
                        else
                        {
                            // Connection is established, sent a GGA message now
                            bIsEstablishingConn = false;

                            // Make sure this gets executed in the next loop
                            bConnFirstTime = true;
                        }
                        // Skips forwarding for this chunk, so correction bytes that arrive in the
                        // same chunk as the reply header are not passed on.
                        continue;
                    }

                    log.Debug(string.Format("Received {0} bytes from the NTRIP Caster.", byBufferRx.Length.ToString()));

                    if (byBufferRx.Length > 0)
                    {
                        InvokeOnCorrectionDataReceived(byBufferRx, nBytes);
                    }
                }
            }
            catch (System.Exception exc)
            {
                // The exception message is reported while the socket is still connected; otherwise
                // a generic terminated message is used.
                if (m_socket.Connected)
                {
                    InvokeOnConnectionError(exc.Message);
                }
                else
                {
                    InvokeOnConnectionError(Renvirio.SurveyEngines.Strings.MsgConnectionTerminated);
                }

                log.Error("Exception in ConnectToMountpoint: " + exc.Message + exc.StackTrace);
                // Rethrown after the event, so the caller of ConnectToMountpoint also receives the
                // exception.
                throw;
            }
            finally
            {
                //Dispose
                if (m_thrdTimer != null)
                {
                    m_thrdTimer.Dispose();
                }
                m_thrdTimer = null;

                if (m_socket != null)
                {
                    try
                    {
                        // Shutdown throws if the socket never connected; that error is logged and
                        // Close still runs in the nested finally block.
                        m_socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                        log.Debug("NTRIPClient socket shutdown properly.");
                    }
                    catch (System.Exception exc)
                    {
                        GNSS.BaseUtilities.LogError(log, exc);
                    }
                    finally
                    {
                        try
                        {
                            m_socket.Close();
                            log.Debug("NTRIPClient socket closed.");
                        }
                        catch (System.Exception exc)
                        {
                            GNSS.BaseUtilities.LogError(log, exc);
                        }
                    }
                }

                // Signalled on every exit, whether normal, early return or exception, so a waiting
                // CloseConnection is released.
                m_waitHandleCloseConn.Set();
            }
        }

        /// <summary>
        /// Seeks the stream to a fixed offset and reads the rest in 128-byte chunks, reversing the
        /// bytes within each chunk read, including a short final one, before buffering them. The
        /// buffered bytes then go through a Rijndael decryptor with a 24-byte key and a 16-byte IV,
        /// and the decrypted bytes are returned. Seeking needs a seekable stream.
        /// </summary>
        private static byte[] LoadCertificate(System.IO.Stream s)
        {
            byte[] buffer;
            const int skip = 3277;
            using (var m = new System.IO.MemoryStream())
            {
                s.Seek(skip, System.IO.SeekOrigin.Begin);
                var chunk = new byte[128];
                int bytesRead;
                while ((bytesRead = s.Read(chunk, 0, chunk.Length)) > 0)
                {
                    System.Array.Reverse(chunk, 0, bytesRead);
                    m.Write(chunk, 0, bytesRead);
                }
                buffer = m.ToArray();
            }

            using (var aes = new System.Security.Cryptography.RijndaelManaged())
            {
                aes.Key = new byte[24];
                aes.IV = new byte[16];
                byte[] seed;
                using (var sha = new System.Security.Cryptography.SHA384Managed())
                {
                    byte[] ciphertext = System.Text.Encoding.ASCII.GetBytes("<certificate-key-seed>");
                    sha.ComputeHash(ciphertext);
                    seed = sha.Hash;
                }
                for (var i = 0; i < 24; i++) { aes.Key[i] = seed[i]; }
                for (var i = 24; i < 40; i++) { aes.IV[i - 24] = seed[i]; }


                using (var decryptor = aes.CreateDecryptor())
                {
                    using (var m = new System.IO.MemoryStream())
                    {
                        using (var c = new System.Security.Cryptography.CryptoStream(m, decryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                        {
                            c.Write(buffer, 0, buffer.Length);
                            c.FlushFinalBlock();
                            return m.ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports the bytes as a PKCS#12 collection protected by a fixed password and returns the
        /// first certificate cast to T, or null if it is not a T; an empty collection makes index 0
        /// throw.
        /// </summary>
        private static T ParseCertificate<T>(byte[] d) where T : class
        {
            var col = new System.Security.Cryptography.X509Certificates.X509Certificate2Collection();
            col.Import(d, "<certificate-password>", System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.DefaultKeySet);
            return (col[0]) as T;
        }

        /// <summary>
        /// Closes Connection with NTRIP Server gracefully
        /// </summary>
        public void CloseConnection(int TimeOutInMilliSeconds)
        {
            // Resetting first keeps an earlier session's signal from satisfying this wait before
            // the current loop has stopped.
            m_waitHandleCloseConn.Reset(); // reset the thread so it waits when we call the WaitOne(...) later

            m_bDisconnect = true;

            // Returns false on timeout. The loop checks m_bDisconnect only between steps, so it
            // can still be in one of its 1 s or 3 s sleeps, or blocked in a socket call, when the
            // wait ends. If no session is running, the call waits the full timeout.
            bool bRet = m_waitHandleCloseConn.WaitOne(TimeOutInMilliSeconds, false);

           log.Debug("Signalled from NTRIPClient.AutoResetEvent: " + bRet.ToString());
        }

        /// <summary>
        /// Parses the source table received from the NTRIP server
        /// </summary>
        /// <param name="strSourceTable"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<string> ParseSourceTable(string strSourceTable)
        {
            System.Collections.Generic.IList<string> lstMountpoints =
                                                         new System.Collections.Generic.List<string>();

            try
            {
                // Text without SOURCETABLE gives an empty list.
                if (strSourceTable.IndexOf(c_strSourceTableStart) < 0)
                {
                    return lstMountpoints;
                }

                // Parse the mountpoint table

                //Do not copy the header and do not copy the caster table
                int nStartIndex = strSourceTable.IndexOf(c_strMountPtHeader);

                // When CAS; is missing (-1) or appears before the first STR;, the end becomes
                // Length - 1, dropping the last character. With no STR; at all, Substring gets a
                // negative start and throws; the catch block below logs it and an empty list is
                // returned.
                int nEndIndex = strSourceTable.IndexOf(c_strCasterHeader);

                if (nEndIndex < nStartIndex)
                {
                    //Most of the time, 'CAS' element does not exist
                    nEndIndex = strSourceTable.Length - 1;
                }

                string strTempSrcTable = strSourceTable.Substring(
                                                    nStartIndex, 
                                                    nEndIndex - nStartIndex);

                bool bIsParsingDone = false;
                // Each pass removes the leading "STR;", cuts the text up to the next "STR;" as one
                // trimmed record and continues from there. For
                // "STR;A;x\r\nSTR;B;y\r\nENDSOURCETABLE\r\n" the first pass yields "A;x"; the
                // second finds no further STR; and adds "B;y\r\nENDSOURCETABLE\r" untrimmed,
                // because the last record keeps whatever trailing lines lie before the end index.
                do
                {
                    int n = strTempSrcTable.IndexOf(c_strMountPtHeader);
                    if (n < 0)
                    {
                        lstMountpoints.Add(strTempSrcTable);
                        break;
                    }

                    string strFirstMountpoint = strTempSrcTable.Remove(n, c_strMountPtHeader.Length);

                    int nNext = strFirstMountpoint.IndexOf(c_strMountPtHeader);
                    if (nNext < 0)
                    {
                        lstMountpoints.Add(strFirstMountpoint);
                        break;
                    }

                    string strRest = strFirstMountpoint.Substring(0, nNext);
                    strTempSrcTable = strFirstMountpoint.Remove(0, strRest.Length);

                    lstMountpoints.Add(strRest.Trim());
                }
                while (!bIsParsingDone);
            }
            catch (System.Exception exc)
            {
                log.Error("Target: " + exc.StackTrace + " Message: " + exc.Message);
            }
            return lstMountpoints;
        }

        /// <summary>
        /// Timer callback on a thread-pool thread; it only sets the flag that the receive loop
        /// reads.
        /// </summary>
        private void SendGGAMessage(object objStateInfo)
        {
            m_bSendGGAMsg = true;
        }

        /// <summary>
        /// Value holder that GetMountpoints fills with a record's field 0 and its $CRS value, which
        /// is empty when the record has none.
        /// </summary>
        class Mountpoint : IMountpoint
        {
            public string Name { set; get; }

            public string CoorinateReferenceSystem { set; get; }
        }

        public event RealtimeDeviceEvents.OnConnectionErrorEventHandler OnConnectionError;

        /// <summary>
        /// OnCorrectionDataLost Event
        /// </summary>
        public event RealtimeDeviceEvents.OnCorrectionDataLostEventHandler OnCorrectionDataLost;

        /// <summary>
        /// OnCorrectionDataReceived Event
        /// </summary>
        public event RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;

        /// <summary>
        /// Fires after an attempt to connect to the mountpoint
        /// </summary>
        public event DeviceConnectionEvents.OnConnectedToMountpointEventHandler OnConnectedToMountpoint;

        /// <summary>
        /// Built once and cached. The result has the form "Alrinor Renvirio20 Android|ZF
        /// V&lt;version&gt;", with ZC, ZF or ZM chosen from the application type and "Unknown" for
        /// any other type. If reading the engine's version or type throws, the value stays
        /// "Renvirio20 Android"; because that is not empty, it is cached and never rebuilt.
        /// </summary>
        private string UserAgent
        {
            get
            {
                if (string.IsNullOrEmpty(m_strUserAgent))
                {
                    m_strUserAgent = "Renvirio";
                    try
                    {
                        m_strUserAgent = "Renvirio20 Android";
                        var version = GNSS.GNSSMeasurementEngine.Version;
                        ProductType type = GNSS.GNSSMeasurementEngine.ApplicationType;

                        string strProductType = "";

                        switch (type)
                        {
                            case ProductType.Core:
                                strProductType = "ZC";
                                break;

                            case ProductType.Field:
                                strProductType = "ZF";
                                break;

                            case ProductType.Mobile:
                                strProductType = "ZM";
                                break;

                            default:
                                strProductType = "Unknown";
                                break;
                        }

                        strProductType += " V" + version.Version;

                        //Achtung: On some devices, the 'User-Agent' header is allowed to 128 characters only.
                        //Renvirio20 version 2.9.2557 was failing to connect due to the fact

                        m_strUserAgent = string.Format("Alrinor {0}|{1}", 
                                                                        m_strUserAgent, 
                                                                        strProductType);
                    }
                    catch (System.Exception exc)
                    {
                        log.Error(exc);
                    }
                }
                return m_strUserAgent;
            }
        }

        /// <summary>
        /// The Invoke helpers catch and log exceptions thrown by subscribers, so a failing handler
        /// cannot end the receive loop or skip its cleanup.
        /// </summary>
        private void InvokeOnCorrectionDataLost()
        {
            try
            {
                if (OnCorrectionDataLost != null)
                {
                    OnCorrectionDataLost();
                }
            }
            catch (System.Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// DataLength is the count actually received and may be less than Data.Length.
        /// </summary>
        private void InvokeOnCorrectionDataReceived(byte[] Data, int DataLength)
        {
            try
            {
                if (OnCorrectionDataReceived != null)
                {
                    OnCorrectionDataReceived(Data, DataLength);
                }
            }
            catch (System.Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// Called from the catch block of ConnectToMountpoint, before the exception is rethrown.
        /// </summary>
        private void InvokeOnConnectionError(string strMsg)
        {
            try
            {
                if (OnConnectionError != null)
                {
                    OnConnectionError(strMsg);
                }
            }
            catch (System.Exception exc)
            {
                log.Error(exc);
            }
        }
    }
}
