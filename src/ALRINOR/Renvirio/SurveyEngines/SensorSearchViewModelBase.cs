/*
 * Base view model for sensor search screens. It holds a title, a searching flag whose toggle also
 * switches the search button text between Stop and Search, and an observable list of connectable
 * devices exposed as Sensors. Initialisation turns searching on and, after the base init, sets
 * IsInitialized. Sensor switching here does nothing; subclasses override it and may extend the
 * search toggle.
 */
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using log4net;


namespace ALRINOR.Renvirio.SurveyEngines {
    public class SensorSearchViewModelBase : BaseViewModel {
        string m_strTitle;
        bool m_bIsSearching;
        ObservableCollection<ConnectableDeviceViewModelBase> m_lConnectableDevices = new ObservableCollection<ConnectableDeviceViewModelBase>();
        protected INotificationManager m_Notifications;

        /// <summary>
        /// The parameterless constructor resolves the notification manager from the MvvmCross
        /// container; the other takes it directly.
        /// </summary>
        public SensorSearchViewModelBase() : this(Mvx.Resolve<INotificationManager>()) { }

        public SensorSearchViewModelBase(INotificationManager notifications) {
            m_Notifications = notifications;
        }

        protected override void InitFromBundle(IMvxBundle parameters) {
            // Searching is turned on before base initialisation and IsInitialized only after it
            // returns, so IsInitialized reads false while base init runs.
            IsSearching = true;

            base.InitFromBundle(parameters);

            IsInitialized = true;
        }

        public bool BluetoothDeviceSelected { get; set; }

        public bool IsSearching {
            get { return m_bIsSearching; }
            set {
                m_bIsSearching = value;
                RaisePropertyChanged(() => IsSearching);
                // SearchText is derived from IsSearching, so a change notice is raised for it too.
                RaisePropertyChanged(() => SearchText);
            }
        }

        public string SearchText { 
            get { return IsSearching ? Strings.Stop : Strings.Search; } 
        }

        public string Title {
            get { return m_strTitle; }
            set {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public ICommand SetSearchCommand {
            // A new command object is built on each get.
            get { return new MvxCommand(SetSearch); }
        }


        public ICommand SwitchSensorCommand {
            get { return new MvxCommand<ConnectableDeviceViewModelBase>(SwitchSensor); }
        }


        public ObservableCollection<ConnectableDeviceViewModelBase> Sensors {
            get { return this.m_lConnectableDevices; }
            set {
                // The setter copies the items into a new collection, so later changes to the
                // passed-in collection do not show in Sensors.
                m_lConnectableDevices = new ObservableCollection<ConnectableDeviceViewModelBase>(value);
                RaisePropertyChanged(() => Sensors);
            }
        }

        static ILog log = LogManager.GetLogger(typeof(SensorSearchViewModelBase));

        protected virtual void SwitchSensor(ConnectableDeviceViewModelBase toSensor) {
        }

        protected virtual void SetSearch() {
            IsSearching = !IsSearching;
        }

        public bool IsInitialized { get; private set; }
    }
}
