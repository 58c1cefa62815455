// Stand-in for DatabaseSchemaReader, which no registry serves here: DatabaseReader.ReadAll reads
// the tables, views, columns and foreign keys of the connection string's database from
// information_schema on the MariaDB that stands in for SQL Server (MySqlConnector). CHAR(36)
// columns, SQL Server's uniqueidentifier there, read as Guid; BIT(1) and TINYINT(1) as Boolean. Only
// the members 019 and 020 call.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DatabaseSchemaReader.DataSchema;
using MySqlConnector;

namespace DatabaseSchemaReader
{
    public class DatabaseReader
    {
        private readonly string _connectionString;

        /// <summary>
        /// The provider name is the one the caller's database was written for; the server is read as MariaDB.
        /// </summary>
        public DatabaseReader(string connectionString, string providerName)
        {
            // providerName is not kept, so nothing here depends on it; the library uses it to
            // choose the ADO.NET provider and the SQL it reads the schema with.
            _connectionString = connectionString;
        }

        public DatabaseSchema ReadAll()
        {
            var schema = new DatabaseSchema();
            using (var connection = new MySqlConnection(_connectionString))
            {
                connection.Open();
                var tables = new Dictionary<string, DatabaseTable>();
                Read(connection, "SELECT TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() ORDER BY TABLE_NAME", r =>
                {
                    bool isView = r.GetString(2) == "VIEW";
                    var table = isView ? new DatabaseView() : new DatabaseTable();
                    table.SchemaOwner = r.GetString(0);
                    table.Name = r.GetString(1);
                    tables.Add(table.Name, table);
                    if (isView) schema.Views.Add((DatabaseView)table); else schema.Tables.Add(table);
                });
                Read(connection, "SELECT TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, COLUMN_TYPE, " +
                    "CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, DATETIME_PRECISION, COLUMN_KEY, EXTRA " +
                    "FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() ORDER BY TABLE_NAME, ORDINAL_POSITION", r =>
                {
                    string key = r.GetString(11);
                    var column = new DatabaseColumn
                    {
                        TableName = r.GetString(0),
                        Name = r.GetString(1),
                        NetName = r.GetString(1),
                        Ordinal = Convert.ToInt32(r.GetValue(2)),
                        DefaultValue = r.IsDBNull(3) ? null : r.GetString(3),
                        Nullable = r.GetString(4) == "YES",
                        DbDataType = r.GetString(5),
                        DataType = DataType.Create(r.GetString(5), r.GetString(6)),
                        Length = r.IsDBNull(7) ? (int?)null : (int)Math.Min(int.MaxValue, Convert.ToInt64(r.GetValue(7))),
                        Precision = r.IsDBNull(8) ? (int?)null : Convert.ToInt32(r.GetValue(8)),
                        Scale = r.IsDBNull(9) ? (int?)null : Convert.ToInt32(r.GetValue(9)),
                        DateTimePrecision = r.IsDBNull(10) ? (int?)null : Convert.ToInt32(r.GetValue(10)),
                        IsPrimaryKey = key == "PRI",
                        IsUniqueKey = key == "UNI",
                        IsIndexed = key.Length > 0,
                        IsIdentity = r.GetString(12).Contains("auto_increment")
                    };
                    if (column.IsIdentity)
                    {
                        // Seed and increment are always 1 here, whatever AUTO_INCREMENT start the
                        // table has; the library's SQL Server reader takes both from the server.
                        column.IdentitySeed = 1;
                        column.IdentityIncrement = 1;
                    }
                    tables[column.TableName].Columns.Add(column);
                });
                Read(connection, "SELECT k.TABLE_NAME, k.CONSTRAINT_NAME, k.COLUMN_NAME, k.REFERENCED_TABLE_NAME, r.UPDATE_RULE, r.DELETE_RULE, r.UNIQUE_CONSTRAINT_NAME " +
                    "FROM information_schema.KEY_COLUMN_USAGE k JOIN information_schema.REFERENTIAL_CONSTRAINTS r " +
                    "ON r.CONSTRAINT_SCHEMA = k.CONSTRAINT_SCHEMA AND r.CONSTRAINT_NAME = k.CONSTRAINT_NAME " +
                    "WHERE k.TABLE_SCHEMA = DATABASE() ORDER BY k.TABLE_NAME, k.CONSTRAINT_NAME, k.ORDINAL_POSITION", r =>
                {
                    var table = tables[r.GetString(0)];
                    var foreignKey = table.ForeignKeys.FirstOrDefault(x => x.Name == r.GetString(1));
                    if (foreignKey == null)
                    {
                        foreignKey = new DatabaseConstraint
                        {
                            ConstraintType = ConstraintType.ForeignKey,
                            TableName = table.Name,
                            Name = r.GetString(1),
                            RefersToTable = r.GetString(3),
                            UpdateRule = r.GetString(4),
                            DeleteRule = r.GetString(5),
                            RefersToConstraint = r.GetString(6)
                        };
                        table.ForeignKeys.Add(foreignKey);
                    }
                    foreignKey.Columns.Add(r.GetString(2));
                    var column = table.Columns.Single(x => x.Name == r.GetString(2));
                    column.IsForeignKey = true;
                    column.ForeignKeyTableName = foreignKey.RefersToTable;
                });
            }
            return schema;
        }

        private static void Read(MySqlConnection connection, string sql, Action<DbDataReader> row)
        {
            using (var command = new MySqlCommand(sql, connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read()) row(reader);
            }
        }
    }
}

namespace DatabaseSchemaReader.DataSchema
{
    public class DatabaseSchema
    {
        public DatabaseSchema()
        {
            Tables = new List<DatabaseTable>();
            Views = new List<DatabaseView>();
        }

        public List<DatabaseTable> Tables { get; private set; }
        public List<DatabaseView> Views { get; private set; }
    }

    public class DatabaseTable
    {
        public DatabaseTable()
        {
            Columns = new List<DatabaseColumn>();
            ForeignKeys = new List<DatabaseConstraint>();
        }

        public string Name { get; set; }
        public string SchemaOwner { get; set; }
        public List<DatabaseColumn> Columns { get; private set; }
        public List<DatabaseConstraint> ForeignKeys { get; private set; }
    }

    public class DatabaseView : DatabaseTable
    {
    }

    public class DatabaseColumn
    {
        public DataType DataType { get; set; }
        public int? DateTimePrecision { get; set; }
        public string DbDataType { get; set; }
        public string DefaultValue { get; set; }
        public string ForeignKeyTableName { get; set; }
        public long IdentityIncrement { get; set; }
        public long IdentitySeed { get; set; }
        public bool IsForeignKey { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsIndexed { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsUniqueKey { get; set; }
        public int? Length { get; set; }
        public string Name { get; set; }
        public string NetName { get; set; }
        public bool Nullable { get; set; }
        public int Ordinal { get; set; }
        public int? Precision { get; set; }
        public int? Scale { get; set; }
        public string TableName { get; set; }
    }

    public enum ConstraintType { PrimaryKey, ForeignKey, UniqueKey, Check }

    public class DatabaseConstraint
    {
        public DatabaseConstraint()
        {
            Columns = new List<string>();
        }

        public List<string> Columns { get; private set; }
        public ConstraintType ConstraintType { get; set; }
        public string DeleteRule { get; set; }
        public string Expression { get; set; }
        public string Name { get; set; }
        public string RefersToConstraint { get; set; }
        public string RefersToTable { get; set; }
        public string TableName { get; set; }
        public string UpdateRule { get; set; }
    }

    public class DataType
    {
        private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>
        {
            { "tinyint", typeof(byte) }, { "smallint", typeof(short) }, { "mediumint", typeof(int) }, { "int", typeof(int) },
            { "bigint", typeof(long) }, { "decimal", typeof(decimal) }, { "float", typeof(float) }, { "double", typeof(double) },
            { "date", typeof(DateTime) }, { "datetime", typeof(DateTime) }, { "timestamp", typeof(DateTime) }, { "time", typeof(TimeSpan) },
            { "binary", typeof(byte[]) }, { "varbinary", typeof(byte[]) }, { "blob", typeof(byte[]) }, { "longblob", typeof(byte[]) }
        };

        private static readonly Dictionary<Type, string> CSharpNames = new Dictionary<Type, string>
        {
            { typeof(byte), "byte" }, { typeof(short), "short" }, { typeof(int), "int" }, { typeof(long), "long" }, { typeof(decimal), "decimal" },
            { typeof(float), "float" }, { typeof(double), "double" }, { typeof(bool), "bool" }, { typeof(string), "string" }, { typeof(byte[]), "byte[]" }
        };

        public bool IsDateTime { get; private set; }
        public bool IsFloat { get; private set; }
        public bool IsInt { get; private set; }
        public bool IsNumeric { get; private set; }
        public bool IsString { get; private set; }
        public string NetDataType { get; private set; }
        public string NetDataTypeCSharpName { get; private set; }
        public string TypeName { get; private set; }

        internal static DataType Create(string typeName, string columnType)
        {
            Type type;
            if (columnType == "tinyint(1)" || columnType == "bit(1)") type = typeof(bool);
            else if (columnType == "char(36)") type = typeof(Guid);
            else if (!Types.TryGetValue(typeName, out type)) type = typeof(string);
            string csharpName;
            return new DataType
            {
                TypeName = typeName,
                NetDataType = type.FullName,
                NetDataTypeCSharpName = CSharpNames.TryGetValue(type, out csharpName) ? csharpName : type.Name,
                IsDateTime = type == typeof(DateTime),
                IsFloat = type == typeof(float) || type == typeof(double),
                IsInt = type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(long),
                IsNumeric = type == typeof(decimal),
                IsString = type == typeof(string)
            };
        }
    }
}
