/*
 * Shared base for selectable device list entries. Subclasses supply name, port, image, connection
 * state and settings command. The base derives a status string from those values and announces
 * changes to selection and activity.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio
{
	public abstract class ConnectableDeviceViewModelBase : BaseViewModel
	{
        protected string m_strName;
        private bool m_bIsSelected;
        protected IVirtualPort m_port;
        protected bool m_bIsConnected;
	    private bool m_bIsActive;

		public abstract string Name {get; set;}
		public abstract IVirtualPort Port {get;set;}
		public abstract string Image {get;}
		public abstract bool IsConnected {get; set;}
		public abstract bool IsSettingsButtonVisible {get;}
		public abstract System.Windows.Input.ICommand ShowSettingsCommand { get; }

		public string ConnectionStatus 
		{ 
			get 
			{ 
				// A connected device always reads as connected. Otherwise, an open Bluetooth port
				// set to manual connection means the entry is waiting for the remote device, and
				// the text includes the entry name. Any other case reads as not connected,
				// including a null port or a port that is not Bluetooth.
				if (this.IsConnected)
					return Strings.Connected;
				else
				{
					IBluetoothPort port = this.Port as IBluetoothPort;
					if (port != null && this.Port.IsOpen && (port.ConnectionType == BluetoothConnectionType.Manual))
						return string.Format(Strings.WaitingForConnect, this.Name);
                    else
                        return Strings.NotConnected;
				}
			}
		}
        public string Description {get{return this.ConnectionStatus;}}

        public virtual bool IsActive
        {
            get { return m_bIsActive; }
            set
            {
                m_bIsActive = value;
                RaisePropertyChanged(() => this.IsActive);
            }
        }
		public virtual bool IsSelected
		{
			get { return m_bIsSelected; }
			set { m_bIsSelected = value; RaisePropertyChanged(() => this.IsSelected); }
		}
	}
}
