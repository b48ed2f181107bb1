using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;

namespace ALRINOR.Renvirio.Ports
{
    /// <summary>
    /// TCP/IP port
    /// </summary>
    internal class TcpIpPort : IpPortBase, ITcpIpPort
    {
        public override int BytesToRead
        {
            get
            {
                //Gets the number of bytes of data in the receive buffer
                if (IsOpen) { return m_tcpClient.Client.Available + base.BytesToRead; }
                else { return 0; }
            }
        }
        /// <summary>IP Address</summary>
        public IPAddress IPAddress { get; set; }
        /// <summary>Port number</summary>
        public short PortNumber {get; set;}

        TcpClient m_tcpClient;
        MemoryStream m_dataBuffer;
        MemoryStream m_lineBuilder;
	
        /// <summary>
        /// INitializes a new instance of the <see cref="TcpIpPort"/> class. 
        /// </summary>
        public TcpIpPort(IPAddress adress, short portNumber)
        {
            IPAddress = adress;
            PortName = adress.ToString();
            PortNumber = portNumber;
            //Create an instance of the tcp client class
            m_tcpClient = new TcpClient(AddressFamily.InterNetwork);
        }
	
        #region Public Methods

        //Close function
        //overwritten base class cloe function
        public override void Close()
        {
            if (IsOpen)
            {
                base.Close();
                m_tcpClient.Close();
                m_tcpClient = new TcpClient(AddressFamily.InterNetwork);
            }
        }

        public override bool IsOpen
        {
            get { return base.IsOpen && m_tcpClient.Client.Connected; }
        }

        //Open the Port
        public override void Open()
        {
            if (!IsOpen)
            {
                base.Open();

                m_tcpClient.Connect(IPAddress, PortNumber);
            }
        }

        //Read a byte
        public override int ReadByte()
        {
            //read a byte check error e.g. not in event mode etc.
            if(m_tcpClient.Client.Available>0)
            {
                WriteToBuffer((byte)m_tcpClient.GetStream().ReadByte());
            }
            return base.ReadByte();
        }

        //Read Buffer
        public override int ReadBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            //read a line check error e.g. not in event mode etc.
            if (m_tcpClient.Client.Available > 0)
            {
                int nCntBytes = m_tcpClient.GetStream().Read(byBuffer, nOffset, nCount);
                WriteToBuffer(byBuffer, nOffset, nCntBytes);
            }
            return base.ReadBytes(byBuffer, nOffset, nCount);
        }

        //Write Bytes
        public override void WriteBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            //write text threw tcp
            m_tcpClient.GetStream().Write(byBuffer, nOffset, nCount);
        }
        //Write a string and add a carridge return
        public override void WriteLine(string strText)
        {
            WriteText(strText + NewLine);
        }
	
        //Write Text
        public override void WriteText(string strText)
        {
            byte[] bbuf = Encoding.GetBytes(strText);
            //write text threw tcp
            m_tcpClient.GetStream().Write(bbuf, 0, bbuf.Length);
        }

        #endregion

        #region Internal Methods

        internal override byte[] ReadBytes()
        {
            byte[] buffer = new byte[1024];

            int nreceivedBytes = ReadBytes(buffer, 0, buffer.Length);

            byte[] byNew = new byte[nreceivedBytes];

            Array.Copy(buffer, byNew, nreceivedBytes);

            return byNew;
        }

        #endregion
    }



	/// <summary>
	/// ALRINOR.Renvirio.Device.Com.Virtual.Port implementation using android bluetooth adapter
	/// </summary>
	public class BluetoothDataAdapter : ISerialDataTransfer, IBluetoothPortEvents
	{
		#region Fields
		//the bluetooth connection identifier
		internal static readonly Java.Util.UUID SPS_UUID = Java.Util.UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

		//the data input stream
		global::System.IO.Stream m_strmInput;
		//the data output stream
		global::System.IO.Stream m_strmOutput;
		//the BT-Device address
		string m_strBtAddress;
		//the bluetooth socket
		Android.Bluetooth.BluetoothSocket m_btSocket;
		//The bluetooth Device
		Android.Bluetooth.BluetoothDevice m_btDevice;
		//Server Accept Thread used when the device should listen for connection
		AcceptThread m_btAcceptThread;
        string m_strChannel = "-1";
        BluetoothConnectionType m_eConnectionType = BluetoothConnectionType.INSECURE;

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        RemoteConnectionListener m_btRemoteConnectionListener;
        //the disconnect events the listener is registered for
        Android.Content.IntentFilter m_btConnectionFilter;
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes the BluetoothDataAdapter for the specified device address.
		/// Start a bluetooth listener when the specified address is 00:00:00:00:00:00.
		/// </summary>
		/// <param name="strBluetoothAddress">the bluetooth device address (00:00:00:00:00:00 if the device should listen for conenctions)</param>
		public BluetoothDataAdapter(string strBluetoothAddress, string strChannel = "-1", BluetoothConnectionType eConnectionType = BluetoothConnectionType.INSECURE)
		{
			try
			{
                m_strChannel = strChannel;
                m_eConnectionType = eConnectionType;
				m_strBtAddress = strBluetoothAddress;

				m_btConnectionFilter = new Android.Content.IntentFilter();
				m_btConnectionFilter.AddAction(Android.Bluetooth.BluetoothDevice.ActionAclDisconnected);
				m_btConnectionFilter.AddAction(Android.Bluetooth.BluetoothDevice.ActionAclDisconnectRequested);

				m_btRemoteConnectionListener = new RemoteConnectionListener(this);

				Android.App.Application.Context.RegisterReceiver(m_btRemoteConnectionListener, m_btConnectionFilter);
            }
			catch (Exception exc)
			{
				log.Error(exc);
			}
		}
		#endregion

        #region Private Properties

        private bool AllowAnyDevice { get; set; }

        #endregion

        #region Event Notifications
        void InvokeOnConnected(string strName, string strAddress)
		{
			try
			{
				if (OnConnected != null) { OnConnected(strName, strAddress); }
			}
			catch (Exception exc)
			{
				log.Error(exc);
			}
		}
		void InvokeOnDisconnected(string name, string address)
		{
			try
			{
				if (OnDisconnected != null)
                {
                    OnDisconnected.Invoke(name, address);
				}
            }
            catch (Exception exc)
            {
				log.Error(exc);
            }
        }
		void InvokeOnConnectionLost(string name, string address)
		{
			try
			{
				if (String.Compare(m_strBtAddress, address, ignoreCase: true) != 0)
				{
					return;
				}

				if (m_eConnectionType == BluetoothConnectionType.INSECURE)
				{
					Close();
				}
				else if (m_eConnectionType == BluetoothConnectionType.SECURE)
				{
					if (m_btAcceptThread != null && !m_btAcceptThread.IsAlive)
					{
						if (m_strmInput != null) { m_strmInput.Close(); }
						if (m_strmOutput != null) { m_strmOutput.Close(); }
						if (m_btSocket != null) { m_btSocket.Close(); }

						if (AllowAnyDevice)
						{
							m_strBtAddress = "00:00:00:00:00:00";
						}

						Open();
					}
				}

				if (OnConnectionLost != null)
				{
					OnConnectionLost(name, address);
				}
			}
			catch (Exception exc)
			{
				log.Error(exc);
			}
		}
		#endregion

		#region Public Properties

		/// <summary>The BT-Device</summary>
		public Android.Bluetooth.BluetoothDevice Device
		{
            get { return m_btDevice; }
            set { m_btDevice = value; }
        }

        /// <summary>The BT-Socket</summary>
        public Android.Bluetooth.BluetoothSocket Socket
		{
            get { return m_btSocket; }
            set
			{
                m_btSocket = value;
				m_strmInput = m_btSocket.InputStream;
				m_strmOutput = m_btSocket.OutputStream;
            }
        }

		#endregion

		#region ISerialDataTransfer Members
		
		public event BluetoothPortEvents.OnConnectedEventHandler OnConnected;
		public event BluetoothPortEvents.OnDisconnectedEventHandler OnDisconnected;
		public event BluetoothPortEvents.OnConnectionLostEventHandler OnConnectionLost;

		public static void EnsureDeviceBluetoothDiscoverable()
		{
			try
			{
                if (Android.Bluetooth.BluetoothAdapter.DefaultAdapter.ScanMode != Android.Bluetooth.ScanMode.ConnectableDiscoverable)
				{
					Android.Content.Intent discoverableIntent = new Android.Content.Intent(Android.Bluetooth.BluetoothAdapter.ActionRequestDiscoverable);
					discoverableIntent.SetFlags(Android.Content.ActivityFlags.NewTask);
					discoverableIntent.PutExtra(Android.Bluetooth.BluetoothAdapter.ExtraDiscoverableDuration, 300);
					Android.App.Application.Context.StartActivity(discoverableIntent);
				}
			}
			catch (Exception exc)
			{
				log.Error(exc);
			}
		}

		/// <summary>True when the device is paired to the mobile phone</summary>
		public bool IsBonded()
		{
			try
			{
				var btAdapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;

				var btd = btAdapter.GetRemoteDevice(m_strBtAddress);

				return btd.BondState == Android.Bluetooth.Bond.Bonded;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>Bluetooth Hardware Address to bond to</summary>
		public string PortName
		{
			get { return m_btDevice.Address; }
			set { throw new NotSupportedException(); }
        }

		/// <summary>Setup instrument commuication</summary>
		public void Init()
        {
			//not needed for this dll
        }
		
		#region Open / Close
		/// <summary>Open the Port</summary>
		public void Open()
		{
			Android.Bluetooth.BluetoothAdapter btAdapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;

			if (!btAdapter.IsEnabled) { btAdapter.Enable(); }

			if (btAdapter.IsDiscovering) { throw new Exception("Failed to open bt connection beacause the module is in discovery mode"); }

			//listen for disconnect events again when the port is opened after a close
			if (m_btRemoteConnectionListener == null)
			{
				m_btRemoteConnectionListener = new RemoteConnectionListener(this);
				Android.App.Application.Context.RegisterReceiver(m_btRemoteConnectionListener, m_btConnectionFilter);
			}

			//start a server connection waiting on the specified
            if (m_eConnectionType == BluetoothConnectionType.SECURE) //listen for conenction
			{
				m_btAcceptThread = new AcceptThread(this);
				m_btAcceptThread.Start();

                this.AllowAnyDevice = m_strBtAddress == "00:00:00:00:00:00";
                
            }
            else  //connect to device
			{
				//always cancel discovery
				btAdapter.CancelDiscovery();
				
				//device must be paired with the mobile device
				m_btDevice = btAdapter.GetRemoteDevice(m_strBtAddress);
				
                //get socket
                int channel = String.IsNullOrEmpty(m_strChannel) ? -1 : Convert.ToInt32(m_strChannel);
                if (channel == -1)
                {
                    m_btSocket = m_btDevice.CreateInsecureRfcommSocketToServiceRecord(SPS_UUID);
                }
                else
                {
                    var method = m_btDevice.Class.GetDeclaredMethods().Single(x => x.Name == "createRfcommSocket");
                    m_btSocket = method.Invoke(m_btDevice, channel + 1) as Android.Bluetooth.BluetoothSocket;
                }

                System.Threading.Thread.Sleep(2000);

                m_btSocket.Connect();

				System.Threading.Thread.Sleep(1000);

				m_strmInput = m_btSocket.InputStream; 
				m_strmOutput = m_btSocket.OutputStream;

				//notify implemented here, because this component doesnt support tcp/ip events, but its used in the DeviceManager
				InvokeOnConnected(m_btDevice.Name, m_btDevice.Address);
			}
		}
		/// <summary>Close the Port</summary>
		public void Close()
		{
			try
			{
				//close input stream
				if (m_strmInput != null)
				{
					m_strmInput.Close();
					m_strmInput = null;
				}
				//close output stream
				if (m_strmOutput != null)
				{
					m_strmOutput.Close();
				}
				//close socket
				if (m_btSocket != null)
				{
					m_btSocket.Close();
				}
				//close accept thread when its alive
				if (m_btAcceptThread != null && m_btAcceptThread.IsAlive)
				{
					m_btAcceptThread.Stop();
					m_btAcceptThread = null;
				}
				
				//notify implemented here, because this component doesnt support bt events, but its used in the DeviceManager
				InvokeOnDisconnected(m_btDevice != null ? m_btDevice.Name : null, m_btDevice != null ? m_btDevice.Address : m_strBtAddress);

				//stop listening for disconnect events, so a closed adapter is no longer kept and notified
				if (m_btRemoteConnectionListener != null)
				{
					Android.App.Application.Context.UnregisterReceiver(m_btRemoteConnectionListener);
					m_btRemoteConnectionListener = null;
				}
			}
			catch (Exception exc)
			{
				log.Error(exc);
			}
			finally
			{
				m_btSocket = null;
				m_btDevice = null;
				m_strmInput = null;
				m_strmOutput = null;
			}
		}
		/// <summary>cHek if the port is open</summary>
		/// <returns>True/False</returns>
		public bool IsOpen()
		{
            if ((m_btSocket == null || !m_btSocket.IsConnected) && (m_btAcceptThread == null || !m_btAcceptThread.IsAlive))
            {
                return false;
            }
			return true;
		}
		#endregion

		#region Read / Write
		/// <summary>Reads a specified number of bytes (stops and returns fast even when not all bytes are read)</summary>
		/// <param name="byBuffer">pointer on receive buffer</param>
		/// <param name="nOffset">receive buffer offset</param>
		/// <param name="nCount">number of bytes to read</param>
		/// <returns>number of bytes read</returns>
		public int Read(byte[] byBuffer, int nOffset, int nCount)
		{
			int nCntBytesRead = 0;

			try
			{
				if (m_strmInput == null) { return 0; }

				if (m_strmInput.IsDataAvailable())
				{
					nCntBytesRead = m_strmInput.Read(byBuffer, nOffset, nCount);
				}
			}
			catch (Java.IO.IOException ex) //apparently java.net.SocketException is going back to late when calling m_strmInput.IsDataAvailable()
			{
				log.Debug("Bluetooth connection lost.", ex);
			}
			catch (Exception exc)
			{
				log.Error(exc);
			}
			return nCntBytesRead;
		}

		/// <summary>Write the specified number of bytes</summary>
		/// <param name="byBuffer">pointer to the writebuffer</param>
		/// <param name="nOffset">writebuffer offset</param>
		/// <param name="nCount">number of bytes to write</param>
		/// <returns>number of written bytes</returns>
		public int Write(byte[] byBuffer, int nOffset, int nCount)
		{
			try
			{
				if (m_strmOutput != null)
				{
					m_strmOutput.Write(byBuffer, nOffset, nCount);
				}
			}
            catch
            {
				//Ignore Write Errors
            }
			return nCount;
		}
		#endregion

		#endregion

        #region Nested Types

        private class AcceptThread : Java.Lang.Thread
        {
            private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            BluetoothDataAdapter m_btDataAdapter;
            Android.Bluetooth.BluetoothServerSocket m_btServerSocket;

            public AcceptThread(BluetoothDataAdapter btDataAdapter)
            {
                try
                {
                    Name = "BTConnectionListener";
                    m_btDataAdapter = btDataAdapter;

                    var btAdapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
                    m_btServerSocket = btAdapter.ListenUsingRfcommWithServiceRecord("ALRINOR.Renvirio.SerialPortService", BluetoothDataAdapter.SPS_UUID);
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }
            }
            public override void Run()
            {
                while(true)
                {
                    bool bRetry = false;
                    try
                    {
                        var socket = m_btServerSocket.Accept();

                        //check connection address
                        if (m_btDataAdapter.AllowAnyDevice)
                        {
                            m_btDataAdapter.m_strBtAddress = socket.RemoteDevice.Address;
                        }
                        else if (socket.RemoteDevice.Address != m_btDataAdapter.m_strBtAddress)
                        {
                            socket.Close();
                            bRetry = true;
                            continue;
                        }

                        m_btDataAdapter.Socket = socket;
                        m_btDataAdapter.Device = socket.RemoteDevice;
                        m_btDataAdapter.InvokeOnConnected(m_btDataAdapter.Device.Name, m_btDataAdapter.Device.Address);
                        log.Info("Remote device connected successfully");
                        break;
                    }
                    catch (Exception)
                    {
                        log.Info("BTConnectionListener terminated");
                        break;
                    }
                    finally
                    {
                        if (!bRetry) { Stop(); }
                    }
                }
            }
            public void Stop()
            {
                try
                {
                    if (m_btServerSocket != null)
                    {
                        m_btServerSocket.Close();
                        m_btServerSocket.Dispose();
                        m_btServerSocket = null;
                    }
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }
            }
        }
        private class RemoteConnectionListener : Android.Content.BroadcastReceiver
        {
            BluetoothDataAdapter m_btAdapter;

            public RemoteConnectionListener(BluetoothDataAdapter btAdapter)
            {
                m_btAdapter = btAdapter;
            }

            public override void OnReceive(Android.Content.Context context, Android.Content.Intent intent)
            {
                try
                {
                    if (intent.Action == Android.Bluetooth.BluetoothDevice.ActionAclDisconnected)
                    {
                        Android.Bluetooth.BluetoothDevice device = (Android.Bluetooth.BluetoothDevice)intent.GetParcelableExtra(Android.Bluetooth.BluetoothDevice.ExtraDevice);
                        m_btAdapter.InvokeOnConnectionLost(device.Name, device.Address);
                    }
                }
                catch (Exception exc)
                {
                   BluetoothDataAdapter.log.Error(exc);
                }
            }
        }
        #endregion
    }
}
