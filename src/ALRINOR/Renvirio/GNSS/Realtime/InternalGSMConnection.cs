using System;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
	/// <summary>
	/// Modem internal GSM communication, non supported on Android.
	/// </summary>
	internal class InternalGSMConnection: IRealtimeDeviceConnection
	{
		#region Public Enum

		public enum InitializationMode
		{
			InternetGPRS = 0,
			InternetCSDDialup = 1,
			Dialup = 2

		}//End of enum InitializationMode

		#endregion //Public Enum



		#region Constructor_Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public InternalGSMConnection ()
		{
		}//Constructor()

		#endregion //Constructor_Destructor
        
        #region Public Static Properties
        
        
        /// <summary>
        /// Indicates if the taregt device supports internal modem.
        /// </summary>
        public static bool IsModemInstalled
		{
			get { return false; }
		}//IsModemInstalled
        
        /// <summary>
        /// Obtains the modem name.
        /// </summary>
        public static string ModemName
		{
			get { return ""; }
		}//ModemName
        
        #endregion //Public Static Properties


        #region IRealtimeDeviceConnection Members


        public RealtimeDeviceConnectionType Type
		{
			get { return RealtimeDeviceConnectionType.CONNECTION_TYPE_MODEM; }

		}//Type

        public bool IsModemON
        {
            get
                {
                return false;
                }
          }
        
        #endregion

        #region Public Methods

        public bool OpenModemPort ()
		{
			return false;
		}//OpenModemPort()


		public void CloseModemPort ()
		{
		}//CloseModemPort()


		public void SetPDPContext (string strPdpContext)
		{
		}//SetPDPContext()


		public void SwitchONModem ()
		{
		}//SwitchONModem()


		public void SwitchOFFModem ()
		{
		}//SwitchOFFModem()
		

		public void InitializeModem (InternalGSMConnection.InitializationMode eMode)
		{
		}//InitializeModem()


		public string SendCommand (string strCommand, int nTimeout)
		{
			return "";
		}//SendCommand()

		#endregion //Public Methods


	}//End of class InternalGSMConnection
    
}//End of namespace ALRINOR.Renvirio.GNSS.Realtime
