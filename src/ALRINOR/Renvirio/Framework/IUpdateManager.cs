/*
 * Update contract that is initialised from an MvvmCross bundle. It checks for updates, downloads
 * and installs update files, and returns licence files per product type.
 */
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Framework
{
    public interface IUpdateManager
    {
        void Init(IMvxBundle bundleParameters);
        
        bool IsUpdateAvailable();

        string GetLicenceFile(ProductType productType);
       
        void StartDownloadingUpdateFile(string downloadPath);
	    void InstallUpdate(string path);
	    void StartUpdateMonitoring();
    }
}
