/*
 * Marker repository interface and its Guid-keyed aggregate form: add one root, remove several,
 * fetch by id or all, and reach the unit of work that commits.
 */
using System;
using System.Collections.Generic;

namespace Happy.Domain
{
    /// <summary>
    /// 仓储。
    /// </summary>
    public interface IRepository
    {
    }

    /// <summary>
    /// 以Guid为标识的聚合根的仓储。
    /// </summary>
    public interface IRepository<TAggregateRoot> : IRepository
        where TAggregateRoot : IAggregateRoot<Guid>
    {
        void Add(TAggregateRoot item);

        void Remove(IEnumerable<TAggregateRoot> items);

        TAggregateRoot Get(Guid id);

        IEnumerable<TAggregateRoot> GetAll();

        IUnitOfWork UnitOfWork { get; }
    }
}
