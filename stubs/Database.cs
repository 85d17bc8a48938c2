// Stand-in for the Cymevio database library (not served by any package registry).
// The provider opens XML data files (a DataSet's XML) named by the connection string's
// Data Source; the drivers and servers of the other provider types can't be had, so those
// refuse to connect.
using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Cymevio.Framework.Data
{
    public class ConnectionData
    {
        public string DatabaseFile = string.Empty;
        public string ConnectionString = string.Empty;
        public bool IsConnected;
    }
}

namespace Cymevio.Framework.Query
{
    public enum QueryType { Sql, Json, Linq }
}

namespace Cymevio.Database.Provider
{
    public enum ProviderType { Xml, SqLite, MsSql, MsSql2005, MsSql2008, MsSql2012, MsExcel, MsAccess, Oracle }

    public enum Support
    {
        Database, Reports, Maintenance, Procedure, Table, View, PackGo, Relations, Search, SQLQuery,
        QueryBuilder, ImportData, ExportData, Csv, CodeFactory, XmlImport, RelationalDB
    }

    public class DatabaseProvider
    {
        private DataSet data;
        private string file = string.Empty;

        public DatabaseProvider(ProviderType providerType)
        {
            ProviderType = providerType;
        }

        public ProviderType ProviderType { get; private set; }

        public string ServerInfo { get { return file; } }

        /// <summary>
        /// The tables of the open file: name, columns and rows of each.
        /// </summary>
        public DataTable Tables { get; private set; }

        /// <summary>
        /// Reads the file named by Data Source; throws when it is missing or not a DataSet's XML.
        /// </summary>
        public void Connect(string connectionString, bool readData)
        {
            if (ProviderType != ProviderType.Xml)
                throw new NotSupportedException(ProviderType + " databases can't be opened here.");
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object source;
            if (!builder.TryGetValue("Data Source", out source) || !File.Exists((string)source))
                throw new FileNotFoundException("Database file not found.", source as string);
            var set = new DataSet();
            set.ReadXml((string)source);
            if (set.Tables.Count == 0)
                throw new InvalidDataException(source + " holds no tables.");
            data = set;
            file = (string)source;
        }

        public void ForceOpenConnection()
        {
        }

        public void LoadDatabaseList(bool reload)
        {
            var tables = new DataTable("Tables");
            tables.Columns.Add("Name", typeof(string));
            tables.Columns.Add("Columns", typeof(int));
            tables.Columns.Add("Rows", typeof(int));
            foreach (DataTable table in data.Tables)
                tables.Rows.Add(table.TableName, table.Columns.Count, table.Rows.Count);
            Tables = tables;
        }

        public void Disconnect()
        {
            data = null;
            Tables = null;
        }

        public string GetHostInformation()
        {
            return data == null ? "not connected" : "XML file " + file;
        }
    }
}

namespace Cymevio.Database.Provider.Data
{
    public class DbBaseData
    {
        public string Name;
    }

    public class DataSelectResult
    {
        public Guid Id;
        public DataTable Data;
    }
}
