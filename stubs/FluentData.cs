// Stand-in for FluentData, which no registry serves here: the members that Happy.Data.FluentData
// and its tests call, on ADO.NET with MySqlConnector against the MariaDB that stands in for SQL Server
// (SqlServerProvider therefore opens a MySqlConnection). Positional parameters are named @0, @1, ...;
// a list parameter stands for its items (in(@0) becomes in(@0_0, @0_1, ...)); Paging's page counts from 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace FluentData
{
    public enum DataTypes { Object, String, Int16, Int32, Int64, DateTime, Decimal, Guid, Boolean, Single, Double }

    public enum DbCommandTypes { Text, StoredProcedure }

    public enum ParameterDirection { Input, Output, InputOutput, ReturnValue }

    public interface IDbProvider
    {
        DbConnection CreateConnection(string connectionString);
    }

    public sealed class SqlServerProvider : IDbProvider
    {
        public DbConnection CreateConnection(string connectionString)
        {
            return new MySqlConnection(connectionString);
        }
    }

    public sealed class ConnectionEventArgs : EventArgs
    {
        internal ConnectionEventArgs(System.Data.IDbConnection connection) { Connection = connection; }
        public System.Data.IDbConnection Connection { get; private set; }
    }

    public sealed class CommandEventArgs : EventArgs
    {
        internal CommandEventArgs(System.Data.IDbCommand command) { Command = command; }
        public System.Data.IDbCommand Command { get; private set; }
    }

    public sealed class ErrorEventArgs : EventArgs
    {
        internal ErrorEventArgs(System.Data.IDbCommand command, Exception exception) { Command = command; Exception = exception; }
        public System.Data.IDbCommand Command { get; private set; }
        public Exception Exception { get; private set; }
    }

    public interface IDbContext : IDisposable
    {
        IDbContext ConnectionStringName(string connectionStringName, IDbProvider provider);
        IDbCommand Sql(string sql, params object[] parameters);
        ISelectBuilder<TEntity> Select<TEntity>(string columns);
        IDbContext OnConnectionOpening(Action<ConnectionEventArgs> action);
        IDbContext OnConnectionOpened(Action<ConnectionEventArgs> action);
        IDbContext OnConnectionClosed(Action<ConnectionEventArgs> action);
        IDbContext OnExecuting(Action<CommandEventArgs> action);
        IDbContext OnExecuted(Action<CommandEventArgs> action);
        IDbContext OnError(Action<ErrorEventArgs> action);
    }

    public interface IDbCommand
    {
        IDbCommand Parameters(params object[] parameters);
        IDbCommand Parameter(string name, object value, DataTypes parameterType = DataTypes.Object, ParameterDirection direction = ParameterDirection.Input, int size = 0);
        IDbCommand ParameterOut(string name, DataTypes parameterType, int size = 0);
        IDbCommand CommandType(DbCommandTypes commandType);
        TParameterType ParameterValue<TParameterType>(string outputParameterName);
        TEntity QuerySingle<TEntity>();
        List<TEntity> QueryMany<TEntity>();
    }

    public interface ISelectBuilder<TEntity>
    {
        ISelectBuilder<TEntity> From(string sql);
        ISelectBuilder<TEntity> Where(string sql);
        ISelectBuilder<TEntity> OrderBy(string sql);
        ISelectBuilder<TEntity> Parameters(params object[] parameters);
        ISelectBuilder<TEntity> Paging(int currentPage, int itemsPerPage);
        List<TEntity> QueryMany();
    }

    public class DbContext : IDbContext
    {
        internal string ConnectionString;
        internal IDbProvider Provider;
        internal Action<ConnectionEventArgs> Opening = x => { }, Opened = x => { }, Closed = x => { };
        internal Action<CommandEventArgs> Executing = x => { }, Executed = x => { };
        internal Action<ErrorEventArgs> Error = x => { };

        public IDbContext ConnectionStringName(string connectionStringName, IDbProvider provider)
        {
            ConnectionString = ConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString;
            Provider = provider;
            return this;
        }

        public IDbCommand Sql(string sql, params object[] parameters)
        {
            return new DbCommand(this, sql).Parameters(parameters);
        }

        public ISelectBuilder<TEntity> Select<TEntity>(string columns)
        {
            return new SelectBuilder<TEntity>(this, columns);
        }

        public IDbContext OnConnectionOpening(Action<ConnectionEventArgs> action) { Opening += action; return this; }
        public IDbContext OnConnectionOpened(Action<ConnectionEventArgs> action) { Opened += action; return this; }
        public IDbContext OnConnectionClosed(Action<ConnectionEventArgs> action) { Closed += action; return this; }
        public IDbContext OnExecuting(Action<CommandEventArgs> action) { Executing += action; return this; }
        public IDbContext OnExecuted(Action<CommandEventArgs> action) { Executed += action; return this; }
        public IDbContext OnError(Action<ErrorEventArgs> action) { Error += action; return this; }

        /// <summary>
        /// Empty, since each query in this stub opens and closes its own connection; FluentData's
        /// Dispose closes the shared connection when one is in use.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal sealed class SelectBuilder<TEntity> : ISelectBuilder<TEntity>
    {
        private readonly DbContext _context;
        private readonly string _columns;
        private string _from, _where, _orderBy;
        private int? _limit, _offset;
        private object[] _parameters = new object[0];

        public SelectBuilder(DbContext context, string columns) { _context = context; _columns = columns; }

        public ISelectBuilder<TEntity> From(string sql) { _from = sql; return this; }
        public ISelectBuilder<TEntity> Where(string sql) { _where = sql; return this; }
        public ISelectBuilder<TEntity> OrderBy(string sql) { _orderBy = sql; return this; }
        public ISelectBuilder<TEntity> Parameters(params object[] parameters) { _parameters = parameters; return this; }

        public ISelectBuilder<TEntity> Paging(int currentPage, int itemsPerPage)
        {
            _limit = itemsPerPage;
            // Paging(2, 10) gives LIMIT 10 OFFSET 20, the third page; FluentData takes 1 for its
            // first page, so there the same call gives the second.
            _offset = currentPage * itemsPerPage;
            return this;
        }

        public List<TEntity> QueryMany()
        {
            // Paging becomes MariaDB's LIMIT/OFFSET with two named parameters, where FluentData's
            // SQL Server provider wraps the query in ROW_NUMBER() OVER the ORDER BY.
            string sql = "SELECT " + _columns + " FROM " + _from
                + (string.IsNullOrEmpty(_where) ? "" : " WHERE " + _where)
                + (string.IsNullOrEmpty(_orderBy) ? "" : " ORDER BY " + _orderBy)
                + (_limit.HasValue ? " LIMIT @pagingLimit OFFSET @pagingOffset" : "");
            var command = _context.Sql(sql, _parameters);
            if (_limit.HasValue) command.Parameter("pagingLimit", _limit.Value).Parameter("pagingOffset", _offset.Value);
            return command.QueryMany<TEntity>();
        }
    }

    internal sealed class DbCommand : IDbCommand
    {
        private readonly DbContext _context;
        private readonly List<Tuple<string, object, DataTypes, ParameterDirection, int>> _parameters = new List<Tuple<string, object, DataTypes, ParameterDirection, int>>();
        private System.Data.CommandType _commandType = System.Data.CommandType.Text;
        private string _sql;
        private DbParameterCollection _executed;
        private int _position;

        public DbCommand(DbContext context, string sql) { _context = context; _sql = sql; }

        public IDbCommand Parameters(params object[] parameters)
        {
            foreach (var value in parameters ?? new object[0])
            {
                string name = (_position++).ToString();
                var items = value is IEnumerable && !(value is string) && !(value is byte[]) ? ((IEnumerable)value).Cast<object>().ToList() : null;
                if (items == null)
                {
                    Parameter(name, value);
                    continue;
                }
                // The list's placeholder stands for one parameter per item.
                var names = items.Select((x, i) => "@" + name + "_" + i).ToList();
                _sql = Regex.Replace(_sql, "@" + name + @"(?!\w)", names.Count == 0 ? "NULL" : string.Join(", ", names));
                for (int i = 0; i < items.Count; i++) Parameter(names[i].Substring(1), items[i]);
            }
            return this;
        }

        public IDbCommand Parameter(string name, object value, DataTypes parameterType = DataTypes.Object, ParameterDirection direction = ParameterDirection.Input, int size = 0)
        {
            _parameters.Add(Tuple.Create(name, value, parameterType, direction, size));
            return this;
        }

        public IDbCommand ParameterOut(string name, DataTypes parameterType, int size = 0)
        {
            return Parameter(name, null, parameterType, ParameterDirection.Output, size);
        }

        public IDbCommand CommandType(DbCommandTypes commandType)
        {
            _commandType = commandType == DbCommandTypes.StoredProcedure ? System.Data.CommandType.StoredProcedure : System.Data.CommandType.Text;
            return this;
        }

        public TParameterType ParameterValue<TParameterType>(string outputParameterName)
        {
            return (TParameterType)Map.Convert(_executed[outputParameterName].Value, typeof(TParameterType));
        }

        public TEntity QuerySingle<TEntity>()
        {
            return Read<TEntity>(true).FirstOrDefault();
        }

        public List<TEntity> QueryMany<TEntity>()
        {
            return Read<TEntity>(false);
        }

        private List<TEntity> Read<TEntity>(bool single)
        {
            using (var connection = _context.Provider.CreateConnection(_context.ConnectionString))
            {
                _context.Opening(new ConnectionEventArgs(connection));
                connection.Open();
                _context.Opened(new ConnectionEventArgs(connection));
                var command = CreateCommand(connection);
                try
                {
                    _context.Executing(new CommandEventArgs(command));
                    var result = new List<TEntity>();
                    using (var reader = command.ExecuteReader())
                    {
                        while ((!single || result.Count == 0) && reader.Read())
                        {
                            result.Add(Map.Row<TEntity>(reader));
                        }
                    }
                    _executed = command.Parameters;
                    _context.Executed(new CommandEventArgs(command));
                    return result;
                }
                catch (Exception ex)
                {
                    _context.Error(new ErrorEventArgs(command, ex));
                    throw;
                }
                finally
                {
                    connection.Close();
                    _context.Closed(new ConnectionEventArgs(connection));
                }
            }
        }

        private System.Data.Common.DbCommand CreateCommand(DbConnection connection)
        {
            var command = connection.CreateCommand();
            command.CommandText = _sql;
            command.CommandType = _commandType;
            foreach (var item in _parameters)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = item.Item1;
                parameter.Value = item.Item2 ?? DBNull.Value;
                if (item.Item3 != DataTypes.Object) parameter.DbType = (System.Data.DbType)Enum.Parse(typeof(System.Data.DbType), item.Item3.ToString());
                parameter.Direction = (System.Data.ParameterDirection)Enum.Parse(typeof(System.Data.ParameterDirection), item.Item4.ToString());
                if (item.Item4 != ParameterDirection.Input && item.Item5 > 0) parameter.Size = item.Item5;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }

    internal static class Map
    {
        /// <summary>
        /// A scalar type takes the first column; any other type gets each column in the property of the same name.
        /// </summary>
        public static TEntity Row<TEntity>(DbDataReader reader)
        {
            Type type = typeof(TEntity);
            if (type.IsValueType || type == typeof(string))
            {
                return (TEntity)Convert(reader.GetValue(0), type);
            }
            var entity = Activator.CreateInstance<TEntity>();
            // A column with no writable public property of the same name, matched ignoring case,
            // is skipped silently; FluentData's automapper throws unless told to ignore such
            // failures, and it also fills nested properties from underscored column names.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var property = type.GetProperty(reader.GetName(i), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(entity, Convert(reader.GetValue(i), property.PropertyType));
                }
            }
            return entity;
        }

        public static object Convert(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull) return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value)) return value;
            if (target == typeof(Guid)) return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            if (target.IsEnum) return Enum.ToObject(target, value);
            return System.Convert.ChangeType(value, target);
        }
    }
}
