/*
 * Declares an empty public class with no members.
 */
using System.Xml.Serialization;

using Cymevio.FileMaster.Main.Data.Settings;

namespace Cymevio.FileMaster.Main.Logic
{
   public  class ConfigurationManager
    {
    }
}
