namespace ALRINOR.Renvirio.GNSS.Realtime
{
	using System;
	using System.Xml.Serialization;


	/// <summary>
	/// Contains settings for realtime data correction.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "ALRINOR.Devices.GNSS.Realtime", TypeName = "RealtimeCorrectionSettings")]
	class RealtimeCorrectionSettings : IRealtimeCorrectionSettings, ICloneable
	{
		/// <summary>
		/// Holds the user name of the user accessing the correction source.
		/// </summary>
		[XmlElement(ElementName = "UserID1")]
		string m_strUserID1;
		/// <summary>
		/// The password for the user name
		/// </summary>
		[XmlElement(ElementName = "UserID2")]
		string m_strPassword;
		/// <summary>
		/// Determines, whether user name is sent to base.
		/// </summary>
		[XmlElement(ElementName = "SendUserID")]
		bool m_bSendUserID;
		/// <summary>
		/// The automatically dial when using CDPD
		/// </summary>
		[XmlElement(ElementName = "EnableAutoDial")]
		bool m_bEnableAutoDial;
		/// <summary>
		/// The type of the correction data format.
		/// </summary>
		[XmlElement(ElementName = "RTKDataFormat")]
		RTKDataFormat m_eDataFormat;
		/// <summary>
		/// Gets the type of the network the device has to connect.
		/// </summary>
		[XmlElement(ElementName = "NetworkType")]
		RTKNetworkType m_eNetworkType;
		/// <summary>
		/// Gets the name of the reference antenna
		/// </summary>
		[XmlElement(ElementName = "ReferenceAntennaName")]
		string m_strRefAntennaName;
        
		/// <summary>
		/// Initializes a new instance of the RealtimeCorrectionSettings class.
		/// </summary>
		public RealtimeCorrectionSettings()
		{

		}

		/// <summary>
		/// Gets or sets the type of the network the device has to connect.
		/// </summary>
		public RTKNetworkType NetworkType
		{
			get { return m_eNetworkType; }
			set { m_eNetworkType = value; }
		}

		/// <summary>
		/// Gets or sets SendUserID
		/// </summary>
		public bool SendUserID
		{
			get { return m_bSendUserID; }
			set { m_bSendUserID = value; }
		}

		/// <summary>
		/// Gets or sets the user name of the user accessing the correction source.
		/// </summary>
		public string UserID
		{
			get { return m_strUserID1; }
			set { m_strUserID1 = value; }
		}

		/// <summary>
		/// Gets or sets the password for the user name
		/// </summary>
		public string Password
		{
			get { return m_strPassword; }
			set { m_strPassword = value; }
		}

		/// <summary>
		/// Gets or sets the type of the correction data format.
		/// </summary>
		public RTKDataFormat DataFormat
		{
			get { return m_eDataFormat; }
			set { m_eDataFormat = value; }
		}

		/// <summary>
		/// Gets or sets the automatically dial when using CDPD
		/// </summary>
		public bool EnableAutoDial
		{
			get { return m_bEnableAutoDial; }
			set { m_bEnableAutoDial = value; }
		}

		/// <summary>
		/// Gets or sets the Referenace antenna name
		/// </summary>
		public string ReferenceAntennaName
		{
			get { return m_strRefAntennaName; }
			set { m_strRefAntennaName = value; }
		}

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}

}
