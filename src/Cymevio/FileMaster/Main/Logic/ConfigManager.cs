using System;
using System.IO;
using System.Xml.Serialization;


using Cymevio.Common.Utility;
using System.Net.Mail;
using Cymevio.Common.Framework.Data;
using Cymevio.FileMaster.Main.Data.Settings;

namespace Cymevio.FileMaster.Main.Logic
{
    /// <summary>
    /// Holds the application config and settings and saves the settings through the StorageManager
    /// base.
    /// </summary>
    public class ConfigManager : StorageManager
    {
        public string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\FileMaster";
        public static string reportSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\FileMaster\Report Settings.akk";

        private AppConfig _appConfig = new AppConfig();
        private AppSettings _appSettings = new AppSettings();
        
        public AppConfig Config
        {
            get
            {
                return _appConfig;
            }
            set
            {
                _appConfig = value;
            }
        }

        private string ConfigFile
        {
            get
            {
                return Path.Combine(folderPath, "AppConfig.xml");
            }
        }

        public AppSettings AppSettings
        {
            get
            {
                return _appSettings;
            }
            set
            {
                _appSettings = value;
            }
        }

        /// <summary>
        /// The settings are stored before SaveStorage runs, so the save includes the current
        /// AppSettings. The config goes to its own XML file in folderPath.
        /// </summary>
        public void SaveSetting()
        {
            StoreData<AppSettings>(AppSettings);
            SaveStorage();

            Directory.CreateDirectory(folderPath);
            using (StreamWriter writer = new StreamWriter(ConfigFile))
                new XmlSerializer(typeof(AppConfig)).Serialize(writer, Config);
        }

        /// <summary>
        /// Looks up the stored copy by the current AppSettings.Id, so AppSettings must be non-null
        /// first. If nothing is found, the current object is kept.
        /// Without its XML file in folderPath, the config is kept too.
        /// </summary>
        public void ReadSetting()
        {
            AppSettings appSettings = GetData<AppSettings>(AppSettings.Id);

            if (appSettings != null)
                AppSettings = appSettings;

            if (File.Exists(ConfigFile))
                using (StreamReader reader = new StreamReader(ConfigFile))
                    Config = (AppConfig)new XmlSerializer(typeof(AppConfig)).Deserialize(reader);
        }
    }
}
