/*
 * Abstract query entry that routes each call to a loader picked per specification and returns the
 * loader's answer unchanged. Subclasses supply the two loaders and Dispose; the service locator
 * given at construction is kept for them through a protected property.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using CommonServiceLocator;
using Happy.DesignByContract;

namespace Happy.Queries
{
    /// <summary>
    /// 查询源：按规格指令选择加载器（存储过程规格用存储过程加载器，其余用缺省加载器）。
    /// </summary>
    public abstract class QuerySource : IDisposable
    {
        protected QuerySource(IServiceLocator serviceLocator)
        {
            // A null locator is rejected here, so subclasses can rely on ServiceLocator being set.
            Check.RequireNotNull(serviceLocator, "serviceLocator");
            ServiceLocator = serviceLocator;
        }

        protected IServiceLocator ServiceLocator { get; private set; }

        /// <summary>
        /// GetCount, GetFirst, GetMatched and GetPaged differ only in which loader method they
        /// forward to.
        /// </summary>
        public int GetCount<TView>(IQuerySpecification<TView> querySpecification)
        {
            return GetLoader(querySpecification).GetCount(querySpecification);
        }

        public TView GetFirst<TView>(IQuerySpecification<TView> querySpecification)
        {
            return GetLoader(querySpecification).GetFirst(querySpecification);
        }

        public IEnumerable<TView> GetMatched<TView>(IQuerySpecification<TView> querySpecification)
        {
            return GetLoader(querySpecification).GetMatched(querySpecification);
        }

        public PageResult<TView> GetPaged<TView, TProperty>(IQuerySpecification<TView> querySpecification,
            Expression<Func<TView, TProperty>> orderBy, bool isOrderByAsc, int page, int limit)
        {
            return GetLoader(querySpecification).GetPaged(querySpecification, orderBy, isOrderByAsc, page, limit);
        }

        public abstract void Dispose();

        /// <summary>
        /// Called again on every read, so a subclass decides whether loaders are cached or built
        /// each time.
        /// </summary>
        protected abstract IQuerySpecificationLoader<TView> GetDefaultQuerySpecificationLoader<TView>(IQuerySpecification<TView> querySpecification);

        protected abstract IQuerySpecificationLoader<TView> GetStoredProcedureQuerySpecificationLoader<TView>(IQuerySpecification<TView> querySpecification);

        private IQuerySpecificationLoader<TView> GetLoader<TView>(IQuerySpecification<TView> querySpecification)
        {
            // This check guards all four public reads, since each goes through here before
            // touching the specification.
            Check.RequireNotNull(querySpecification, "querySpecification");
            // The runtime type decides, so a specification built with &, | or ! is a
            // DirectSpecification and goes to the default loader even if an operand was a
            // stored-procedure specification; the stored-procedure type's TView must match too.
            return querySpecification is StoredProcedureQuerySpecification<TView>
                ? GetStoredProcedureQuerySpecificationLoader(querySpecification)
                : GetDefaultQuerySpecificationLoader(querySpecification);
        }
    }
}
