/*
 * Edits the server used by the current real-time profile, with the server name locked. The server
 * and its mountpoint are read from the profile's internet connection, and a
 * SelectMountpointViewModel is built for the same profile and server. Busy state, busy message,
 * status message and the source-table command all come from that inner model, and its property
 * changes are re-raised here. A mountpoint chosen in the inner model is written back onto the
 * server together with its coordinate reference system. Changing the address hands the server to
 * the inner model again and clears its cached mountpoint list.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Xamarin.Forms;

using log4net;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.SurveyEngines
{
    internal class NTRIPServerPropertiesViewModel
        : NTRIPServerViewModel
    {
        IRenvirioApplication renvirioApp = DependencyService.Get<IRenvirioApplication>();
        IRealtimeProfileManager profileManager;

        string message;
        ISelectionDialogViewModel list;

        static ILog log = LogManager.GetLogger(typeof(NTRIPServerPropertiesViewModel));

        SelectMountpointViewModel vmSelMountpt;

        public NTRIPServerPropertiesViewModel()
        {
            try
            {
                this.IsNameEnabled = false; // can't change server name for NTRIP


                profileManager = ((IGNSSSurveyEngine2)renvirioApp.SurveyEngine).ProfileManager;
                IRealtimeProfile rtklProfile = profileManager.CurrentProfile;

                Parameters = new object[]
                {
                    rtklProfile
                };

                this.Server = ((IInternetConnection)rtklProfile.Device.SourceConnection).Server;
                // Goes through the Mountpoint setter, which stores the connection's mountpoint ID
                // on the server object just read and raises a change notification.
                this.Mountpoint = ((IInternetConnection)rtklProfile.Device.SourceConnection).MountpointID;


                // Built once and kept for this instance's lifetime. BusyMessage, IsBusy, Msg,
                // ShowSourceTable and Address read it without a null check, so they rely on this
                // line having run.
                vmSelMountpt = new SelectMountpointViewModel();
                vmSelMountpt.Profile = rtklProfile;
                vmSelMountpt.Server = this.Server;
                vmSelMountpt.PropertyChanged += m_vmSelMountpt_PropertyChanged;
                vmSelMountpt.OnMountpointSelected += m_vmSelMountpt_OnMountpointSelected;
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Stored on the server object, not on the connection, so both the getter and the setter
        /// need Server to be set.
        /// </summary>
        public string Mountpoint
        {
            get { return Server.MountpointID; }
            set
            {
                Server.MountpointID = value;
                RaisePropertyChanged(() => Mountpoint);
            }
        }

        public virtual bool IsNTRIPCheckboxRequired
        {
            // Resolves ISystemInfo on every read; the checkbox is required unless IsSmartNetRover
            // returns true.
            get { return !DependencyService.Get<ISystemInfo>().IsSmartNetRover(); }
        }

        public override bool CanSetMountpoint
        {
            // A mountpoint can only be set while the server uses NTRIP.
            get { return UseNTRIP; }
        }


        #region SelectMountpointViewModel handlers

        /// <summary>
        /// This property holds no state of its own: the value lives in vmSelMountpt, and the change
        /// is raised here for bindings on this model.
        /// </summary>
        public string BusyMessage
        {
            get { return vmSelMountpt.BusyMessage; }
            set
            {
                vmSelMountpt.BusyMessage = value;
                RaisePropertyChanged(() => BusyMessage);
            }
        }

        public bool IsBusy
        {
            get { return vmSelMountpt.IsBusy; }
            set
            {
                vmSelMountpt.IsBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public ICommand ShowSourceTable
        {
            get { return vmSelMountpt.ShowSourceTable; }
        }

        public override string Address
        {
            get { return Server.Address; }
            set
            {
                Server.Address = value;
                this.RaisePropertyChanged(() => Address);
                vmSelMountpt.Server = Server;
                // but the m_lstMountpoints have to be reset to null,
                // or it will not pick up the new address
                vmSelMountpt.m_lstMountpoints = null;
            }
        }

        // these messages from the vewmodel indicate if table was available
        public string Msg
        {
            get
            {
                return vmSelMountpt.Msg;
            }
        }

        void m_vmSelMountpt_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Re-raises the inner model's event with the same property name, so bindings here
                // to IsBusy, BusyMessage or Msg refresh when the inner model changes them. Any
                // failure is ignored.
                this.RaisePropertyChanged(e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The mountpoint goes through its setter and raises a notification, while the coordinate
        /// reference system is set on the server directly with no notification.
        /// </summary>
        void m_vmSelMountpt_OnMountpointSelected(string Mountpoint, string CoordinateReferenceSystem)
        {
            this.Mountpoint = Mountpoint;
            Server.CoordinateReferenceSystem = CoordinateReferenceSystem;
        }

        #endregion SelectMountpointViewModel handlers
        /// <summary>
        /// Each read creates a new command object; the click handlers come from
        /// NTRIPServerViewModel.
        /// </summary>
        public ICommand OkCommand
        {
            get { return new MvxCommand(OnOkButtonClicked); }
        }
        public ICommand CancelCommand
        {
            get { return new MvxCommand(OnCancelButtonClicked); }
        }

    }
}
