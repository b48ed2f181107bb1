using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ALRINOR.Renvirio.Ports
{
	internal class UdpIpPort : IpPortBase, IUdpIpPort
	{
		public override int BytesToRead
		{
			get
			{
				if (IsOpen)
				{
					return m_udpClient.Client.Available + base.BytesToRead;
				}
				throw new Exception("port is not open");
			}
		} //Gets the number of bytes of data in the receive buffer

		private IPEndPoint m_endpoint = null;
		private UdpClient m_udpClient = null;
		
		/// <summary>
		/// INitializes a new instance of the <see cref="UdpIpPort"/> class. 
		/// </summary>
		public UdpIpPort(IPAddress adress, short portNumber)
		{
			IPAddress = adress;
			PortName = adress.ToString();
			PortNumber = portNumber;
		}
	
		#region Public Methods

		public IPAddress IPAddress { get; set; }
	
		public int PortNumber {get; set;} //Port number property

		//Close function
		//overwritten base class cloe function
		public override void Close()
		{
			if (IsOpen)
			{
				base.Close();
				m_udpClient.Close();
			}
		}
	
		//Open the Port
		public override void Open()
		{
			if (!IsOpen)
			{
				base.Open();

				//Open communication
				m_endpoint = new IPEndPoint(IPAddress, PortNumber);
				m_udpClient = new UdpClient(PortNumber);
				m_udpClient.EnableBroadcast = true;

			}
		}

		//Write Bytes
		public override void WriteBytes(byte[] byBuffer, int nOffset, int nCount)
		{
			if (nOffset > 0) { throw new NotSupportedException("offset is not supported"); }

			m_udpClient.Send(byBuffer, nCount, m_endpoint);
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
			m_udpClient.Send(bbuf, bbuf.Length, m_endpoint);
		}
	

		#endregion
	
		#region Internal Methods

		internal override byte[] ReadBytes()
		{
			IPEndPoint remoteEP = new IPEndPoint(m_endpoint.Address, m_endpoint.Port);

			byte[] buffer = m_udpClient.Receive(ref remoteEP);

			// ingore our own messages when discovering
			foreach (var address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
			{
				if (address.Equals(remoteEP.Address))
				{
					return new byte[0];
				}
			}

			WriteToBuffer(buffer);

			return base.ReadBytes();
		}
	
		#endregion
	}
}
