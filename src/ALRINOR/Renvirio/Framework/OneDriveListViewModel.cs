using System.IO;

using MvvmCross.Core.ViewModels;

using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.Framework
{
    class OneDriveListViewModel : DataListViewModelBase
    {
        IMvxBundle m_bundleParameter;

        public OneDriveListViewModel() : base(NotificationManager.GetInstance())
        {
            m_strRootDir = "/";
            CurrentDir = m_strRootDir;
            m_rootDownloadDir = "/sdcard/Download/OneDrive/";
            if (!Directory.Exists(m_rootDownloadDir))
            {
                Directory.CreateDirectory(m_rootDownloadDir);
            }
            m_fileTransferClient = ALRINOR.Renvirio.CloudStorage.OneDrive.OneDriveStorageClient.Instance;
        }

        #region Overrides

        /// <summary>
        /// Returns the appropriate title for the current listview based on current view context.(current directory name).
        /// </summary>
        /// <param name="currentDir">Current directory context</param>
        protected override string GetTitle(string currentDir)
        {
            return "OneDrive";
        }

        protected override void LoadDataItems()
        {
            new System.Threading.Tasks.Task(() => {
                base.LoadDataItems();
            }).Start();
        }

        /// <summary>
        /// Used to refresh OneDrive list and current directory. Triggers authentication flow if user is not logged in.
        /// </summary>
        public override void Refresh()
        {
            AppUtilities.AuthenticateCloudService(
                this,
                ALRINOR.Renvirio.CloudStorage.OneDrive.OneDriveStorageClient.Instance,
                GetType(),
                m_bundleParameter);
            base.Refresh();
        }
        #endregion
    }
}
