/*
 * Keeps the list of field devices connected to the hotspot and keeps it in step with ping results.
 * A subclass hands a client to UpdateClientInfo, which pings it, adds or removes the stored entry,
 * and raises the connected or disconnected event. Clients exposes only a copy of that list.
 * Starting, stopping, encryption and Wi-Fi state are left to subclasses, which raise events
 * through the static Invoke overloads; those overloads do nothing when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;
using log4net;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// 手簿热点基类
    /// </summary>
    public abstract class HostedNetworkProviderBase : IHostedNetworkEvents, IHostedNetworkProvider
    {
        /// <summary>
        /// 客户端设备
        /// </summary>
        private List<Client> m_clients;

        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        protected HostedNetworkProviderBase()
        {
            // Created here so that Clients and GetClient work on an empty collection from the
            // start.
            m_clients = new List<Client>();
        }

        #endregion


        /// <summary>
        /// 更新客户端设备信息
        /// </summary>
        /// <param name="client"></param>
        protected void UpdateClientInfo(Client client)
        {
            // The ping runs before the lookup and blocks this call for up to two seconds.
            bool clientIsReachable = IsReachable(client);
            // Clients are matched by IP address alone, so a stored client with the same address
            // counts as existing and is not replaced.
            Client existingclient = GetClient(client.IpAddress);
            // client not reachable, but in provider client collection => remove
            if (!clientIsReachable && existingclient != null)
            {
                // The stored instance is removed, but the event below carries the client that was
                // passed in.
                m_clients.Remove(existingclient);

                Invoke(OnClientDisconnected,client);
                log.Debug("Client disconnected");
               
            }


            // client reachable, but not in collection => add
            if (clientIsReachable && existingclient == null)
            {
                // Only two cases change the list: reachable and unknown adds, unreachable and
                // stored removes. A reachable stored client or an unreachable unknown one changes
                // nothing and raises no event.
                m_clients.Add(client);
               
                Invoke(OnClientConnected, client);
               
                log.Debug("Client Connected");
             }
        }

        /// <summary>
        /// 获取客户端设备
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private Client GetClient(System.Net.IPAddress address)
        {
            if (this.Clients == null)
            {
                return null;
            }

            // This is a linear search over a copy of the list, and it returns the first entry
            // whose address matches.
            foreach (Client client in this.Clients)
            {
                // IPAddress.Equals compares the address value, not the object reference.
                if (client.IpAddress.Equals(address))                
                    return client;                
            }
            return null;
        }

        /// <summary>
        /// 验证设备是否可用
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        protected bool IsReachable(Client client)
        {
            PingReply reply;
            using (var ping = new Ping())
            {
                // This is a synchronous Send with a 2000 ms timeout. Errors that Ping throws, rather
                // than report as a status, are not caught here and reach UpdateClientInfo's caller.
                reply = ping.Send(client.IpAddress.ToString(), 2000);
            }

            log.Debug("client is reachable:" + reply.Status);
            // Only Success counts as reachable; TimedOut and every other status count as
            // unreachable.
            return reply.Status == IPStatus.Success;
        }

        /// <summary>
        /// The logger is named after this base class for every subclass, because it resolves the
        /// declaring type of the static initializer.
        /// </summary>
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Public Interface

        /// <summary>
        /// 手簿热点地址
        /// </summary>
        public string HostedNetworkSSID
        {
            get;
            set;
        }

        /// <summary>
        /// 开启热点
        /// </summary>
        public abstract void Start();
        /// <summary>
        /// 关闭热点
        /// </summary>
        public abstract void Stop();
        /// <summary>
        /// 是否正在连接热点
        /// </summary>
        public abstract bool IsProviderEnabled();
        /// <summary>
        /// 取得手簿热点
        /// </summary>
        public abstract string GetCurrentNetwork();
        /// <summary>
        /// 设置热点加密
        /// </summary>
        /// <param name="method"></param>
        /// <param name="password"></param>
        public abstract void SetEncryption(EncryptionAlgorithm method, string password);

        /// <summary>
        /// 获取所有接入该热点的客户端设备
        /// </summary>
        public IEnumerable<Client> Clients
        {
            // Returns an array copy, so callers cannot change the list, and later Add or Remove
            // calls do not disturb a caller's enumeration.
            get { return m_clients.ToArray(); }
        }

        public abstract bool IsWifiEnabled();
        public abstract bool IsWifiConnected();

        #endregion

        #region Events

        /// <summary>
        /// 客户端接入事件
        /// </summary>
        public virtual event HostedNetworkEvents.EventHandler OnClientConnected;
        /// <summary>
        /// 客户端断开事件
        /// </summary>
        public virtual event HostedNetworkEvents.EventHandler OnClientDisconnected;
        /// <summary>
        /// 热点开启成功事件
        /// </summary>
        public virtual event HostedNetworkEvents.EventHandler OnConnectionStarted;
        /// <summary>
        /// 热点开启失败事件
        /// </summary>
        public virtual event HostedNetworkEvents.EventHandler OnConnectionError;
        /// <summary>
        /// 热点关闭事件
        /// </summary>
        public virtual event HostedNetworkEvents.EventHandler OnConnectionStopped;

        /// <param name="h"></param>
        public static void Invoke(HostedNetworkEvents.EventHandler h)
        {
            // Raises the event with empty arguments.
            Invoke(h, new HostedNetworkEventArgs());
        }

        /// <param name="h"></param>
        /// <param name="args"></param>
        public static void Invoke(HostedNetworkEvents.EventHandler h, HostedNetworkEventArgs args)
        {
            if (h != null)
            {
                // Handlers run synchronously on the caller's thread, and any exception they throw
                // passes up to the caller.
                h.Invoke(args);
            }
        }

        /// <summary>
        /// 错误事件
        /// </summary>
        /// <param name="h">事件句柄</param>
        /// <param name="ex">异常</param>
        public static void Invoke(HostedNetworkEvents.EventHandler h, Exception ex)
        {
            if (h != null)
            {
                // The exception is wrapped in error arguments that handlers receive.
                h.Invoke(new HostedNetworkErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// 客户端接入/断开事件
        /// </summary>
        /// <param name="connectionEventArgs">事件句柄</param>
        /// <param name="client">客户端设备</param>
        public static void Invoke(HostedNetworkEvents.EventHandler connectionEventArgs, IClient client)
        {
            if (connectionEventArgs != null)
            {
                // The client is wrapped in connection arguments, so handlers can tell which device
                // joined or left.
                connectionEventArgs.Invoke(new HostedNetworkConnectionEventArgs(client));
            }
        }

        #endregion
    }
}
