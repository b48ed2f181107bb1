namespace ALRINOR.Renvirio.GNSS.Realtime
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Represents a SBAS connection.
	/// </summary>
	[Serializable]
	class SBASConnection : IRealtimeSourceConnection 
	{
		/// <summary>
		/// Inits a new instance of the SBASConnection class.
		/// </summary>
		public SBASConnection()
		{

		}

		/// <summary>
		/// Gets the type of the connection.
		/// </summary>
		public RealtimeSourceConnectionType Type
		{
			get
			{
				return RealtimeSourceConnectionType.SBAS;
			}
		}
	}
}
