/*
 * Runs read-only SQL queries through PetaPoco against a source expression fixed at construction,
 * and maps the rows to T. Each public query method checks its QueryParamater for null, opens a
 * fresh Database from the stored connection settings, turns the parameter into a SELECT … FROM …
 * WHERE … ORDER BY statement, and disposes the database when the call returns. Paged results are
 * copied into the library-neutral PageResult. A subclass fixes T to object for callers that need
 * untyped rows.
 */
using Happy.Infrastructure.ExtentionMethods;
using Happy.Query;
using PetaPoco;
using System.Collections.Generic;
using System.Linq;

namespace Happy.Infrastructure.PetaPoco
{
    /// <summary>
    /// 基于PetaPoco的查询服务实现
    /// </summary>
    public class PetaPocoQueryService<T> : IQueryService<T>
    {
        /// <summary>
        /// Set only by the named-connection constructor. When it is non-null, CreateDatabase uses
        /// it in place of the connection string and provider pair.
        /// </summary>
        private string _connectionStringName;
        private string _connectionString;
        private string _providerName;
        /// <summary>
        /// Inserted verbatim after FROM, so it can hold a table name or a joined source expression.
        /// </summary>
        private string _fromClause;

        public PetaPocoQueryService(string connectionStringName, string fromClause)
        {
            Check.MustNotNullAndNotWhiteSpace(connectionStringName, "connectionStringName");
            Check.MustNotNullAndNotWhiteSpace(fromClause, "fromClause");

            _connectionStringName = connectionStringName;
            _fromClause = fromClause;
        }

        public PetaPocoQueryService(string connectionString, string providerName, string fromClause)
        {
            Check.MustNotNullAndNotWhiteSpace(connectionString, "connectionString");
            Check.MustNotNullAndNotWhiteSpace(providerName, "providerName");
            Check.MustNotNullAndNotWhiteSpace(fromClause, "fromClause");

            _connectionString = connectionString;
            _providerName = providerName;
            _fromClause = fromClause;
        }

        public PageResult<T> Page(QueryParamater query, long page, long itemsPerPage)
        {
            Check.MustNotNull(query, "query");

            using (var database = CreateDatabase())
            {
                var sql = CreateSqlFromQuery(query);
                // PetaPoco's Page runs a count query and a page query from the same Sql. page and
                // itemsPerPage are passed to it without range checks.
                return CreatePageResult(database.Page<T>(page,itemsPerPage , sql));
            }
        }

        public IEnumerable<T> Fetch(QueryParamater query)
        {
            Check.MustNotNull(query, "query");

            using (var database = CreateDatabase())
            {
                var sql = CreateSqlFromQuery(query);
                // PetaPoco's Fetch returns a fully built list, so the rows stay usable after the
                // database is disposed at the end of the using block.
                return database.Fetch<T>(sql);
            }
        }

        public T SingleOrDefault(QueryParamater query)
        {
            Check.MustNotNull(query, "query");

            using (var database = CreateDatabase())
            {
                var sql = CreateSqlFromQuery(query);
                return database.SingleOrDefault<T>(sql);
            }
        }

        /// <summary>
        /// Uses the connection mode set by whichever constructor ran: the connection-string name if
        /// one was given, otherwise the explicit connection string and provider name.
        /// </summary>
        protected Database CreateDatabase()
        {
            if (_connectionStringName != null)
            {
                return new Database(_connectionStringName);
            }
            return new Database(_connectionString, _providerName);
        }

        private Sql CreateSqlFromQuery(QueryParamater query)
        {
            // Clauses are appended in SQL order. A null or empty Columns list falls back to all
            // columns, and blank where or order clauses are left out. Example: Columns
            // ["Id","Name"], WhereClause "Age > @0" with [18] and OrderClause "Name ASC" give
            // SELECT Id, Name FROM <fromClause> WHERE (Age > @0) ORDER BY Name ASC.
            var sql = Sql.Builder;
            // select

            if (query.Columns != null && query.Columns.Any())
            {
                // petapoco字段里不能带空格
                sql.Select(query.Columns.ToArray());
            }
            else
            {
                sql.Select("*");
            }

            // from
            sql.Append(string.Format("FROM {0}", _fromClause));

            // where
            if (!string.IsNullOrWhiteSpace(query.WhereClause))
            {
                // The @n placeholders are bound by position to WhereClauseParams, so their count
                // and order must match the clause.
                sql.Where(query.WhereClause, query.WhereClauseParams);
            }

            // order
            if (!string.IsNullOrWhiteSpace(query.OrderClause))
            {
                sql.OrderBy(query.OrderClause);
            }

            return sql;
        }

        /// <summary>
        /// Copies PetaPoco's page object field by field, so callers of IQueryService never see
        /// PetaPoco types.
        /// </summary>
        protected PageResult<T> CreatePageResult(Page<T> page)
        {
            return new PageResult<T>
            {
                CurrentPage = page.CurrentPage,
                Items = page.Items,
                ItemsPerPage = page.ItemsPerPage,
                TotalItems = page.TotalItems,
                TotalPages = page.TotalPages
            };
        }
    }

    /// <summary>
    /// 使用Object类型的基于PetaPoco的动态查询服务
    /// </summary>
    public class PetaPocoDynamicQueryService : PetaPocoQueryService<object>, IDynamicQueryService
    {
        public PetaPocoDynamicQueryService(string connectionStringName, string fromClause)
            : base(connectionStringName, fromClause)
        {
            
        }

        public PetaPocoDynamicQueryService(string connectionString, string providerName,
            string fromClause)
            : base(connectionString, providerName, fromClause)
        {

        }
    }
}
