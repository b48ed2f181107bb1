/*
 * Base for antenna list entries. The connection flag drives the status text, description and image
 * bindings, and the settings button is visible while connected. A concrete subclass supplies the
 * survey driver.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio
{
	public abstract class Antenna : ConnectableDeviceViewModelBase
	{
		protected ISurveyDeviceDriver m_driver;

		public override bool IsConnected
		{
			get { return m_bIsConnected; }
			set
			{
				m_bIsConnected = value;
				// Status, description and image are all derived from the connection flag, so each
				// is re-announced when it changes.
				RaisePropertyChanged(() => this.ConnectionStatus);
                RaisePropertyChanged(() => this.Description);
                RaisePropertyChanged(() => this.Image);
			}
		}

		public string FirmwareVersion {get;set;}

		public bool IsSettingsButtonClickable
		{
			get { return m_isButtonClickable; }
			set { m_isButtonClickable = value; RaisePropertyChanged(() => this.IsSettingsButtonClickable); }
		}

		private bool m_isButtonClickable = true;

		public override bool IsSettingsButtonVisible
		{
			get
			{
				return this.IsConnected;
			}
		}

		public override System.Windows.Input.ICommand ShowSettingsCommand
		{
			get
			{
				// Each read builds a new command. A click is ignored while
				// IsSettingsButtonClickable is false. The flag is cleared before the settings view
				// opens on a background task and restored 200 ms later, so taps inside that window
				// are dropped.
				return new MvvmCross.Core.ViewModels.MvxCommand(() =>
				{
					if (this.IsSettingsButtonClickable)
					{
						this.IsSettingsButtonClickable = false;
						new System.Threading.Tasks.TaskFactory().StartNew(async () =>
						{
							this.ShowView<AntennaSettingsViewModel>();
							await System.Threading.Tasks.Task.Delay(200);
							this.IsSettingsButtonClickable = true;
						});
					}
				});
			}
		}

		public abstract ISurveyDeviceDriver Driver {get;set;}
	}
}
