/*
 * Lets the user pick an NTRIP mountpoint for the internet connection of a realtime profile.
 * MountpointsViewModel reads the server and the current mountpoint from the profile. The first
 * time ShowSourceTable runs, it downloads the mountpoint list with an INTRIPClient on a background
 * task, caches it in m_lstMountpoints and shows it in a selection popup. The chosen name updates
 * Mountpoint and is passed, with its reference-system value, to OnMountpointSelected, while errors
 * are written to Msg and raised through OnError. SelectMountpointViewModel wraps this as a wizard
 * page that takes its profile from Parameters, writes the mountpoint back on the last step and
 * drops the cache when navigating back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.GNSS.Realtime;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
    class MountpointsViewModel : BaseViewModel, IPageValidationEvents
    {
        private static ILog log = LogManager.GetLogger(typeof(MountpointsViewModel));

        private bool m_bIsBusy = false;
        protected string m_strMsg;
        private string m_strBusyMsg;
        private object[] m_arrParams = null;
        protected string m_strMountpoint = null;
        protected string m_strCoordinateReferenceSystem = null;
        IRealtimeProfile m_rtProfile = null;
        private IRealtimeDataServer m_dataServer = null;
        private ICommand m_cmdShowSourceTable = null;
        protected IInternetConnection m_internetConn = null;
        private ISelectionDialogViewModel m_lstDlg = null;
        public delegate void OnMountpointSelectedEventHandler(string Mountpoint, string CoordinateReferenceSystem);
        public event OnMountpointSelectedEventHandler OnMountpointSelected;
        /// <summary>
        /// Cached mountpoints. When this is null or empty, the next ShowSourceTable downloads
        /// again. Each item's Name is the mountpoint, and its Value is the reference system.
        /// </summary>
        public List<SelectableListViewItem> m_lstMountpoints;

        public MountpointsViewModel()
        {
        }

        public string Mountpoint
        {
            get { return m_strMountpoint; }
            set
            {
                m_strMountpoint = value;
                RaisePropertyChanged(() => Mountpoint);
            }
        }

        public string CoordinateReferenceSystem
        {
            get { return m_strCoordinateReferenceSystem; }
            // Unlike Mountpoint, setting this raises no change notification.
            set
            {
                m_strCoordinateReferenceSystem = value;
            }
        }

        public string BusyMessage
        {
            get { return m_strBusyMsg; }
            set
            {
                m_strBusyMsg = value;
                RaisePropertyChanged(() => BusyMessage);
            }
        }

        public string Msg
        {
            get
            {
                return m_strMsg;
            }
            set
            {
                m_strMsg = value;
                RaisePropertyChanged(() => Msg);
            }
        }

        public bool IsBusy
        {
            get { return m_bIsBusy; }
            set
            {
                m_bIsBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public ICommand ShowSourceTable
        {
            get
            {
                return m_cmdShowSourceTable = m_cmdShowSourceTable ?? new Xamarin.Forms.Command(ShowMountpointSourceTable);
            }
        }

        public IRealtimeProfile Profile
        {
            get
            {
                return m_rtProfile;
            }
            set
            {
                try
                {
                    m_rtProfile = value;
                    // The profile's source connection must be an IInternetConnection. Otherwise
                    // the next line throws, the exception is logged, and Mountpoint and
                    // CoordinateReferenceSystem keep their previous values.
                    m_internetConn = m_rtProfile.Device.SourceConnection as IInternetConnection;
                    m_dataServer = m_internetConn.Server;

                    Mountpoint = m_internetConn.MountpointID;
                    CoordinateReferenceSystem = m_internetConn.CoordinateReferenceSystem;

                    Msg = "";
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }

        public IRealtimeDataServer Server
        {
            get { return m_dataServer; }
            set { m_dataServer = value;}
        }

        /// <summary>
        /// A click while a download is running is ignored. With an empty or missing cache, IsBusy
        /// is set, the download starts on a background task and the method returns at once, leaving
        /// DownloadMountpoints to show the list or the error. With a cached list, the popup opens
        /// immediately.
        /// </summary>
        private void ShowMountpointSourceTable()
        {
            try
            {
                Msg = "";

                if (IsBusy == true)
                {
                    return;
                }

                if ((m_lstMountpoints == null) || (m_lstMountpoints.Count <= 0))
                {
                    BusyMessage = Strings.MsgLoading;
                    IsBusy = true;
                    TaskFactory objTF = new TaskFactory();
                    objTF.StartNew(() =>
                    {
                        DownloadMountpoints();
                    });
                }
                else
                {
                    ShowMountpoints();
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                IsBusy = false;

                Msg = string.Format(Strings.MsgMountptDownloadFailed, "\n");
                ShowErrorMessage();
            }
        }

        private void ShowMountpoints()
        {
            try
            {
                // Preselects the current mountpoint, and no match leaves nothing selected. Two
                // items with the same name make SingleOrDefault throw; the exception is logged and
                // no popup is shown.
                SelectableListViewItem curMountptItem = m_lstMountpoints.SingleOrDefault(item => { return item.Name == Mountpoint; });
                SelectionListDialogViewModel selVm = new SelectionListDialogViewModel();
                selVm.Title = Strings.SelectMountpoint;
                selVm.Items = m_lstMountpoints;
                selVm.SelectedItem = curMountptItem != null ? curMountptItem : null;
                // Only an Ok close with a selected item changes Mountpoint. A null Value is passed
                // on as an empty string.
                selVm.OnClosed += (DialogViewResult res) =>
                {
                    if (res == DialogViewResult.Ok)
                    {
                        if (selVm.SelectedItem != null)
                        {
                            Mountpoint = selVm.SelectedItem.Name;

                            if (OnMountpointSelected != null)
                            {
                                OnMountpointSelected(Mountpoint, selVm.SelectedItem.Value == null ? "" : selVm.SelectedItem.Value.ToString());
                            }
                        }
                    }
                };
                ShowPopup<SelectionListDialogViewModel>(selVm);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Runs on a background thread. The cache is replaced with an empty list before the
        /// request, so if the request fails before any item is added, the next click downloads
        /// again. Showing the list or the error is marshalled to the main thread, and IsBusy is
        /// cleared in finally on every path.
        /// </summary>
        private void DownloadMountpoints()
        {
            try
            {
                m_lstMountpoints = new List<SelectableListViewItem>();

                INTRIPClient clt = DependencyService.Get<INTRIPClient>(DependencyFetchTarget.NewInstance);
                // Connects using the address, port and credentials of the server read from the
                // profile.
                clt.Init(m_dataServer.Address, m_dataServer.PortNumber, m_dataServer.UserID, m_dataServer.Password);

                foreach (IMountpoint mount in clt.GetMountpoints())
                {
                    m_lstMountpoints.Add(new SelectableListViewItem { Name = mount.Name, Value = mount.CoorinateReferenceSystem });
                }

                base.InvokeOnMainThread(() => { ShowMountpoints(); });
            }
            catch (Exception e)
            {
                log.Error(e);

                Msg = string.Format(Strings.MsgMountptDownloadFailed, "\n");
                base.InvokeOnMainThread(() => { ShowErrorMessage(); });
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// When that dialog closes with Ok, this copies the name of m_lstDlg's selected item into
        /// Mountpoint. It then raises OnMountpointSelected with that name and the item's value
        /// text, using an empty string for a null value.
        /// </summary>
        private void lstDialog_OnClosed(DialogViewResult result)
        {
            if (result == DialogViewResult.Ok)
            {
                Mountpoint = m_lstDlg.SelectedItem.Name;

                if (OnMountpointSelected != null)
                {
                    OnMountpointSelected(Mountpoint, m_lstDlg.SelectedItem.Value == null ? "" : m_lstDlg.SelectedItem.Value.ToString());
                }
            }
        }

        public event PageValidationEvents.OnErrorEventHandler OnError;
        /// <summary>
        /// Passes the current Msg text to OnError subscribers. With no subscriber attached, nothing
        /// is shown.
        /// </summary>
        protected void ShowErrorMessage()
        {
            try
            {
                if (OnError != null)
                {
                    OnError(m_strMsg);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
    }

    class SelectMountpointViewModel : MountpointsViewModel, IWizardPage
    {
        private static ILog log = LogManager.GetLogger(typeof(SelectMountpointViewModel));

        private string m_strTitle = Strings.SelectMountpoint;
        private object[] m_arrParams = null;

        public SelectMountpointViewModel()
        {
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

        public void Activate()
        {
        }

        /// <summary>
        /// Leaving with Last fails while Mountpoint is empty. Otherwise Mountpoint and
        /// CoordinateReferenceSystem are written into the connection taken from Profile. First or
        /// Back discards the cached list, so a later visit downloads a fresh one. Exceptions are
        /// logged, and the page still returns true.
        /// </summary>
        public bool Deactivate(PageNavigationType eType)
        {
            try
            {
                if (eType == PageNavigationType.Last)
                {
                    if (string.IsNullOrEmpty(Mountpoint))
                    {
                        Msg = Strings.MsgEnterMountpoint;
                        ShowErrorMessage();

                        return false;
                    }

                    m_internetConn.MountpointID = m_strMountpoint;
                    m_internetConn.CoordinateReferenceSystem = m_strCoordinateReferenceSystem;
                }
                else if ((eType == PageNavigationType.First) || (eType == PageNavigationType.Back))
                {
                    m_lstMountpoints = null;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return true;
        }

        public bool HasWizard()
        {
            return false;
        }

        public object[] Parameters
        {
            get { return m_arrParams; }
            // The last IRealtimeProfile in the array is assigned to Profile, which loads the
            // server and the current mountpoint. A null array throws inside the loop; the
            // exception is caught and logged.
            set
            {
                m_arrParams = value;

                try
                {
                    foreach (object param in m_arrParams)
                    {
                        if (param is IRealtimeProfile)
                        {
                            Profile = param as IRealtimeProfile;
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }

        public IWizard Wizard
        {
            // Always null, in line with HasWizard returning false.
            get { return null; }
        }
    }
}
