using System.Xml.Serialization;

using Cymevio.FileMaster.Main.Data.Settings;
using Cymevio.FileMaster.Main.Data.Db;

namespace Cymevio.FileMaster.Main.Logic
{
   /// <summary>
   /// Settings at startup are handled by ConfigManager, a separate class.
   /// </summary>
   public  class ConfigurationManager
    {
    }
}
