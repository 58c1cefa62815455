/*
 * Generic Entity Framework repository that records aggregate-root changes in a UnitOfWork, which
 * is a DbContext, by adding entities or setting their entry states. Nothing reaches the database
 * until the unit of work is flushed. Save runs an overridable BeforeSave hook before adding, and
 * the two-parameter subclass uses that hook to give new Guid-keyed roots an identifier.
 * Repositories built on the same unit of work share one change tracker.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using Happy.Infrastructure.ExtentionMethods;
using Happy.Domain;

namespace Happy.Infrastructure.EntityFramework
{
    /// <summary>
    /// 基于EntityFramework.DbContext，实现Repository模式的通用类
    /// </summary>
    /// <typeparam name="TAggregateRoot">聚合根类型</typeparam>
    /// <typeparam name="TUnitOfWork">工作单元类型</typeparam>
    /// <remarks>
    /// 摘录自Microsoft .NET架构指南详细设计篇。http://www.microsoft.com/china/MSDN/library/archives/ArchGuide/default.mspx?mfr=true
    /// Repository模式：Repository显式地设计为能够从抽象视图的外观上来操作域对象。除了这种能力之外，Repository对象还具备良好的性能，
    /// 以便允许使用这些域对象而不是直接使用数据访问器API。这意味着你应该能够向Repository询问一个域对象，并且基于结果的域对象应该能
    /// 被检索和返回而不必通过处理数据库查询语句以及构造域对象的典型方法。事实上，客户端不应该知道因特定操作而辅助的查询逻辑，
    /// 而应该公开单一的接口来实现相同的功能。
    /// 
    /// 例如，你可能需要检索销售人员对象，而请求中提供的信息却非常有限（例如名称或单一的关键字值）。在这种情况下，Repository 
    /// 应将请求映射到正确的数据源并返回请求的销售人员对象。它应该从数据源中检索数据，然后使用这些数据构造相应的域对象并将它们返回。
    /// 反过来，Repository 还应负责响应需要将域对象保存到数据源中的操作。它应具有使用相同接口实体类型的各种数据源的能力。
    /// 如果使用抽象的方法将域对象保存到所有的持久存储区中，这种能力就应该是显而易见的。Repository 可以公开实现其作用的接口及其公开的每个对象的接口。
    /// </remarks>
    public class Repository<TUnitOfWork, TAggregateRoot, TId> : IRepository<TAggregateRoot, TId>
        where TAggregateRoot : class, IAggregateRoot<TId>
        where TUnitOfWork : UnitOfWork
    {
        /// <summary>
        /// Typed as the base UnitOfWork, so DbContext members are reachable whatever TUnitOfWork
        /// is.
        /// </summary>
        private UnitOfWork _unitOfWork;

        protected Repository(TUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// 是否包含
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            // An entity the context doesn't track reports Detached, so this is true for Added,
            // Unchanged, Modified and Deleted alike.
            return _unitOfWork.Entry<TAggregateRoot>(item).State != EntityState.Detached;
        }

        /// <summary>
        /// 保存指定实体，添加至EntitySet，该实体状态为Added。
        /// </summary>
        /// <param name="item"></param>
        public void Save(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            BeforeSave(item);
            _unitOfWork.Set<TAggregateRoot>().Add(item);
        }

        protected virtual void BeforeSave(TAggregateRoot item)
        {
        }

        /// <summary>
        /// 更新指定实体，该实体状态为Modified。
        /// </summary>
        /// <param name="item"></param>
        public void Update(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            // Setting Modified attaches a detached item and marks every property changed, so all
            // its columns are written on the next flush.
            _unitOfWork.Entry<TAggregateRoot>(item).State = EntityState.Modified;
        }

        /// <summary>
        /// 删除指定实体，该实体状态为Deleted。
        /// </summary>
        /// <param name="item"></param>
        public void Delete(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            _unitOfWork.Entry<TAggregateRoot>(item).State = EntityState.Deleted;
        }

        /// <summary>
        /// 将指定实体的值合并至EntitySet中已有的同标识实体。
        /// </summary>
        /// <param name="item"></param>
        public void Merge(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            // Find checks tracked entities before querying. An entity with item.Id must exist,
            // because the null Find would otherwise return can't be passed to Entry.
            var existing = _unitOfWork.Set<TAggregateRoot>().Find(item.Id);
            // SetValues copies property values by name onto the tracked instance; item itself
            // stays untracked.
            _unitOfWork.Entry<TAggregateRoot>(existing).CurrentValues.SetValues(item);
        }

        /// <summary>
        /// 从当前对象图中移除指定实体
        /// </summary>
        /// <param name="item"></param>
        public void Detach(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            // Once detached, the item's pending changes are left out of the next flush.
            _unitOfWork.Entry<TAggregateRoot>(item).State = EntityState.Detached;
        }

        /// <summary>
        /// 将指定已分离的实体附加至当前对象图中，以便于跟踪其状态。
        /// </summary>
        /// <param name="item"></param>
        /// <remarks>
        /// Change the state of an existing object from no state to Unchanged.
        /// </remarks>
        public void Attach(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            // Unchanged means no update is issued unless a property is changed afterwards.
            _unitOfWork.Entry<TAggregateRoot>(item).State = EntityState.Unchanged;
        }

        public TAggregateRoot Load(TId id)
        {
            // Returns null when no entity has this key.
            return _unitOfWork.Set<TAggregateRoot>().Find(id);
        }

        /// <summary>
        /// 刷新指定实体的当前状态
        /// </summary>
        /// <param name="item">需要刷新的实体</param>
        public void Refresh(TAggregateRoot item)
        {
            Check.MustNotNull(item, "item");

            // Reload overwrites the item's current values with the database values and discards
            // unsaved edits to it.
            _unitOfWork.Entry<TAggregateRoot>(item).Reload();
        }

        public IUnitOfWork UnitOfWork
        {
            get { return _unitOfWork; }
        }

        public IQueryable<TAggregateRoot> All()
        {
            // Returns a deferred IQueryable, so each enumeration runs a new query.
            return _unitOfWork.Set<TAggregateRoot>();
        }

        protected DbContext DbContext
        {
            get { return _unitOfWork; }
        }
    }

    public class Repository<TUnitOfWork, TAggregateRoot> : Repository<TUnitOfWork, TAggregateRoot, Guid>
        where TAggregateRoot : class, IAggregateRoot<Guid>
        where TUnitOfWork : UnitOfWork
    {
        protected Repository(TUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        protected override void BeforeSave(TAggregateRoot item)
        {
            base.BeforeSave(item);

            // A new root with Id equal to Guid.Empty gets a fresh Guid before being added, while
            // one with a preset Id keeps it.
            if (item.Id == Guid.Empty)
            {
                item.Id = Guid.NewGuid();
            }
        }
    }
}
