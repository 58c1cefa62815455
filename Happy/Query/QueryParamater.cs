using Happy.Infrastructure.ExtentionMethods;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Happy.Query
{
    /// <summary>
    /// 描述一个查询所需要的查询参数
    /// </summary>
    public sealed class QueryParamater
    {
        /// <summary>
        /// Shared by every caller of All. Its setters are public, so it has to stay unchanged or
        /// every later FindAll changes with it.
        /// </summary>
        static readonly QueryParamater _All = new QueryParamater();

        /// <summary>
        /// 查询所有记录的参数，也可直接使用Create方法创建没有Where Clause和Order Clause的QueryParamater实例
        /// </summary>
        internal static QueryParamater All
        {
            get
            {
                return _All;
            }
        }

        /// <summary>
        /// 需要查询返回的列
        /// </summary>
        public List<string> Columns { get; set; }

        /// <summary>
        /// 查询条件的Where语句，格式等同于通常使用的Where语句
        /// 但参数必须使用“@参数的序号”的形式传入，如：
        /// Age > @0 OR [Name] = @1
        /// </summary>
        public string WhereClause { get; set; }

        /// <summary>
        /// Where语句所带的参数列表
        /// </summary>
        public object[] WhereClauseParams { get; set; }

        /// <summary>
        /// Order子句，如：
        /// Age DESC, [Name] ASC
        /// 留空或者null表示不指定该参数
        /// </summary>
        public string OrderClause { get; set; }

        public QueryParamater() { }

        /// <summary>
        /// 通过Where Clause和参数创建查询参数的实例
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="whereClauseParams"></param>
        /// <returns></returns>
        public static QueryParamater Create(string whereClause, object[] whereClauseParams)
        {
            // whereClauseParams must be ordered to match the @0, @1 numbers in whereClause.
            return new QueryParamater { WhereClause = whereClause, WhereClauseParams = whereClauseParams };
        }

        /// <summary>
        /// 通过Where Clause、参数和Order Clause创建查询参数的实例
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="whereClauseParams"></param>
        /// <param name="orderClause"></param> <returns></returns>
        public static QueryParamater Create(string whereClause, object[] whereClauseParams, string orderClause)
        {
            return new QueryParamater { WhereClause = whereClause, WhereClauseParams = whereClauseParams, OrderClause = orderClause };
        }

        /// <summary>
        /// 通过Columns、Where Clause和参数创建查询参数的实例
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="whereClause"></param>
        /// <param name="whereClauseParams"></param>
        /// <returns></returns>
        public static QueryParamater Create(List<string> columns, string whereClause, object[] whereClauseParams)
        {
            return new QueryParamater { Columns = columns, WhereClause = whereClause, WhereClauseParams = whereClauseParams };
        }

        /// <summary>
        /// 通过Columns、Where Clause、参数和Order Clause创建查询参数的实例
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="whereClause"></param>
        /// <param name="whereClauseParams"></param>
        /// <param name="orderClause"></param>
        /// <returns></returns>
        public static QueryParamater Create(List<string> columns, string whereClause, object[] whereClauseParams, string orderClause)
        {
            return new QueryParamater { Columns = columns, WhereClause = whereClause, WhereClauseParams = whereClauseParams, OrderClause = orderClause };
        }

        /// <summary>
        /// 通过一个对象实例创建查询参数的实例，通过反想将这个对象的已设置值的属性进行相等搜寻
        /// 如：Create(new { Id = 1, Name = "张三" })会产生这样的Where子句：Id = @0 AND Name = @1，以及参数：1和"张三"
        /// </summary>
        /// <param name="condition">作为查询条件的对象实例</param>
        /// <returns>查询参数</returns>
        public static QueryParamater Create(object condition)
        {
            Check.MustNotNull(condition, "condition");

            // Every public instance property becomes an equality condition, whether or not it was
            // set, in the order GetProperties returns them.
            var properties = condition.GetType().GetProperties();
            var whereClause = new StringBuilder();
            // There is one slot per property, so the loop index is both the array position and the
            // placeholder number.
            var whereClauseParams = new object[properties.Length];

            for(var index = 0; index < properties.Length; index ++)
            {
                // AND goes only between conditions. An object with no properties yields an empty
                // where clause, which the query service then skips.
                if(index != 0)
                {
                    whereClause.Append(" AND ");
                }

                whereClause.AppendFormat("{0} = @{1}", properties[index].Name, index);
                whereClauseParams[index] = properties[index].GetValue(condition);
            }

            return Create(whereClause.ToString(), whereClauseParams);
        }
    }
}
