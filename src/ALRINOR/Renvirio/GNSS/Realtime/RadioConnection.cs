namespace ALRINOR.Renvirio.GNSS.Realtime
{
	using System;
	using System.Xml.Serialization;


	/// <summary>
	/// Contains the settings of a Radio connection.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "ALRINOR.Devices.GNSS.Realtime", TypeName = "RadioConnection")]
	class RadioConnection : IRealtimeSourceConnection, IRadioConnection
	{
		/// <summary>
		/// The device types that are supported by the connection.
		/// </summary>
		[XmlElement(ElementName = "DeviceType")]
		RadioDeviceType m_enDeviceType;
		/// <summary>
		/// The identification of the base station connected through radio.
		/// </summary>        
		[XmlElement(ElementName = "BaseStationID")]
		string m_strBaseStationID;
		/// <summary>
		/// The correction settings.
		/// </summary>
		[XmlElement(ElementName = "CorrectionSettings")]
		IRealtimeCorrectionSettings m_CorrectionSettings;

		/// <summary>
		/// Initializes a new instance of the RadioConnection class.
		/// </summary>
		public RadioConnection()
		{

		}

		/// <summary>
		/// Gets or sets the correction settings.
		/// </summary>
		public IRealtimeCorrectionSettings RealtimeCorrectionSettings
		{
			get
			{
				if (m_CorrectionSettings == null)
				{
					m_CorrectionSettings = new RealtimeCorrectionSettings();
					m_CorrectionSettings.DataFormat = RTKDataFormat.RTCM_v3;
				}

				return m_CorrectionSettings;
			}
			set { m_CorrectionSettings = value; }
		}

		/// <summary>
		/// Gets or sets the device type.
		/// </summary>
		public RadioDeviceType DeviceType
		{
			get { return m_enDeviceType; }
			set { m_enDeviceType = value; }
		}

		/// <summary>
		/// Gets or sets the base station ID.
		/// </summary>
		public string BaseStationID
		{
			get { return m_strBaseStationID; }
			set { m_strBaseStationID = value; }
		}

		/// <summary>
		/// Gets the type of the connection.
		/// </summary>
		public RealtimeSourceConnectionType Type
		{
			get
			{
				return RealtimeSourceConnectionType.Radio;
			}
		}

	}
}
