/*
 * Wraps a FluentData IDbContext as a query source, so that queries run through the base
 * QuerySource go to this database. Whichever loader the base class asks for, plain SQL or stored
 * procedure, gets this same context. At construction, logging handlers are hooked onto the
 * context's connection and command events. Disposing the source disposes the context, so loaders
 * built from it must not be used afterwards.
 */
using FluentData;
using Happy.DesignByContract;
using Happy.Logging;
using Happy.Queries;
using CommonServiceLocator;
using System;
using System.Diagnostics;
using System.Text;

namespace Happy.Data.FluentData
{
    /// <summary>
    /// FluentData 查询源定义。
    /// </summary>
    public class DbContextQuerySource : QuerySource
    {
        #region 构造函数

        /// <summary>
        /// 构造一个查询源实例。
        /// </summary>
        public DbContextQuerySource(IServiceLocator serviceLocator, IDbContext dbContext)
            : base(serviceLocator)
        {
            // The context is checked before anything else touches it, because SetupLogging below
            // registers handlers on it straight away.
            Check.RequireNotNull(dbContext, "dbContext");

            _dbContext = dbContext;

            // Handlers are registered once per source instance, so every command run through this
            // context is logged.
            SetupLogging();
        }

        #endregion

        #region 属性定义

        /// <summary>
        /// 获取 DbContext。
        /// </summary>
        protected IDbContext DbContext
        {
            get { return _dbContext; }
        }

        #endregion

        #region 方法定义

        /// <summary>
        /// 根据查询指令构造一个缺省的查询加载器实例。
        /// </summary>
        /// <typeparam name="TView">视图实例类型。</typeparam>
        /// <param name="querySpecification">查询指令。</param>
        /// <returns>返回构造的查询指令加载器实例。</returns>
        protected override IQuerySpecificationLoader<TView> GetDefaultQuerySpecificationLoader<TView>(IQuerySpecification<TView> querySpecification)
        {
            // A new loader is built on each request and holds no state beyond the shared context,
            // so the querySpecification argument is not needed here.
            return new Internals.DefaultQuerySpecificationLoader<TView>(_dbContext);
        }

        /// <summary>
        /// 根据查询指定构造一个基于存储过程的查询加载器实例。
        /// </summary>
        /// <typeparam name="TView">视图实例类型。</typeparam>
        /// <param name="querySpecification">查询指定。</param>
        /// <returns>返回构造的查询指令加载器实例。</returns>
        protected override IQuerySpecificationLoader<TView> GetStoredProcedureQuerySpecificationLoader<TView>(IQuerySpecification<TView> querySpecification)
        {
            // Like the default loader, this one shares this source's context, so its commands
            // reach the same logging handlers.
            return new Internals.StoredProcedureQuerySpecificationLoader<TView>(_dbContext);
        }

        /// <summary>
        /// 执行与释放或重置非托管资源关联的应用程序定义的任务。
        /// </summary>
        public override void Dispose()
        {
            // The context is owned by this source; loaders created earlier hold the same instance
            // and stop working once it is disposed.
            _dbContext.Dispose();
        }

        /// <summary>
        /// 设置相关的事件处理函数，用于记录查询的相关日志信息。
        /// </summary>
        private void SetupLogging()
        {
            _dbContext
                .OnConnectionOpening(x => LogHelper.Debug(string.Format("数据库查询（{0}）链接正在打开", x.Connection.Database)))
                .OnConnectionOpened(x => LogHelper.Debug(string.Format("数据库查询（{0}）链接已经打开", x.Connection.Database)))
                .OnConnectionClosed(x => LogHelper.Debug(string.Format("数据库查询（{0}）链接已经关闭", x.Connection.Database)));
            // One stopwatch variable is shared by every command on this context: OnExecuting
            // replaces it with a new running watch, and OnExecuted stops whichever watch was
            // started last.
            Stopwatch watch = null;
            _dbContext
                .OnExecuting(x =>
                {
                    // Timing starts just before the command runs, so the elapsed time logged later
                    // covers execution only, not connection opening.
                    watch = Stopwatch.StartNew();
                    LogHelper.Debug(string.Format("数据库查询（语句：{0}，类型：{1}，参数：{2}）正在查询",
                        x.Command.CommandText, x.Command.CommandType, GetCommandParameters(x.Command)));
                })
                .OnExecuted(x =>
                {
                    // The error handler below does not touch the watch, so a failed command logs
                    // no duration.
                    watch.Stop();
                    LogHelper.Debug(string.Format("数据库查询（语句：{0}，类型：{1}，执行时间：{2}，参数：{3}）执行完毕",
                        x.Command.CommandText, x.Command.CommandType, watch.Elapsed, GetCommandParameters(x.Command)));
                })
                .OnError(x =>
                {
                    // The exception object is passed to the logger together with the command text,
                    // its type and its parameters.
                    LogHelper.Error(string.Format("数据库查询（语句：{0}，类型：{1}，参数：{2}）执行出错",
                        x.Command.CommandText, x.Command.CommandType, GetCommandParameters(x.Command)), x.Exception);
                });
        }

        /// <summary>
        /// 获取数据库命令参数的字符串表示形式。
        /// </summary>
        /// <param name="command">数据库命令。</param>
        /// <returns>数据库命令参数的字符串表示形式。</returns>
        private string GetCommandParameters(System.Data.IDbCommand command)
        {
            // Builds name->value pairs joined by commas, for example Id->5,Name->Tom; a command
            // with no parameters yields an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (System.Data.IDataParameter parameter in command.Parameters)
            {
                // A comma goes before every pair except the first, so there is no trailing
                // separator.
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.AppendFormat("{0}->{1}", parameter.ParameterName, parameter.Value);
            }
            return sb.ToString();
        }

        #endregion

        #region 字段定义

        private readonly IDbContext _dbContext;

        #endregion
    }
}
