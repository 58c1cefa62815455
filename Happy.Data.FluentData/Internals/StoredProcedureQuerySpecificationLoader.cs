/*
 * Runs a specification as a stored procedure named after the specification's runtime class. In
 * parameters and typed out parameters come from properties the specification reports. Returned
 * rows are then filtered in memory with the specification's compiled predicate, and out parameter
 * values are copied back onto the specification afterwards. Count, first and paging are all
 * computed in memory from GetMatched, so each call executes the procedure once and loads its full
 * result.
 */
using FluentData;
using Happy.Queries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Happy.Data.FluentData.Internals
{
    /// <summary>
    /// 基于 FluentData 的并且使用默认存储过程的查询规格指令加载器。
    /// </summary>
    /// <typeparam name="TView">视图类型。</typeparam>
    public sealed class StoredProcedureQuerySpecificationLoader<TView> : IQuerySpecificationLoader<TView>
    {
        #region 构造函数

        /// <summary>
        /// 构造一个查询加载器实例。
        /// </summary>
        /// <param name="dbContext">查询来源。</param>
        public StoredProcedureQuerySpecificationLoader(IDbContext dbContext)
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
            // Executes the procedure and counts the rows that pass the in-memory filter, not the
            // rows the procedure returned.
            return GetMatched(querySpecification).Count();
        }

        /// <summary>
        /// 获取第一项。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>第一项。</returns>
        public TView GetFirst(IQuerySpecification<TView> querySpecification)
        {
            // Gives default(TView), null for a class, when no row passes the filter.
            return GetMatched(querySpecification).FirstOrDefault();
        }

        /// <summary>
        /// 获取匹配的所有项。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>匹配的项。</returns>
        public IEnumerable<TView> GetMatched(IQuerySpecification<TView> querySpecification)
        {
            // The command text is the procedure name, and CommandType switches the command from
            // SQL text to a stored procedure call.
            IDbCommand dbCommand = _dbContext.Sql(GetStoredProcedureName(querySpecification)).CommandType(DbCommandTypes.StoredProcedure);
            // Parameters must be declared before the query runs, because out parameters have to
            // exist on the command for values to come back.
            SetParameters(dbCommand, querySpecification);
            // ToList forces the query and the filter to run now, so the command has executed
            // before its out values are read below.
            List<TView> views = dbCommand
                .QueryMany<TView>()
                .Where(querySpecification.Specification.SatisfiedBy().Compile())
                .ToList();
            // Copies out values onto the querySpecification object itself, so callers read them
            // from the specification after the call.
            SetOutParametersValue(dbCommand, querySpecification);
            return views;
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
            IEnumerable<TView> query = GetMatched(querySpecification);
            // GetMatched returns a list, so counting here does not run the procedure again; the
            // total is taken before paging.
            int total = query.Count();
            if (isOrderByAsc)
            {
                // Paging is zero-based: page 2 with limit 10 skips 20 rows and takes 10, after
                // sorting by the compiled key.
                query = query.OrderBy(orderBy.Compile()).Skip(page * limit).Take(limit).ToList();
            }
            else
            {
                query = query.OrderByDescending(orderBy.Compile()).Skip(page * limit).Take(limit).ToList();
            }
            return new PageResult<TView>()
            {
                Views = query,
                Page = page,
                Limit = limit,
                Total = total
            };
        }

        /// <summary>
        /// 获取过程所对应的存储过程名称。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>查询指令对象所对应的存储过程名称。</returns>
        private string GetStoredProcedureName(IQuerySpecification<TView> querySpecification)
        {
            // The procedure name is the class name of the specification, for example
            // ActiveUsersQuery; for a generic class, Type.Name includes the arity suffix, such as
            // Foo`1.
            return querySpecification.GetType().Name;
        }


        /// <summary>
        /// 设置存储过程输入输出的相关参数。
        /// </summary>
        /// <param name="command">当前的命令实例。</param>
        /// <param name="querySpecification">查询指令对象。</param>
        private void SetParameters(IDbCommand command, IQuerySpecification<TView> querySpecification)
        {
            foreach (KeyValuePair<PropertyInfo, object> parameter in querySpecification.GetInParameters<TView>())
            {
                // In parameters are declared as DataTypes.Object with size 0, and the property
                // name is used as the parameter name.
                command.Parameter(parameter.Key.Name, parameter.Value, DataTypes.Object, ParameterDirection.Input, 0);
            }
            foreach (PropertyInfo propertyInfo in querySpecification.GetOutParameters<TView>())
            {
                // Out parameters get a database type from DbTypeMapper based on the property type;
                // a type it does not know maps to DataTypes.Object.
                command.ParameterOut(propertyInfo.Name, DbTypeMapper.GetDbTypeForClrType(propertyInfo.PropertyType), 0);
            }
        }

        /// <summary>
        /// 设置输出参数的值。
        /// </summary>
        /// <param name="command">当前的命令实例。</param>
        /// <param name="specification">查询指令对象。</param>
        private void SetOutParametersValue(IDbCommand command, IQuerySpecification<TView> specification)
        {
            foreach (PropertyInfo propertyInfo in specification.GetOutParameters<TView>())
            {
                // The property type is only known at run time, so the generic ParameterValue
                // method is closed over it by reflection instead of being called directly.
                MethodInfo methodInfo = command.GetType().GetMethod("ParameterValue").MakeGenericMethod(propertyInfo.PropertyType);
                object value = methodInfo.Invoke(command, new object[] { propertyInfo.Name });
                // The value read from the command is written to the matching property of the
                // specification, which is why out properties need a setter.
                propertyInfo.SetValue(specification, value);
            }
        }

        #endregion

        #region 字段定义

        readonly IDbContext _dbContext;

        #endregion
    }
}
