using System;


using Cymevio.Common.Utility;
using Cymevio.Common.Database.Data;
using Cymevio.Common.Database.Provider;
using Cymevio.Common.Framework.Core;
using Cymevio.Common.Utility.Dto;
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

        private AppConfig _appConfig;
        private AppSettings _appSettings;
        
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
        /// AppSettings.
        /// </summary>
        public void SaveSetting()
        {
            StoreData<AppSettings>(AppSettings);
            SaveStorage();
        }

        /// <summary>
        /// Looks up the stored copy by the current AppSettings.Id, so AppSettings must be non-null
        /// first. If nothing is found, the current object is kept.
        /// </summary>
        public void ReadSetting()
        {
            AppSettings appSettings = GetData<AppSettings>(AppSettings.Id);

            if (appSettings != null)
                AppSettings = appSettings;
        }
    }
}
