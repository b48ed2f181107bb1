/*
 * Export and import of the app's settings (ISettingsManagementService, the Export and Import items
 * of the settings screen): export copies the files of the app's settings folder into the "Settings"
 * folder of its external storage; import copies them back, reloads the system settings and tells
 * the screens (MessagingCenter, SettingsManagementEvent) that the settings changed.
 */
using System.IO;
using ALRINOR.Renvirio.Framework;
using ALRINOR.SystemUtilities;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms.Services
{
    public class SettingsManagementService : ISettingsManagementService
    {
        private readonly string m_settingsFolder;
        private readonly string m_exportFolder;
        private readonly SystemSettingsManager m_systemSettings;

        public SettingsManagementService(string settingsFolder, string exportFolder, SystemSettingsManager systemSettings)
        {
            m_settingsFolder = settingsFolder;
            m_exportFolder = exportFolder;
            m_systemSettings = systemSettings;
        }

        public void ExportSettingsFolder()
        {
            CopyFiles(m_settingsFolder, m_exportFolder);
            MessagingCenter.Send<ISettingsManagementService>(this, SettingsManagementEvent.SettingsExported.ToString());
        }

        public void ImportSettingsFolder()
        {
            if (!Directory.Exists(m_exportFolder))
                return;
            CopyFiles(m_exportFolder, m_settingsFolder);
            m_systemSettings.Load();
            MessagingCenter.Send<ISettingsManagementService>(this, SettingsManagementEvent.SettingsImported.ToString());
            MessagingCenter.Send<ISettingsManagementService>(this, SettingsManagementEvent.BusySettingChanged.ToString());
        }

        private static void CopyFiles(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        }
    }
}
