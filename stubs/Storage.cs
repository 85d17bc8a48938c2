// Stand-in for the Cymevio storage library (not served by any package registry): keeps stored
// objects by Id and writes them all to one XML file in the user's application-data folder, where
// the next run reads them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Cymevio.Common.Utility
{
    public static class ApiKey
    {
        /// <summary>
        /// The same text always gives the same Guid: the MD5 of its UTF-8 bytes.
        /// </summary>
        public static Guid Hash(string text)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }
}

namespace Cymevio.Common.Framework.Data
{
    [Serializable]
    public class BaseStorageData
    {
        public Guid Id { get; set; }
    }

    public class StorageManager
    {
        private Dictionary<Guid, string> stored;

        public string StorageFile = Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cymevio"), "Storage.xml");

        public void StoreData<T>(T data) where T : BaseStorageData
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, data);
                Stored[data.Id] = writer.ToString();
            }
        }

        /// <summary>
        /// Null when nothing is stored under the Id.
        /// </summary>
        public T GetData<T>(Guid id) where T : BaseStorageData
        {
            string xml;
            if (!Stored.TryGetValue(id, out xml)) return null;
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public void SaveStorage()
        {
            var root = new XElement("Storage");
            foreach (var entry in Stored)
                root.Add(new XElement("Item", new XAttribute("Id", entry.Key), entry.Value));
            Directory.CreateDirectory(Path.GetDirectoryName(StorageFile));
            root.Save(StorageFile);
        }

        private Dictionary<Guid, string> Stored
        {
            get
            {
                if (stored != null) return stored;
                stored = new Dictionary<Guid, string>();
                if (File.Exists(StorageFile))
                    foreach (var item in XElement.Load(StorageFile).Elements("Item"))
                        stored[(Guid)item.Attribute("Id")] = item.Value;
                return stored;
            }
        }
    }
}
