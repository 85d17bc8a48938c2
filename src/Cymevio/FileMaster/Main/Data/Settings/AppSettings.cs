/*
 * A serializable settings object for XML storage that holds the recently used file list, the SQL
 * export settings and the visualizer settings. Each starts as a new instance, so none is null
 * right after construction.
 */
namespace Cymevio.FileMaster.Main.Data.Settings {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using Cymevio.Common.Framework.Data;
    using Cymevio.Common.Utility;
    using Cymevio.Database.Data.Settings;
    using Cymevio.Database.Main.Data.Settings;

    [Serializable]
    [XmlRoot("AppSetings")]
    public class AppSettings : BaseStorageData {
        private List<string> lastUsedFiles = new List<string>();
        private SqlExportSettings sqlExportSettings = new SqlExportSettings();
        private VisualizerSettings visSettings = new VisualizerSettings();

        public AppSettings() {
            // The Id is derived from hashing a constant name; the hash's string form must parse as
            // a Guid, or the Guid constructor throws a FormatException.
            Id = new Guid(ApiKey.Hash("AppSettings").ToString());
        }

        public List<string> LastUsedFiles {
            get { return lastUsedFiles; }
            set { lastUsedFiles = value; }
        }

        [Category("SqlExport")]
        public SqlExportSettings SqlExportSettings {
            get { return sqlExportSettings; }
            set { sqlExportSettings = value; }
        }

        [Category("Visualizer")]
        public VisualizerSettings VisSettings {
            get { return visSettings; }
            set { visSettings = value; }
        }
    }
}
