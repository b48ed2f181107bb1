/*
 * Holds the distance-meter setup (setup type, setup configuration and instrument height) and saves
 * it as XML in a file under a given directory. Load replaces the general settings with the file's
 * content when the file exists. Save always rewrites the whole file. Set and Get read and write
 * these values by numeric ID through DistoMeasurementEngine.Settings, and each Set saves at once.
 */
using System;
using System.IO;
using ALRINOR.Renvirio.Utilities;
using System.Xml;

namespace ALRINOR.Renvirio.Disto
{
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "DistoSettings", Namespace = "ALRINOR.Devices.Disto")]
    internal class DistoSettings : ISurveyEngineSettings
    {
        #region Data
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const string c_strFile = "DistoSettings.xml";

        /// <summary>
        /// Directory of the settings file; it must be set, through the constructor or Path, before
        /// Load or Save, since FilePath builds on it.
        /// </summary>
        private string m_strPath;
        private string m_strDirSep = System.IO.Path.DirectorySeparatorChar.ToString();

        private GeneralSettings m_GeneralSettings = new GeneralSettings();
        #endregion

        #region Construction
        public DistoSettings()
        {
        }

        public DistoSettings(string strPath)
        {
            Path = strPath;
        }
        #endregion

        #region Property
        public string Path
        {
            get
            {
                return m_strPath;
            }

            set
            {
                m_strPath = value;
            }
        }

        public string Filename
        {
            get
            {
                return c_strFile;
            }
        }

        public GeneralSettings General
        {
            get
            {
                return m_GeneralSettings;
            }
        }
        #endregion


        #region Methods
        public void Load()
        {
            // Nothing happens when the file is missing, so the defaults in GeneralSettings stay in
            // effect.
            string strFile = FilePath;
            if (File.Exists(strFile))
            {
                using (FileStream fs = File.Open(strFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using (XmlFormatter formatter = new XmlFormatter(XmlFormatter.CreateReader(fs)))
                    {
                        // The deserializer is given the settings class and both enum types it
                        // contains.
                        Type[] GeneralSettingsArray = {
                        typeof(GeneralSettings), typeof(DistoSetupType), typeof(DistoSetupConfig)};

                        GeneralSettings general = (GeneralSettings)formatter.Deserialize("GeneralSettings", GeneralSettingsArray);
                        // A null result keeps the current settings instead of replacing them with
                        // nothing.
                        if (general != null)
                            m_GeneralSettings = general;
                    }
                }
            }
        }

        public void Save()
        {
            // FileMode.Create truncates an existing file, so every save writes the complete
            // settings again.
            using (FileStream fs = File.Open(FilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                using (XmlFormatter formatter = new XmlFormatter(XmlFormatter.CreateWriter(fs)))
                {
                    var writer = formatter.Writer;
                    // The settings element sits inside a Root element, matching the
                    // "GeneralSettings" name that Load asks for.
                    writer.WriteStartElement("Root");

                    formatter.Serialize("GeneralSettings", m_GeneralSettings);

                    writer.WriteEndElement();
                    // Flushing before the formatter and stream are disposed makes sure the
                    // buffered XML reaches the file.
                    writer.Flush();
                }
            }
        }

        private string FilePath
        {
            get
            {
                // The separator is written twice around a "." segment; for example, path
                // "/data/app" with "/" gives "/data/app/./DistoSettings.xml", which is the same
                // file as "/data/app/DistoSettings.xml".
                return string.Format("{0}{1}.{1}{2}", m_strPath, m_strDirSep, c_strFile);
            }
        }

        /// <summary>
        /// IDs 20000, 20001 and 20002 set the setup type, setup configuration and instrument
        /// height; any other ID is silently ignored. A value of the wrong type makes the enum casts
        /// throw.
        /// </summary>
        public void Set(int nID, object objData)
        {
            switch (nID)
            {
                case (int)DistoSurveyEngineSettingIDs.SetupType:
                    DistoMeasurementEngine.Settings.General.SetupType = (DistoSetupType)objData;
                    Save();
                    break;

                case (int)DistoSurveyEngineSettingIDs.SetupConfiguration:
                    DistoMeasurementEngine.Settings.General.SetupConfiguration = (DistoSetupConfig)objData;
                    Save();
                    break;

                case (int)DistoSurveyEngineSettingIDs.InstrumentHeight:
                    double dblHeight;
                    try
                    {
                        dblHeight = Convert.ToDouble(objData);
                    }
                    catch
                    {
                        throw new Exception("Invalid height");
                    }

                    DistoMeasurementEngine.Settings.General.InstrumentHeight = dblHeight;
                    Save();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same three IDs as Set, but an unknown ID throws here, so callers must handle
        /// the exception.
        /// </summary>
        public void Get(int nID, out object objData)
        {
            objData = null;

            switch (nID)
            {
                case (int)DistoSurveyEngineSettingIDs.SetupType:
                    objData = DistoMeasurementEngine.Settings.General.SetupType;
                    break;

                case (int)DistoSurveyEngineSettingIDs.SetupConfiguration:
                    objData = DistoMeasurementEngine.Settings.General.SetupConfiguration;
                    break;

                case (int)DistoSurveyEngineSettingIDs.InstrumentHeight:
                    objData = DistoMeasurementEngine.Settings.General.InstrumentHeight;
                    break;

                default:
                    throw new Exception("Setting not supported");
            }
        }

        #endregion

        #region General settings    

        [Serializable]
        [System.Xml.Serialization.XmlType(TypeName = "General")]
        public class GeneralSettings
        {
            [System.Xml.Serialization.XmlElement(ElementName = "SetupType")]
            private DistoSetupType m_eSetupType = DistoSetupType.Tripod;
            [System.Xml.Serialization.XmlElement(ElementName = "SetupConfiguration")]
            private DistoSetupConfig m_eSetupConfiguration = DistoSetupConfig.DistoOnRightSide;
            [System.Xml.Serialization.XmlElement(ElementName = "InstrumemtHeight")]
            private double m_dInstrumemtHeight = 1.2;

            public GeneralSettings()
            {
            }


            public DistoSetupType SetupType
            {
                get
                {
                    return m_eSetupType;
                }
                set
                {
                    m_eSetupType = value;
                }
            }

            public DistoSetupConfig SetupConfiguration
            {
                get
                {
                    return m_eSetupConfiguration;
                }
                set
                {
                    m_eSetupConfiguration = value;
                }
            }

            public double InstrumentHeight
            {
                get
                {
                    return m_dInstrumemtHeight;
                }
                set
                {
                    m_dInstrumemtHeight = value;
                }
            }
        }
        #endregion
    }
}
