/*
 * Edits a realtime data server (name, address, port, credentials, NTRIP use) as a dialog or wizard
 * page, working on a copy held in m_dataServer that is either a fresh instance from
 * DependencyService or the object cloned from what was passed to Server. The bound properties
 * write straight into that copy, and nothing reaches the server manager until the OK command or
 * CanCloseOnOk runs TrySave through Deactivate(PageNavigationType.Last). TrySave validates the
 * fields, then adds a new server or updates the existing one. It saves the manager and any
 * realtime profile received through Parameters in background tasks, and for new servers publishes
 * a DataServerCreated message. Toggling UseNTRIP adds or removes a mountpoint page in an attached
 * wizard.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.GNSS.Realtime;
using Xamarin.Forms;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
    class NTRIPServerViewModel : BaseViewModel, IWizardPage, IDialogViewModel, ICloseQuery
    {
        private static ILog log = LogManager.GetLogger(typeof(NTRIPServerViewModel));

        private string m_strTitle = Strings.CreateDataServer;
        private string m_strAcceptButtonText = Strings.Ok;
        private string m_strCancelButtonText = Strings.Cancel;

        /// <summary>
        /// Set through IsNameEnabled. When true, TrySave skips the name-uniqueness check and never
        /// adds the server to the manager.
        /// </summary>
        private bool m_bIsEditMode = false;
        private object[] m_arrParams = null;

        private bool m_bCanSetMountpt = false;

        private ALRINOR.Renvirio.Framework.IWizard m_wizard = null;
        IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();
        MvxCommand m_cmdOkBtnClicked = null;
        private IRealtimeProfile m_rtkProfile;

        ISystemInfo m_sysInfo = DependencyService.Get<ISystemInfo>();

        IMvxMessenger m_messenger;
        IRealtimeDataServer m_dataServer;
        MvxCommand m_cmdCancelBtnClicked = null;
        /// <summary>
        /// Holds the server that was passed to Server. TrySave reassigns it to the edited copy just
        /// before calling UpdateServer with its ID.
        /// </summary>
        IRealtimeDataServer m_dataServerOrig;
        IRealtimeDataServerManager m_serverManager;

        /// <summary>
        /// Starts from a new server instance, so creating a server needs no input. On a SmartNet
        /// rover the type is fixed to Smartnet. The server manager is taken from the survey engine
        /// cast to IGNSSSurveyEngine2, so the engine must implement that interface for construction
        /// to succeed.
        /// </summary>
        public NTRIPServerViewModel()
        {
            m_messenger = Mvx.Resolve<IMvxMessenger>();
            m_dataServer = DependencyService.Get<IRealtimeDataServer>(DependencyFetchTarget.NewInstance);

            if (m_sysInfo.IsSmartNetRover())
            {
                m_dataServer.Type = RealtimeDataServerType.Smartnet;
            }

            m_serverManager = (m_zcApp.SurveyEngine as ALRINOR.Renvirio.GNSS.IGNSSSurveyEngine2).DataServerManager;
        }

        public string Name
        {
            get { return m_dataServer.Name; }
            set
            {
                m_dataServer.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public virtual string Address
        {
            get { return m_dataServer.Address; }
            set
            {
                m_dataServer.Address = value;
                RaisePropertyChanged(() => Address);
            }
        }

        public string Port
        {
            get { return m_dataServer.PortNumber.ToString(); }
            // Text that does not parse as an Int32 is ignored, and the port keeps its old value
            // with no change notification. For example "2101" stores 2101, while "21o1" leaves the
            // port as it was.
            set
            {
                int iPort = m_dataServer.PortNumber;
                if (Int32.TryParse(value, out iPort))
                {
                    m_dataServer.PortNumber = iPort;
                    RaisePropertyChanged(() => Port);
                }
            }
        }

        public string UserID
        {
            get { return m_dataServer.UserID; }
            set
            {
                m_dataServer.UserID = value;
                RaisePropertyChanged(() => UserID);
            }
        }

        public string Password
        {
            get { return m_dataServer.Password; }
            set
            {
                m_dataServer.Password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool UseNTRIP
        {
            get { return m_dataServer.UseNTRIP; }
            set
            {
                bool bUseNTRIP = value;

                //if Wizard is attached, add to wizard pages
                if (this.Wizard != null)
                {
                    // The mountpoint page is inserted just before the last wizard page, so pages
                    // [A, B, C] become [A, B, mountpoint, C]. The FindIndex check stops a second
                    // insert, and turning NTRIP off removes the page if it is present.
                    int nPageIndex = this.Wizard.Pages.FindIndex(x => x is SelectMountpointViewModel);
                    if (bUseNTRIP == false)
                    {
                        if (nPageIndex >= 0)
                        {
                            this.Wizard.Pages.RemoveAt(nPageIndex);
                        }
                    }
                    else
                    {
                        if (nPageIndex < 0)
                        {
                            this.Wizard.Pages.Insert(this.Wizard.Pages.Count - 1, new SelectMountpointViewModel());
                        }
                    }
                }

                m_dataServer.UseNTRIP = bUseNTRIP;
                RaisePropertyChanged(() => UseNTRIP);
                // CanSetMountpoint is announced again so that views bound to it refresh together
                // with the checkbox.
                RaisePropertyChanged(() => CanSetMountpoint);
            }
        }

        public bool IsNameEnabled
        {
            get { return !m_bIsEditMode; }
            // The setter stores its value directly as the edit-mode flag. Assigning true turns
            // edit mode on, and the getter then reports false.
            set
            {
                m_bIsEditMode = value;
                RaisePropertyChanged(() => IsNameEnabled);
            }
        }

        public IRealtimeDataServer Server
        {
            get { return m_dataServer; }
            // Keeps the given server as the original and edits the object returned by its Clone.
            // Assigning true to IsNameEnabled switches to edit mode. Every property is raised
            // again because all bound values now come from the new object.
            set
            {
                m_dataServerOrig = value;
                m_dataServer = m_dataServerOrig.Clone() as IRealtimeDataServer;
                if (m_sysInfo.IsSmartNetRover())
                {
                    m_dataServer.Type = RealtimeDataServerType.Smartnet;
                }
                IsNameEnabled = true;
                Title = Strings.EditDataServer;

                //these have been changed by obj.Clone()
                this.RaiseAllPropertiesChanged();
                RaisePropertyChanged(() => Server);
            }
        }

        public virtual bool IsNTRIPCheckboxRequired
        {
            // The NTRIP checkbox is shown only when the device is not a SmartNet rover.
            get { return !(m_sysInfo.IsSmartNetRover()); }
        }

        public virtual bool CanSetMountpoint
        {
            get { return m_bCanSetMountpt; }
            set
            {
                m_bCanSetMountpt = value;
                RaisePropertyChanged(() => CanSetMountpoint);
            }
        }

        /// <summary>
        /// Closes only when saving succeeds. On failure TrySave has already shown its message, and
        /// the dialog stays open. OnClosed is raised before Close.
        /// </summary>
        protected virtual void OnOkButtonClicked()
        {
            if (Deactivate(PageNavigationType.Last))
            {
                if (this.OnClosed != null)
                {
                    this.OnClosed(DialogViewResult.Ok);
                }
                Close();
            }
        }

        /// <summary>
        /// Closes without saving, so changes made to m_dataServer are not passed to the server
        /// manager.
        /// </summary>
        protected virtual void OnCancelButtonClicked()
        {
            if (this.OnClosed != null)
            {
                this.OnClosed(DialogViewResult.Cancel);
            }
            Close();
        }

        /// <summary>
        /// Shows a popup whose cancel button is hidden, leaving the user only the accept choice.
        /// </summary>
        protected virtual void ShowErrorMessage(string strMsg)
        {
            ConfirmationDialogViewModel vm =
                new ConfirmationDialogViewModel
                {
                    Title = Strings.AddServer,
                    Message = strMsg,
                    CancelVisibility = RenvirioVisibility.Hidden
                };

            ShowPopup<ConfirmationDialogViewModel>(vm);
        }

        /// <summary>
        /// The explicit interface property forwards to the public Title, so both raise the same
        /// change notification.
        /// </summary>
        string IDialogViewModel.Title
        {
            get { return this.Title; }
            set { this.Title = value; }
        }
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Message
        {
            // Message is always empty, and assignments to it are ignored.
            get { return ""; }
            set { }
        }

        public ICommand Apply
        {
            get
            {
                // The command is created on first access and reused, so bindings always see the
                // same command instance.
                m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnOkButtonClicked);
                return m_cmdOkBtnClicked;
            }
        }

        public ICommand Cancel
        {
            get
            {
                m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked);
                return m_cmdCancelBtnClicked;
            }
        }

        public event DialogEvents.OnClosedEventHandler OnClosed;
        public event PageValidationEvents.OnErrorEventHandler OnError;

        public string AcceptButtonText
        {
            get { return m_strAcceptButtonText; }
            set
            {
                m_strAcceptButtonText = value;
                RaisePropertyChanged(() => AcceptButtonText);
            }
        }

        public string CancelButtonText
        {
            get { return m_strCancelButtonText; }
            set
            {
                m_strCancelButtonText = value;
                RaisePropertyChanged(() => CancelButtonText);
            }
        }

        public void Activate()
        {
        }

        /// <summary>
        /// Only navigating with Last saves. Any other navigation type, or an exception escaping
        /// TrySave, lets the page leave by returning true.
        /// </summary>
        public bool Deactivate(PageNavigationType eType)
        {
            try
            {
                if (eType == PageNavigationType.Last)
                {
                    return TrySave();
                }
            }
            catch (Exception e)
            {
                log.Error(null, e);
            }

            return true;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows its message and returns false.
        /// The order is: empty name, duplicate name (new servers only), empty address, negative
        /// port (0 passes), then a missing mountpoint when both CanSetMountpoint and UseNTRIP are
        /// true.
        /// </summary>
        internal bool TrySave()
        {
            try
            {
                if (string.IsNullOrEmpty(m_dataServer.Name))
                {
                    ShowErrorMessage(Strings.MsgEnterServerName);
                    return false;
                }

                if (m_bIsEditMode != true)
                {
                    //has duplicated servername, can not add
                    if (!m_serverManager.IsServerNameUnique(m_dataServer.Name))
                    {
                        ShowErrorMessage(Strings.MsgServerExists);
                        return false;
                    }
                }

                if (string.IsNullOrEmpty(m_dataServer.Address))
                {
                    ShowErrorMessage(Strings.MsgEnterServerAddress);
                    return false;
                }

                if (m_dataServer.PortNumber < 0)
                {
                    ShowErrorMessage(Strings.MsgEnterPortNumber);
                    return false;
                }

                if ((CanSetMountpoint == true) && (UseNTRIP == true) && (string.IsNullOrEmpty(m_dataServer.MountpointID)) )
                {
                    ShowErrorMessage(Strings.MsgEnterMountpoint);
                    return false;
                }

                //use reference instead of data structure directly.
                if (m_bIsEditMode != true)
                {
                    // A new server is added only if no server with its ID exists yet. Only then is
                    // DataServerCreated published, carrying the server in Parameters.
                    if (m_serverManager.QueryServer(m_dataServer.ID) == null)
                    {
                        m_serverManager.AddServer(m_dataServer);

                        // send notification to parent
                        MvxNotificationMessage msg = new MvxNotificationMessage(this,
                            MvxNotificationMessage.MessageId.DataServerCreated);
                        msg.Parameters = m_dataServer;
                        m_messenger.Publish<MvxNotificationMessage>(msg);
                    }
                }

                // After this assignment both references point to the edited object, so
                // UpdateServer stores it under its own ID.
                m_dataServerOrig = m_dataServer;
                
                m_serverManager.UpdateServer(m_dataServerOrig.ID, m_dataServer);

                // The manager is saved on a background task that is not awaited, so TrySave
                // returns true before the save finishes.
                new TaskFactory().StartNew(() => { m_serverManager.Save(); });

                //update rtk profile server
                Server = m_dataServer;

                // The Server assignment above re-clones the saved server and turns edit mode on,
                // so a repeated save updates rather than adds. The profile's connection is pointed
                // at the server only when it is an IInternetConnection, copying the mountpoint and
                // reference system. The profile is then saved in the background in either case.
                if (m_rtkProfile != null)
                {
                    IInternetConnection ntrip = m_rtkProfile.Device.SourceConnection as IInternetConnection;
                    if (ntrip != null)
                    {
                        ntrip.Server = m_dataServer;
                        ntrip.MountpointID = m_dataServer.MountpointID;
                        ntrip.CoordinateReferenceSystem = m_dataServer.CoordinateReferenceSystem;
                    }

                    new TaskFactory().StartNew(() => { m_rtkProfile.Save(); });
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as a failed save, with no message shown to
                // the user.
                log.Error(null, e);
                return false;
            }
        }

        public bool HasWizard()
        {
            return false;
        }

        /// <summary>
        /// Closing the dialog with OK goes through the same validation and save as the OK command.
        /// </summary>
        public bool CanCloseOnOk()
        {
            return TrySave();
        }

        public object[] Parameters
        {
            get { return m_arrParams; }
            // The last IRealtimeProfile in the array becomes the profile that is updated on save,
            // and other entries are ignored. A null array throws inside the loop; the exception is
            // caught and logged.
            set
            {
                m_arrParams = value;

                try
                {
                    foreach (object param in m_arrParams)
                    {
                        if (param is IRealtimeProfile)
                        {
                            m_rtkProfile = param as IRealtimeProfile;
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error(null, e);
                }
            }
        }

        public IWizard Wizard
        {
            get { return m_wizard; }
            set { m_wizard = value; }
        }
    }
}
