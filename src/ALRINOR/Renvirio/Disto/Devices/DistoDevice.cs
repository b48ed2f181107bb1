/*
 * Drives the distance meter over two TCP links. Commands go out on the command port through a
 * queue drained by a background sending thread. Replies from that port are routed by a
 * subscription table to per-command callbacks. A second reader on the event port turns unsolicited
 * level and polar-measurement messages into OnDeviceLeveled and OnPointMeasured. Connect opens
 * both links, starts both readers and starts a ping loop; when a check fails, that loop calls
 * Disconnect and raises OnConnectionLost. Stop is the shared shutdown point: it clears the flags
 * that keep the sending and ping loops running.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using log4net;
using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.Disto.Devices
{
    public class DistoDevice : ISurveyDevice2, IDistoDevice, IDistoDeviceEvents
    {
        #region static

        private static ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Constants

        internal const short UDP_BROADCAST_PORT = 22222;
        internal const short TCP_COMMUNICATION_PORT = 22222;
        internal const short TCP_EVENT_PORT = 22223;
        /// <summary>
        /// Milliseconds. Used both as the network ping timeout and as the wait for a protocol
        /// reply, so one ping cycle can block for up to twice this value.
        /// </summary>
        private const short DISTO_CONNECTION_TIMEOUT = 5000;
        /// <summary>
        /// Milliseconds Stop waits for the sending thread to signal m_stopSendingHandle before it
        /// gives up and only logs.
        /// </summary>
        private const short STOP_SENDING_TIMEOUT = 3000;
        /// <summary>
        /// Milliseconds between alive checks, slept only after a successful ping.
        /// </summary>
        private const short PING_LOOP_SLEEP = 5000;

        #endregion

        #region privates

        private ITcpIpPort m_tcpClientEventChannel;

        private AsyncCallback m_readCallBack;
        /// <summary>
        /// Pending commands, each paired with the protocol to send it on. Filled by Send and
        /// drained in FIFO order by SendingJob.
        /// </summary>
        private Queue<KeyValuePair<CommandProtocol, string>> m_commands;
        private DistoResponseReader m_tcpReader;
        private DistoResponseReader m_tcpReaderEventChannel;
        private Thread m_sendingThread;
        private AutoResetEvent m_connectionWaitHandle;
        private AutoResetEvent m_stopSendingHandle;
        private Exception m_connectionError;
        /// <summary>
        /// Last level state taken from a LevelStatus event. It is updated only while
        /// OnDeviceLeveled has a listener.
        /// </summary>
        private bool m_isDeviceLeveled;
        private ITcpIpPort m_virtualPort;

        /// <summary>
        /// Routes replies read from the command port to callbacks registered per command.
        /// IsConnected and IsDeviceLeveled use it to wait for one specific reply.
        /// </summary>
        private DistoCommandSubscription m_distoSubscriptions;
        /// <summary>
        /// Keeps PingJob looping. Connect sets it and Stop clears it.
        /// </summary>
        private bool m_isDistoAliveCheckRunning;
        /// <summary>
        /// The ping thread started by the latest Connect. Older ping threads leave their loop.
        /// </summary>
        private Thread m_pingThread;

        #endregion

        #region ctor

        public DistoDevice()
        {
            m_commands = new Queue<KeyValuePair<CommandProtocol, string>>();
            m_distoSubscriptions = new DistoCommandSubscription();
            m_connectionWaitHandle = new AutoResetEvent(false);
            m_stopSendingHandle = new AutoResetEvent(false);

            // Reads the command port. Read errors are logged and reported as a null line, and
            // errors while checking for data count as no data, so the reader itself never sees
            // these exceptions.
            m_tcpReader = new DistoResponseReader(
                () =>
                {
                    try
                    {
                        return Port.ReadLine();
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message, e);
                    }

                    return null;
                },
                () =>
                {
                    try
                    {
                        return Port != null && Port.BytesToRead > 0 && Port.IsOpen;
                    }
                    catch (Exception e)
                    {
                        log.Debug(e.Message, e);
                        return false;
                    }
                });

            // Same delegates for the event port. Its lines are handled by
            // EventChannelReaderDataReceived once Connect subscribes it.
            m_tcpReaderEventChannel = new DistoResponseReader(
                () =>
                {
                    try
                    {
                        return m_tcpClientEventChannel.ReadLine();
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message, e);
                    }

                    return null;
                },
                () =>
                {
                    try
                    {
                        return m_tcpClientEventChannel != null && m_tcpClientEventChannel.IsOpen &&
                               m_tcpClientEventChannel.BytesToRead > 0;
                    }
                    catch (Exception e)
                    {
                        log.Debug(e.Message, e);
                        return false;
                    }
                });
            m_tcpReader.Name = "Tcp Reader";
            m_tcpReaderEventChannel.Name = "Tcp Event Reader";

            // This thread is not started here. The first queued command makes Send replace it with
            // a fresh thread and start that one.
            m_sendingThread = new Thread(SendingJob);
        }

        #endregion

        #region properties

        public bool IsSending { get; private set; }

        #endregion

        #region events

        #region connection events

        public event DistoDeviceEvents.OnDeviceLeveledHandler OnDeviceLeveled;
        public event DistoDeviceEvents.OnPointMeasuredHandler OnPointMeasured;
        public event DistoDeviceEvents.OnConnectionLostHandler OnConnectionLost;

        #endregion

        #endregion

        #region event handling members

        /// <summary>
        /// Runs for each line from the event port. The line is parsed into event args, and anything
        /// that does not parse to DistoEventEventArgs is only logged.
        /// </summary>
        private void EventChannelReaderDataReceived(DistoResponseReceivedArgs responseReceivedArgs)
        {
            var distoEvent = DistoCommandCodeHelper.CreateCommandEventArgs(responseReceivedArgs.Response) as DistoEventEventArgs;

            if (distoEvent != null)
            {
                log.Debug("Message with code received: " + distoEvent.EventCode);

                switch (distoEvent.EventCode)
                {
                    case DistoEventCodes.LevelStatus:
                        // Without a listener, the message is dropped before m_isDeviceLeveled is
                        // touched, so the stored state can go stale.
                        if (OnDeviceLeveled == null)
                            break;

                        var levelStatus = distoEvent as DistoLevelStatusEventArgs;

                        if (OnDeviceLeveled != null && levelStatus != null)
                        {
                            if (IsLeveled(levelStatus.LevelStatus))
                            {
                                m_isDeviceLeveled = true;
                            }
                            else
                            {
                                m_isDeviceLeveled = false;
                            }

                            OnDeviceLeveled(m_isDeviceLeveled);

                            log.Debug("LevelMessage Received: " + levelStatus.LevelStatus);
                        }
                        else
                        {
                            log.Debug("args nto of typed disto level status event args");
                        }

                        break;
                    case DistoEventCodes.MeasurePolar:

                        var measuerPolarEvent = distoEvent as DistoEventMeasurePolarEventArgs;

                        if (measuerPolarEvent != null)
                        {
                            if (OnPointMeasured != null)
                            {
                                log.Debug(
                                    $"invoking OnPointMeasured: HZ:{measuerPolarEvent.HZ}, V:{measuerPolarEvent.V}, Dist:{measuerPolarEvent.Dist}");
                                // Plain polar measurements carry no image, so null is passed in
                                // the image slot.
                                OnPointMeasured(measuerPolarEvent.HZ,
                                    measuerPolarEvent.V,
                                    measuerPolarEvent.Dist, null);
                            }
                            else
                            {
                                log.Debug("no lsitender on OnPointMeasured");
                            }
                        }
                        else
                        {
                            log.Debug("error while casting to DistoEventMeasurePolarEventArgs");
                        }

                        break;
                    case DistoEventCodes.MeasurePolarImage:

                        var measuerPolarImageEvent = distoEvent as DistoEventMeasurePolarImageEventArgs;

                        if (measuerPolarImageEvent != null)
                        {
                            log.Debug($"invoking OnPointMeasured: HZ:{measuerPolarImageEvent.HZ}, V:{measuerPolarImageEvent.V}, Dist:{measuerPolarImageEvent.Dist}");

                            if (OnPointMeasured != null)
                            {
                                // Same event as a plain measurement, but the SVGA image is passed
                                // along as the fourth argument.
                                OnPointMeasured(measuerPolarImageEvent.HZ,
                                    measuerPolarImageEvent.V,
                                    measuerPolarImageEvent.Dist, measuerPolarImageEvent.ImageSvga);
                            }
                            else
                            {
                                log.Debug("no lsitender on OnPointMeasured");
                            }
                        }
                        else
                        {
                            log.Debug("error while casting to DistoEventMeasurePolarImageEventArgs");
                        }

                        break;
                    default:
                        log.Debug("received unknown DistoEventCode");
                        break;
                }
            }
            else
            {
                log.Debug("eventchannel got null as eventargs parameter");
            }
        }

        #endregion

        #region private members

        /// <summary>
        /// Only FirstSensor and BothSensors count as leveled. Every other status yields false.
        /// </summary>
        private bool IsLeveled(LevelStatus status)
        {
            return status == LevelStatus.FirstSensor || status == LevelStatus.BothSensors;
        }

        #region sending

        /// <summary>
        /// Looks up the code and protocol attached to the command and queues them. Commands without
        /// that info throw CommandNotSupportedException to the caller.
        /// </summary>
        private void Send(DistoCommands command)
        {
            var commandInfo = (DistoCommandInfoAttribute) DistoCommandCodeHelper.GetCommandInfo(command);

            if (commandInfo != null)
            {
                Send(commandInfo.CommandCode, commandInfo.Protocol);
            }
            else
            {
                throw new CommandNotSupportedException(command);
            }
        }

        /// <summary>
        /// Writes straight to the given port, bypassing the queue and the sending thread. Every
        /// failure, including an unsupported command, is logged and swallowed.
        /// </summary>
        internal static void Send(DistoCommands command, IVirtualPort port)
        {
            try
            {
                var commandInfo = (DistoCommandInfoAttribute)DistoCommandCodeHelper.GetCommandInfo(command);

                if (commandInfo != null)
                {
                    log.Debug("sending: " + commandInfo.CommandCode);
                    port.WriteLine(commandInfo.CommandCode);
                }
                else
                {
                    throw new CommandNotSupportedException(command);
                }
            }
            catch (Exception e)
            {
                log.Debug(String.Format("error while using generic send method: " + e.Message), e);
            }

        }

        /// <summary>
        /// The IsSending check lets one thread drain the queue. A new thread is started only when
        /// the previous loop has stopped or Stop has cleared the reference.
        /// </summary>
        private void Send(string command, CommandProtocol protocol)
        {
            lock (m_commands)
            {
                m_commands.Enqueue(new KeyValuePair<CommandProtocol, string>(protocol, command));

                if (IsSending == false || m_sendingThread == null)
                {
                    IsSending = true;
                    m_sendingThread = new Thread(SendingJob);
                    m_sendingThread.Start();
                }
            }

            log.Debug($"added command: {command} to sending queue and started thread if not running");
        }

        internal static byte[] GetBytesWithCr(string command)
        {
            // Appends a carriage return before ASCII encoding. For example, "X" becomes two bytes
            // ending in 0x0D.
            return Encoding.ASCII.GetBytes(command + "\r");
        }

        /// <summary>
        /// When the port is closed, the command is logged and dropped. When writing throws, the
        /// port is closed and reopened and the write is retried once; a second failure is only
        /// logged.
        /// </summary>
        private void SendTcp(string command)
        {
            try
            {
                if (Port != null && Port.IsOpen)
                {
                    Port.WriteLine(command);
                }
                else
                {
                    log.Debug(string.Format("cannot send tcp command. DetailedInfo is Port null:{0}; is Port open: {1}",
                        Port == null, (Port != null && Port.IsOpen).ToString()));
                }
            }
            catch (Exception e)
            {
                log.Debug("error while sending via tcp: " + e.Message, e);

                try
                {
                    if (Port != null)
                    {
                        log.Debug("fallback! closing, opening, sending - port");
                        Port.Close();
                        Port.Open();

                        Port.WriteLine(command);
                    }
                }
                catch (Exception)
                {
                    log.Debug("fallback failed: " + e.Message, e);
                }
            }
        }

        /// <summary>
        /// Polls the queue every 100 ms while IsSending holds, sending at most one command per
        /// pass. Any exception ends the loop. The finally block then signals m_stopSendingHandle
        /// and runs Stop, so a failed send also ends the ping loop.
        /// </summary>
        private void SendingJob()
        {
            try
            {
                while (IsSending)
                {
                    KeyValuePair<CommandProtocol, string>? next = null;
                    lock (m_commands)
                    {
                        if (m_commands.Count > 0)
                            next = m_commands.Dequeue();
                    }

                    if (next.HasValue)
                    {
                        var command = next.Value;

                        log.Debug($"sending command: {command.Value}" + $"via :{command.Key}");

                        switch (command.Key)
                        {
                            case CommandProtocol.Udp:
                                // Throwing here leaves the loop, which stops the sending thread
                                // through the finally block.
                                throw new NotSupportedException("disto device is not able to send udp commands");
                            case CommandProtocol.Tcp:
                                SendTcp(command.Value);
                                break;
                        }
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                log.Debug("error while sending message to disto", e);
            }
            finally
            {
                log.Debug("sending thread run out");
                m_stopSendingHandle.Set();
                Stop();
            }
        }

        /// <summary>
        /// Loops while m_isDistoAliveCheckRunning holds, sleeping PING_LOOP_SLEEP after each good
        /// check. A failed check leads to Disconnect, and Disconnect runs Stop, which clears the
        /// flag, so the loop ends after reporting OnConnectionLost once.
        /// </summary>
        private void PingJob()
        {
            while (m_isDistoAliveCheckRunning && m_pingThread == Thread.CurrentThread)
            {
                try
                {
                    DistoPingResult result;
                    try
                    {
                        result = Ping();
                    }
                    catch (Exception pingError)
                    {
                        log.Debug("exception while pinging: " + pingError.Message, pingError);
                        result = DistoPingResult.UnknownError;
                    }

                    switch (result)
                    {
                        case DistoPingResult.OK:
                            log.Debug("disto available" + SerialNumber);
                            break;
                        case DistoPingResult.NetworkPingTimeout:
                            log.Debug("disto network ping timed out");
                            break;
                        case DistoPingResult.DistoNotRespond:
                            log.Debug("disto no protocol response");
                            break;
                        case DistoPingResult.UnknownError:
                            log.Debug("unknown error");
                            break;
                    }


                    if (result != DistoPingResult.OK)
                    {
                        Disconnect();
                        if (OnConnectionLost != null)
                            OnConnectionLost(result);
                    }
                    else
                    {
                        Thread.Sleep(PING_LOOP_SLEEP);
                    }
                }
                catch (Exception e)
                {
                    // Other exceptions are logged and the loop retries at once, without the
                    // PING_LOOP_SLEEP pause.
                    log.Debug("exception while pinging: " + e.Message, e);
                }
            }
            log.Debug("pinging job run out");
        }

        /// <summary>
        /// Clearing the two flags makes PingJob and SendingJob finish their current pass and exit.
        /// Setting m_sendingThread to null lets the next Send start a new thread.
        /// </summary>
        private void Stop()
        {
            log.Debug("stopping disto threads");

            if (m_isDistoAliveCheckRunning)
            {
                log.Debug("stopping disto reading loop");

                m_isDistoAliveCheckRunning = false;
            }

            if (IsSending)
            {
                log.Debug("stopping disto reading loop");

                IsSending = false;
                m_sendingThread = null;

                if (m_stopSendingHandle.WaitOne(STOP_SENDING_TIMEOUT, false) == false)
                    log.Debug("Closing sending thread timed out after:" + STOP_SENDING_TIMEOUT);
            }
        }

        #endregion

        #region pinging

        internal class CommandNotSupportedException : Exception
        {
            internal CommandNotSupportedException(DistoCommands command) : base("Command is not supported: " + command)
            {
                Command = command;
            }

            private DistoCommands Command { get; set; }
        }

        /// <summary>
        /// Sends MeasureAngle and waits up to DISTO_CONNECTION_TIMEOUT for its reply on the command
        /// port. A timeout returns false, the same result as a reply whose level status is not
        /// leveled.
        /// </summary>
        public bool IsDeviceLeveled()
        {
            var foundDeviceLevel = false;
            var levelEvent = new AutoResetEvent(false);
            Action<DistoCommandEventArgs> commandSubscription = (args) =>
            {
                var targetArgs = args as DistoMeasureAngleEventArgs;

                if (targetArgs != null)
                {
                    foundDeviceLevel = IsLeveled(targetArgs.LevelStatus);
                    levelEvent.Set();
                }
            };

            m_distoSubscriptions.AddSubscription(DistoCommands.MeasureAngle, commandSubscription);

            Send(DistoCommands.MeasureAngle);

            if (levelEvent.WaitOne(DISTO_CONNECTION_TIMEOUT, false) == false)
                log.Debug("isconnected ping timedout after: " + DISTO_CONNECTION_TIMEOUT);

            // Removing the callback after the wait keeps later MeasureAngle replies from touching
            // this call's locals.
            m_distoSubscriptions.RemoveSubscription(DistoCommands.MeasureAngle, commandSubscription);

            return foundDeviceLevel;
        }

        /// <summary>
        /// Combines a network ping to the event channel's address with a protocol ping. For
        /// example, a network Success paired with no protocol reply gives DistoNotRespond, and a
        /// network TimedOut paired with a protocol reply stays NetworkPingTimeout. The method
        /// depends on Connect having created the event channel; before that it gives DistoNotRespond.
        /// </summary>
        public DistoPingResult Ping()
        {
            var result = DistoPingResult.OK;

            if (m_tcpClientEventChannel == null)
                return DistoPingResult.DistoNotRespond;

            var pingSender = new System.Net.NetworkInformation.Ping();

            var reply = pingSender.Send(m_tcpClientEventChannel.IPAddress, DISTO_CONNECTION_TIMEOUT);

            switch (reply.Status)
            {
                case System.Net.NetworkInformation.IPStatus.Success:
                    result = DistoPingResult.OK;
                    break;
                case System.Net.NetworkInformation.IPStatus.TimedOut:
                    result = DistoPingResult.NetworkPingTimeout;
                    break;
                default:
                    result = DistoPingResult.UnknownError;
                    break;
            }

            // A failed protocol check overrides any network result, so DistoNotRespond wins
            // whenever the device stays silent.
            if (IsConnected() == false)
            {
                result = DistoPingResult.DistoNotRespond;
            }


            return result;
        }

        #endregion

        #endregion

        #region ISurveyDevice

        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnConnectEventHandler OnConnect;
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnConnectedEventHandler OnConnected;
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnDisconnectEventHandler OnDisconnect;
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnDisconnectedEventHandler OnDisconnected;

        public string Name
        {
            get { return "Disto S910"; }
        }

        /// <summary>
        /// The setter accepts only ITcpIpPort and throws NotSupportedException for any other port
        /// type.
        /// </summary>
        public IVirtualPort Port
        {
            get { return m_virtualPort; }
            set
            {
                if (value is ITcpIpPort == false)
                    throw new NotSupportedException("only tcp port connection is supported with disto");

                m_virtualPort = (ITcpIpPort) value;
            }
        }

        /// <summary>
        /// Requires Port to be set. Close before Open resets an existing link. The event channel is
        /// then opened on the same address, port 22223, before the readers and the ping thread
        /// start. Any failure in these steps is wrapped in ConnectionErrorException.
        /// </summary>
        public void Connect()
        {
            if (Port == null)
            {
                throw new ConnectionErrorException("no Port to connect defined", null, null);
            }

            if (OnConnect != null)
                OnConnect();

            try
            {
                Port.Close();
                Port.Open();

                m_tcpClientEventChannel = new TcpIpPort(((TcpIpPort) Port).IPAddress, TCP_EVENT_PORT);

                if (m_tcpClientEventChannel.IsOpen)
                {
                    m_tcpClientEventChannel.Close();
                }

                m_tcpClientEventChannel.Open();

                // Handlers are attached before the readers start, so no early line is read without
                // a handler.
                m_tcpReader.OnDataReceived += m_distoSubscriptions.CommandReaderDataReceived;
                m_tcpReaderEventChannel.OnDataReceived += EventChannelReaderDataReceived;

                m_tcpReader.Start();
                m_tcpReaderEventChannel.Start();

                var pingThread = new Thread(PingJob);

                m_isDistoAliveCheckRunning = true;
                m_pingThread = pingThread;

                pingThread.Start();
            }
            catch (Exception e)
            {
                log.Debug("error while connection to disto", e);
                try
                {
                    Port.Close();
                }
                catch (Exception closeError)
                {
                    log.Debug(closeError.Message, closeError);
                }
                throw new ConnectionErrorException("connect failed", ((TcpIpPort) Port).IPAddress, e);
            }

            try
            {
                if (OnConnected != null)
                {
                    log.Debug("onconnected invoked");
                    OnConnected();
                }
            }
            catch (Exception e)
            {
                log.Debug(e.Message, e);
                // An exception thrown by an OnConnected listener is logged and passed on to the
                // caller of Connect.
                throw;
            }
        }

        /// <summary>
        /// Stop runs first so the loops wind down. Handlers are then detached before the readers
        /// stop and the ports close, so no events reach listeners during teardown. Errors are
        /// logged and not rethrown.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                log.Debug("disconnecting");

                Stop();

                m_tcpReaderEventChannel.OnDataReceived -= EventChannelReaderDataReceived;
                m_tcpReader.OnDataReceived -= m_distoSubscriptions.CommandReaderDataReceived;

                if (OnDisconnect != null)
                    OnDisconnect();

                if (m_tcpReader != null)
                {
                    m_tcpReader.Stop();
                }

                if (m_tcpReaderEventChannel != null)
                {
                    m_tcpReaderEventChannel.Stop();
                }

                if (Port != null)
                {
                    Port.Close();
                }

                if (m_tcpClientEventChannel != null)
                {
                    m_tcpClientEventChannel.Close();
                }

                if (OnDisconnected != null)
                    OnDisconnected();
            }

            catch (Exception e)
            {
                log.Debug("error while disconnecting: " + e.Message, e);
            }
        }

        /// <summary>
        /// Any Ping reply within DISTO_CONNECTION_TIMEOUT counts as connected, whatever its
        /// content. The result is still forced to false when the event channel is not open.
        /// </summary>
        public bool IsConnected()
        {
            var isConnected = false;

            var isConnectedEvent = new AutoResetEvent(false);
            Action<DistoCommandEventArgs> commandSubscription = (args) =>
            {
                log.Debug("is connected response handling");
                isConnected = true;
                isConnectedEvent.Set();
            };

            m_distoSubscriptions.AddSubscription(DistoCommands.Ping, commandSubscription);

            Send(DistoCommands.Ping);

            if (isConnectedEvent.WaitOne(DISTO_CONNECTION_TIMEOUT, false) == false)
                log.Debug("isconnected ping timedout after: " + DISTO_CONNECTION_TIMEOUT);

            m_distoSubscriptions.RemoveSubscription(DistoCommands.Ping, commandSubscription);

            log.Debug("isconnected: " + isConnected.ToString());

            if (m_tcpClientEventChannel == null || m_tcpClientEventChannel.IsOpen == false)
            {
                log.Debug($"tcp channel is not open");
                isConnected = false;
            }

            return isConnected;
        }

        public Guid DriverID
        {
            // Always throws NotSupportedException.
            get { throw new NotSupportedException(); }
        }

        public string SerialNumber { get; set; }
        public string FirmwareVersion { get; set; }

        #endregion
    }
}
