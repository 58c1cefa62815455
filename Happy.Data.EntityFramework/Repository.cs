/*
 * Generic repository in which every member works on the unit of work's Set for the aggregate type.
 * Add and Remove only stage changes in that set, and they reach the database when the unit of work
 * saves. Subclasses fix the aggregate type and share one unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Happy.DesignByContract;
using Happy.Domain;

namespace Happy.Data.EntityFramework
{
    /// <summary>
    /// 基于DbContextUnitOfWork的仓储；变更在工作单元Commit时保存。
    /// </summary>
    public abstract class Repository<TAggregateRoot> : IRepository<TAggregateRoot>
        where TAggregateRoot : class, IAggregateRoot<Guid>
    {
        private readonly DbContextUnitOfWork _unitOfWork;

        protected Repository(DbContextUnitOfWork unitOfWork)
        {
            Check.RequireNotNull(unitOfWork, "unitOfWork");
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// 添加聚合根；未指定标识时生成一个。
        /// </summary>
        public void Add(TAggregateRoot item)
        {
            Check.RequireNotNull(item, "item");
            // Guid.Empty means the aggregate has no identity yet. An Id the caller already set is
            // kept.
            if (item.Id == Guid.Empty)
            {
                item.Id = Guid.NewGuid();
            }
            _unitOfWork.Set<TAggregateRoot>().Add(item);
        }

        public void Remove(IEnumerable<TAggregateRoot> items)
        {
            Check.RequireNotNull(items, "items");
            _unitOfWork.Set<TAggregateRoot>().RemoveRange(items);
        }

        /// <summary>
        /// 按标识读取聚合根，不存在时返回null。
        /// </summary>
        public TAggregateRoot Get(Guid id)
        {
            // Find returns an entity this unit of work already tracks without querying; otherwise
            // it queries by key and returns null when no row matches.
            return _unitOfWork.Set<TAggregateRoot>().Find(id);
        }

        public IEnumerable<TAggregateRoot> GetAll()
        {
            // ToList loads every row of the table into memory at once.
            return _unitOfWork.Set<TAggregateRoot>().ToList();
        }

        public IUnitOfWork UnitOfWork
        {
            get { return _unitOfWork; }
        }
    }
}
