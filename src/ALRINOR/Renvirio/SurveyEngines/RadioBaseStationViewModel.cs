/*
 * Backs a dialog that edits the base station ID of a radio connection. Setting Connection loads
 * the current ID into UseUniqueBaseStation and StationID. The Apply command checks the ID against
 * a range that depends on the data format and writes it back, or clears it when no unique station
 * is wanted; it then raises OnClosed with OK and closes. A failed check is raised through OnError
 * and keeps the dialog open. Cancel raises OnClosed with Cancel and closes without touching the
 * connection.
 */
using MvvmCross.Core.ViewModels;
using log4net;
using System;
using ALRINOR.Renvirio.Framework;
using System.Windows.Input;
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.SurveyEngines
{
	internal class RadioBaseStationViewModel : MvxViewModel, IDialogViewModel, IAcceptCancelButtonViewModel
	{
		static readonly ILog log = LogManager.GetLogger (typeof(RadioBaseStationViewModel));
		// Field
		string m_strMsg;
		string m_strTitle = Strings.BaseStation;
		string m_strStaionID;
		bool m_bUseUniqueStation;
		private MvxCommand m_cmdOkBtnClicked;
		private MvxCommand m_cmdCancelBtnClicked;
		private IRadioConnection m_radioConnection;
		string m_strAcceptButtonText = Strings.Ok;
		string m_strCancelButtonText = Strings.Cancel;

		public RadioBaseStationViewModel ()
		{
		}

		/// <summary>
		/// Use the base station text.
		/// </summary>
		/// <returns>The base station text.</returns>
		public string UseBaseStationText
		{
			get
			{
				return Strings.UseUniqueBaseStation;
			}
		}

		/// <summary>
		/// Stations the identifier text.
		/// </summary>
		/// <returns>The identifier text.</returns>
		public string BaseStationIDText
		{
			get
			{
				return Strings.BaseStationID;
			}
		}

		/// <summary>
		/// Gets and sets whether a unique base station is used.
		/// </summary>
		/// <value>True if a unique base station is used.</value>
		public bool UseUniqueBaseStation
		{
			get
			{
				return m_bUseUniqueStation;
			}
			set 
			{
				m_bUseUniqueStation = value;
                RaisePropertyChanged(() => this.UseUniqueBaseStation);
			}
		}

		/// <summary>
		/// Gets and sets the station identifier.
		/// </summary>
		/// <value>The station identifier.</value>
		public string StationID
		{
			get
			{
				return m_strStaionID;
			}
			set 
			{
				m_strStaionID = value;
                RaisePropertyChanged(() => this.StationID);
			}
		}

		/// <summary>
		/// Gets and sets the connection.
		/// </summary>
		/// <value>The connection.</value>
		public IRadioConnection Connection
		{
			get
			{
				return m_radioConnection;
			}
			// The value must not be null, because its BaseStationID is read at once. A null or
			// empty ID means no unique station, so the check box is cleared along with the text.
			set 
			{
				m_radioConnection = value;
				string Id = m_radioConnection.BaseStationID;
				if ( String.IsNullOrEmpty ( Id ) )
				{
					this.UseUniqueBaseStation = false;
					this.StationID = "";
				}
				else
				{
					this.UseUniqueBaseStation = true;
					this.StationID = Id;
				}
			}
		}

		// Methods
		void OnOkButtonClicked ()
		{
			try
			{
				// The upper bound depends on the correction data format. For example, RTCM 3.2
				// with StationID "40" gives idmax 31, so 40 is rejected. ALRINOR leaves idmax at
				// 0, so only "0" passes, and formats not listed allow up to 1023.
				if (this.UseUniqueBaseStation )
				{
					int idmax = 0;
                    switch (m_radioConnection.RealtimeCorrectionSettings.DataFormat )
					{
					case RTKDataFormat.RTCM_VERSION_3_1:
					case RTKDataFormat.RTCM_VERSION_3_1_MSM:
					case RTKDataFormat.RTCM_VERSION_3_2:
					case RTKDataFormat.RTCM_VERSION_3_2_MSM:
						idmax = 31;
						break;
					case RTKDataFormat.ALRINOR:
						break;
					case RTKDataFormat.ALRINOR_EXT:
						idmax = 4095;
						break;

					default:
						idmax = 1023;
						break;

					}
					// Text that int.Parse cannot read leaves nID at -1, so it fails the range
					// check below.
					int nID = -1;
					try
					{
						nID = int.Parse ( this.StationID );
					}
					catch
					{

					}
					if ( nID < 0 || nID > idmax )
					{
						string strMsg = Strings.MsgInvalidBaseStationID;
						// If the message cannot be formatted with the range, the unformatted
						// message is shown instead.
						try
						{
							strMsg = string.Format ( Strings.MsgInvalidBaseStationID, string.Format ( "0 >= ID <= {0}", idmax ) );
						}
						catch
						{

						}
						this.ShowErrorMessage ( strMsg );
						return;
					}
						
					// The text is stored as typed, not as the parsed number. Input that int.Parse
					// accepts, such as " 12", is saved with its spaces.
					this.m_radioConnection.BaseStationID = StationID;
				}
				else
				{
					this.m_radioConnection.BaseStationID = string.Empty;
				}
			}
			catch ( Exception ex )
			{
				// An exception while writing the ID is only logged, and the dialog still closes
				// with OK below.
				log.Error ( ex );
			}
			if ( OnClosed != null )
			{
				this.OnClosed ( DialogViewResult.OK );
			}
			this.Close ( this );
		}

		void OnCancelButtonClicked ()
		{
			try
			{
				// An exception from an OnClosed handler is logged so that Close still runs.
				if ( OnClosed != null )
				{
					this.OnClosed ( DialogViewResult.Cancel );
				}
			}
			catch ( Exception ex )
			{
				log.Error ( ex );
			}
			this.Close ( this );
		}

		/// <summary>
		/// With no OnError subscriber the message is dropped and the user sees nothing, though the
		/// dialog still stays open.
		/// </summary>
		void ShowErrorMessage ( string strMsg )
		{
			if ( OnError != null )
			{
				OnError ( strMsg );
			}
		}


		/// <summary>
		/// Gets and sets the title.
		/// </summary>
		/// <value>The title.</value>
		public string Title
		{
			get
			{
				return m_strTitle;
			}
			set 
			{
				m_strTitle = value;
                RaisePropertyChanged(() => this.Title);
			}
		}

		/// <summary>
		/// Gets and sets the message.
		/// </summary>
		/// <value>The message.</value>
		public string Message
		{
			get
			{
				return m_strMsg;
			}
			set 
			{
				m_strMsg = value;
                RaisePropertyChanged(() => this.Message);
			}
		}

		public System.Windows.Input.ICommand Apply
		{
			get 
			{
				// The command is created on first read, and the same instance is returned on every
				// later read.
				this.m_cmdOkBtnClicked = this.m_cmdOkBtnClicked ?? new MvxCommand ( this.OnOkButtonClicked );
				return this.m_cmdOkBtnClicked;
			}
		}

		public System.Windows.Input.ICommand Cancel
		{
			get 
			{
				this.m_cmdCancelBtnClicked = this.m_cmdCancelBtnClicked ?? new MvxCommand ( this.OnCancelButtonClicked );
				return this.m_cmdCancelBtnClicked;
			}
		}

		public event DialogEvents.OnClosedEventHandler OnClosed;

                public event PageValidationEvents.OnErrorEventHandler OnError;

		public string AcceptButtonText
		{
			get
			{
				return m_strAcceptButtonText;
			}
			set
			{
				m_strAcceptButtonText = value;
                RaisePropertyChanged(() => this.AcceptButtonText);
			}
		}

		public string CancelButtonText
		{
			get
			{
				return m_strCancelButtonText;
			}
			set
			{
				m_strCancelButtonText = value;
                RaisePropertyChanged(() => this.CancelButtonText);
			}
		}
	}
}
