// Stand-ins for the settings classes of the Cymevio libraries (not served by any package
// registry): plain XML-serializable holders of what FileMaster reads and writes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace Cymevio.Common.Framework.Settings
{
    [Serializable]
    public class EditorSettings
    {
        private Font font = new Font(FontFamily.GenericMonospace, 10F);

        public bool ShowEOLMarkers { get; set; }
        public bool ShowLineNumbers { get; set; }
        public bool ShowSpaces { get; set; }
        public bool ShowTabs { get; set; }

        [XmlIgnore]
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// The Font as text, so it can be kept in XML.
        /// </summary>
        [XmlElement("Font")]
        public string FontText
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font); }
            set { font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value); }
        }
    }
}

namespace Cymevio.Database.Data.Settings
{
    [Serializable]
    public class SqlExportSettings
    {
    }
}

namespace Cymevio.Database.Main.Data.Settings
{
    [Serializable]
    public class VisualizerSettings
    {
    }

    [Serializable]
    public class PackageExportSettings
    {
    }
}
