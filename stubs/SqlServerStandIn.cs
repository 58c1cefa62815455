// Stand-in for SQL Server under Entity Framework 6, which can't be had here: an EF6 provider whose
// SQL is written by EF's own SQL Server provider and rewritten for the private MariaDB
// (MySqlConnector), with the create/exists/delete database calls. Registered in the config files
// (invariant name Stubs.SqlServerStandIn). Only the rewrites that this project's statements need.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Stubs.SqlServerStandIn
{
    public sealed class MariaDbProviderServices : DbProviderServices
    {
        public static readonly MariaDbProviderServices Instance = new MariaDbProviderServices();

        private const string Token = "2008";

        private static DbProviderServices SqlServer
        {
            get { return SqlProviderServices.Instance; }
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Always 2008, without asking the server, unlike SqlProviderServices, which derives
            // the token from the server's version.
            return Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlServer.GetProviderManifest(Token);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = SqlServer.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            return new MariaDbCommandDefinition(Rewriter.Rewrite(command.CommandText), command.Parameters.Cast<DbParameter>().ToList());
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return Rewriter.Rewrite(SqlServer.CreateDatabaseScript(Token, storeItemCollection));
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // commandTimeout is ignored here and in the create and delete calls;
            // SqlProviderServices applies it to its commands.
            var name = new MySqlConnectionStringBuilder(connection.ConnectionString).Database;
            using (var server = OpenServer(connection))
            using (var command = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @name", server))
            {
                command.Parameters.AddWithValue("@name", name);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var name = new MySqlConnectionStringBuilder(connection.ConnectionString).Database;
            using (var server = OpenServer(connection))
            {
                new MySqlCommand("CREATE DATABASE `" + name + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci", server).ExecuteNonQuery();
            }
            using (var database = new MySqlConnection(connection.ConnectionString))
            {
                database.Open();
                foreach (var statement in DbCreateDatabaseScript(Token, storeItemCollection).Split(';').Where(x => x.Trim().Length > 0))
                {
                    new MySqlCommand(statement, database).ExecuteNonQuery();
                }
            }
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var name = new MySqlConnectionStringBuilder(connection.ConnectionString).Database;
            using (var server = OpenServer(connection))
            {
                new MySqlCommand("DROP DATABASE `" + name + "`", server).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A connection to the server with no database selected.
        /// </summary>
        private static MySqlConnection OpenServer(DbConnection connection)
        {
            var builder = new MySqlConnectionStringBuilder(connection.ConnectionString) { Database = string.Empty };
            var server = new MySqlConnection(builder.ConnectionString);
            server.Open();
            return server;
        }
    }

    internal sealed class MariaDbCommandDefinition : DbCommandDefinition
    {
        private readonly string _commandText;
        private readonly List<DbParameter> _parameters;

        public MariaDbCommandDefinition(string commandText, List<DbParameter> parameters)
        {
            _commandText = commandText;
            _parameters = parameters;
        }

        public override DbCommand CreateCommand()
        {
            var command = new MySqlCommand(_commandText);
            foreach (var prototype in _parameters)
            {
                var parameter = new MySqlParameter
                {
                    ParameterName = prototype.ParameterName,
                    DbType = prototype.DbType == DbType.DateTime2 ? DbType.DateTime : prototype.DbType,
                    Direction = prototype.Direction,
                    IsNullable = prototype.IsNullable,
                    Value = prototype.Value
                };
                // Size truncates an input string; only output parameters keep it.
                if (prototype.Direction != ParameterDirection.Input) parameter.Size = prototype.Size;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }

    /// <summary>
    /// Rewrites the T-SQL of EF's SQL Server provider for MariaDB.
    /// </summary>
    internal static class Rewriter
    {
        private static readonly Regex Literal = new Regex(@"N?'(?:[^']|'')*'");

        public static string Rewrite(string sql)
        {
            // String literals are cut out first, so the rules below never touch their text.
            var literals = new List<string>();
            sql = Literal.Replace(sql, m =>
            {
                literals.Add(m.Value.TrimStart('N').Replace(@"\", @"\\"));
                return "\u0001" + (literals.Count - 1) + "\u0002";
            });

            sql = sql.Replace("[dbo].", string.Empty);
            sql = Regex.Replace(sql, @"\bINSERT \[", "INSERT INTO [");
            sql = Regex.Replace(sql, @"\bDELETE \[", "DELETE FROM [");
            sql = Regex.Replace(sql, @"cast\(([01]) as bit\)", "$1", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bAS int\)", "AS SIGNED)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bAS nvarchar\(max\)\)", "AS CHAR)", RegexOptions.IgnoreCase);
            // Column types of the DDL.
            sql = sql.Replace("[uniqueidentifier]", "char(36)").Replace("[nvarchar](max)", "longtext")
                .Replace("[varbinary](max)", "longblob").Replace("[bit]", "tinyint(1)").Replace("[datetime]", "datetime(3)");
            sql = Regex.Replace(sql, @"\[nvarchar\]\((\d+)\)", "varchar($1)");
            sql = Regex.Replace(sql, @"\[(int|bigint|smallint|tinyint|float|real|decimal)\]", "$1");
            sql = Regex.Replace(sql, @"\[([^\]]+)\]", "`$1`");
            sql = MoveTop(sql);

            return Regex.Replace(sql, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// SELECT TOP (n) ... becomes SELECT ... LIMIT n, at the end of the same nesting level.
        /// </summary>
        private static string MoveTop(string sql)
        {
            Match top;
            // SqlProviderServices writes TOP (n) after SELECT, but MariaDB wants LIMIT n after the
            // query, so (SELECT TOP (2) a FROM t) x becomes (SELECT a FROM t LIMIT 2 ) x: the scan
            // stops at the first ')' that closes a parenthesis opened before TOP, or at the end of
            // the text.
            while ((top = Regex.Match(sql, @"\bTOP \((\d+)\) ")).Success)
            {
                var builder = new StringBuilder(sql).Remove(top.Index, top.Length);
                int depth = 0, end = top.Index;
                for (; end < builder.Length; end++)
                {
                    if (builder[end] == '(') depth++;
                    else if (builder[end] == ')' && --depth < 0) break;
                }
                builder.Insert(end, " LIMIT " + top.Groups[1].Value + " ");
                sql = builder.ToString();
            }
            return sql;
        }
    }
}
