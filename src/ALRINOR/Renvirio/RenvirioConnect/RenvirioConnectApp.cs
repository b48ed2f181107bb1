/*
 * The application object of Renvirio Connect (IRenvirioApplication, and so IApplication; the
 * instance that RenvirioApp.GetInstance() returns once MainActivity has registered it): the survey
 * engine, the system settings of the app (kept in the app's files folder), the product, the
 * antenna file (copied from the app's assets into the files folder when it is not there), and the
 * network state as Android reports it.
 */
using System.IO;
using Android.Content;
using Android.Net;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    public class RenvirioConnectApp : RenvirioApp, IRenvirioApplication
    {
        private readonly Context m_context;
        private readonly ISurveyEngine3 m_surveyEngine;
        private readonly SystemSettingsManager m_systemSettings = new SystemSettingsManager();
        private readonly string m_strAntennaFile;

        public RenvirioConnectApp(Context context, ISurveyEngine3 surveyEngine)
        {
            m_context = context;
            m_surveyEngine = surveyEngine;
            m_systemSettings.File = Path.Combine(context.FilesDir.AbsolutePath, "SystemSettings.dat");
            m_systemSettings.Load();
            m_strAntennaFile = Path.Combine(context.FilesDir.AbsolutePath, "Antennas.mdb");
            if (!File.Exists(m_strAntennaFile))
            {
                using (var asset = context.Assets.Open("Antennas.mdb"))
                using (var file = File.Create(m_strAntennaFile))
                    asset.CopyTo(file);
            }
        }

        public ISurveyEngine3 SurveyEngine => m_surveyEngine;

        public ISystemSettings SystemSettings => m_systemSettings;

        public ProductType Product => ProductType.RenvirioConnect;

        public IGNSSAntennaFile GetAntennaFile()
        {
            return new GNSSAntennaFile(m_strAntennaFile);
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public bool IsNetworkAvailable()
        {
            var connectivity = (ConnectivityManager)m_context.GetSystemService(Context.ConnectivityService);
            return connectivity.ActiveNetworkInfo?.IsConnected == true;
        }
    }
}
