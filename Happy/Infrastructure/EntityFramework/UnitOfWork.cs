/*
 * DbContext base class used as a unit of work. Flush saves all tracked changes in one SaveChanges
 * call, wrapped by BeforeFlush and AfterFlush calls on interceptors. Those interceptors are
 * resolved from ServiceLocator.Current for the concrete subclass. Clear detaches every tracked
 * entity so the context holds no stale objects.
 */
using System.Collections.Generic;
using CommonServiceLocator;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Happy.Domain;
using Happy.Infrastructure;
using Happy.Infrastructure.ExtentionMethods;

namespace Happy.Infrastructure.EntityFramework
{
    /// <summary>
    /// 基于EntityFramework.DbContext，工作单元的基类。工作单元跟踪持久化领域对象
    /// 做的更改,并把它们的插入,删除,更新，转化成事务进行提交。
    /// 
    /// 设计模式描述如下:
    /// 
    /// 维护了一台受影响对象的列表,协调对象的更新,
    /// 避免重复并发更新的问题。
    /// 夸系统业务事务,维护业务对象一致性的封装.
    /// </summary>
    /// <remarks>
    /// 摘录自： http://martinfowler.com/eaaCatalog/unitOfWork.html 
    /// 工作单元：通过跟踪所有因业务事务变更的对象来记录所有因业务事务而更改的数据。
    /// </remarks>
    public class UnitOfWork : DbContext, IUnitOfWork
    {
        /// <summary>
        /// 所有工作单元插值器
        /// </summary>
        private List<IInterceptor> _interceptors;

        /// <summary>
        /// 当前工作单元所有工作单元插值器
        /// </summary>
        private IEnumerable<IInterceptor> Interceptors
        {
            get
            {
                if (_interceptors == null)
                {
                    // Uses the runtime subclass, so a context class OrderContext resolves only
                    // Interceptor<OrderContext> instances.
                    var type = typeof(Interceptor<>).MakeGenericType(GetType());

                    Check.MustNotNull(ServiceLocator.Current, "ServiceLocator.Current"); 
                    // The list is cached after first access, so interceptors registered later
                    // aren't seen by this instance.
                    _interceptors = ServiceLocator.Current.GetAllInstances(type).Cast<IInterceptor>().ToList();
                }

                return _interceptors;
            }
        }

        protected UnitOfWork() { }

        protected UnitOfWork(string nameOrConnectionString) : base(nameOrConnectionString) { }

        /// <summary>
        /// 提交挂起的变更
        /// </summary>
        public void Flush()
        {
            try
            {
                foreach (var interceptor in Interceptors)
                    interceptor.BeforeFlush(this);

                // If a BeforeFlush throws, SaveChanges doesn't run, and AfterFlush runs only after
                // a successful save.
                SaveChanges();

                foreach (var interceptor in Interceptors)
                    interceptor.AfterFlush(this);
            }
            catch (DbUpdateConcurrencyException ex)
            {
                // Only concurrency conflicts are translated here; other exceptions propagate
                // unchanged.
                throw new OptimisticConcurrencyException(ex);
            }
        }

        /// <summary>
        /// 撤销前工作单元在内存中保存的所有对象
        /// </summary>
        public void Clear()
        {
            // ToList snapshots the entries first, because detaching changes the tracker's entry
            // set while iterating.
            ChangeTracker.Entries().ToList()
                .ForEach(entry => entry.State = EntityState.Detached);
        }
    }
}
