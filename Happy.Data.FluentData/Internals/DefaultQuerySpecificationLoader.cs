/*
 * Runs query specifications as SQL text on a FluentData context. Each method gets a table name,
 * WHERE clause and parameters for the specification from WhereClauseInfo, then runs a SELECT built
 * from them. Paging goes through FluentData's select builder with an ORDER BY taken from a single
 * member expression, followed by a separate COUNT query for the total. No state is kept besides
 * the context, so one loader can serve many specifications.
 */
using FluentData;
using Happy.Queries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Happy.Data.FluentData.Internals
{
    /// <summary>
    /// FluentData 的默认的查询规格指令加载器。
    /// </summary>
    /// <typeparam name="TView">视图类型。</typeparam>
    internal class DefaultQuerySpecificationLoader<TView> : IQuerySpecificationLoader<TView>
    {
        #region 构造函数

        /// <summary>
        /// 构造一个查询加载器实例。
        /// </summary>
        /// <param name="dbContext">查询来源。</param>
        public DefaultQuerySpecificationLoader(IDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        #endregion

        #region 方法定义

        /// <summary>
        /// 获取数量。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>数量。</returns>
        public int GetCount(IQuerySpecification<TView> querySpecification)
        {
            // The specification is translated again on every call, and the same WHERE clause and
            // parameters are used by GetFirst and GetMatched.
            WhereClauseInfo whereClauseInfo = WhereClauseInfo.Create(querySpecification.Specification);
            return _dbContext.Sql(string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", whereClauseInfo.TableName, whereClauseInfo.WhereClause))
                .Parameters(whereClauseInfo.Parameters)
                .QuerySingle<int>();
        }

        /// <summary>
        /// 获取第一项。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>第一项。</returns>
        public TView GetFirst(IQuerySpecification<TView> querySpecification)
        {
            WhereClauseInfo whereClauseInfo = WhereClauseInfo.Create(querySpecification.Specification);
            // Uses the same table and WHERE as GetCount, but selects whole rows and maps one of
            // them to TView.
            return _dbContext.Sql(string.Format("SELECT * FROM {0} WHERE {1}", whereClauseInfo.TableName, whereClauseInfo.WhereClause))
                .Parameters(whereClauseInfo.Parameters)
                .QuerySingle<TView>();
        }

        /// <summary>
        /// 获取匹配的所有项。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>匹配的项。</returns>
        public IEnumerable<TView> GetMatched(IQuerySpecification<TView> querySpecification)
        {
            WhereClauseInfo whereClauseInfo = WhereClauseInfo.Create(querySpecification.Specification);
            return _dbContext.Sql(string.Format("SELECT * FROM {0} WHERE {1}", whereClauseInfo.TableName, whereClauseInfo.WhereClause))
                .Parameters(whereClauseInfo.Parameters)
                .QueryMany<TView>();
        }

        /// <summary>
        /// 获取匹配的分页项。
        /// </summary>
        /// <typeparam name="TProperty">排序属性的类型。</typeparam>
        /// <param name="querySpecification">查询规格指令。</param>
        /// <param name="orderBy">指定排序的字段。</param>
        /// <param name="isOrderByAsc">是否升序排列。</param>
        /// <param name="page">指定第页（从 0 开始）。</param>
        /// <param name="limit">指定每页大小。</param>
        /// <returns>匹配的分页项。</returns>
        public PageResult<TView> GetPaged<TProperty>(IQuerySpecification<TView> querySpecification, Expression<Func<TView, TProperty>> orderBy, bool isOrderByAsc, int page, int limit)
        {
            WhereClauseInfo whereClauseInfo = WhereClauseInfo.Create(querySpecification.Specification);
            // Page is zero-based and limit is the page size; the Paging call turns them into the
            // SQL for skipping and taking rows.
            List<TView> views = _dbContext.Select<TView>("*")
                .From(whereClauseInfo.TableName)
                .Where(whereClauseInfo.WhereClause)
                .Parameters(whereClauseInfo.Parameters)
                .OrderBy(GetOrderByClause(orderBy, isOrderByAsc))
                .Paging(page, limit)
                .QueryMany();
            // The total comes from a second, separate COUNT query, which rebuilds the WHERE clause
            // from the same specification, so it counts all matches, not just this page.
            int total = GetCount(querySpecification);
            return new PageResult<TView>()
            {
                Views = views,
                Page = page,
                Limit = limit,
                Total = total
            };
        }

        /// <summary>
        /// 获取排序子句。
        /// </summary>
        /// <typeparam name="TProperty">排序属性类型。</typeparam>
        /// <param name="orderBy">指定排序的属性。</param>
        /// <param name="isOrderByAsc">是否正序，否则为逆序。</param>
        /// <returns>排序子句。</returns>
        private string GetOrderByClause<TProperty>(Expression<Func<TView, TProperty>> orderBy, bool isOrderByAsc)
        {
            // Only a direct member body is accepted. x => x.CreatedAt with isOrderByAsc false
            // gives CreatedAt DESC, but a body wrapped in a conversion, as when TProperty is
            // object for an int member, is not a MemberExpression and is rejected.
            MemberExpression bodyExpression = orderBy.Body as MemberExpression;
            if (bodyExpression == null)
            {
                throw new NotSupportedException(Messages.Error_OrderByClauseNotSupported);
            }
            // Like the WHERE clause, the member name is used directly as the column name.
            return string.Format("{0} {1}", bodyExpression.Member.Name, isOrderByAsc ? "ASC" : "DESC");
        }

        #endregion

        #region 字段定义
        readonly IDbContext _dbContext;
        #endregion
    }
}
