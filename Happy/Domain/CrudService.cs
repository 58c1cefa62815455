/*
 * Wraps a repository of Guid-keyed aggregate roots: GetAll reads straight through, while Create
 * and Delete stage their changes and then flush the repository's unit of work once per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Happy.DesignByContract;

namespace Happy.Domain
{
    /// <summary>
    /// 聚合根的增删查服务；每次增删都通过仓储的工作单元提交。
    /// </summary>
    public abstract class CrudService<TAggregateRoot>
        where TAggregateRoot : IAggregateRoot<Guid>
    {
        private readonly IRepository<TAggregateRoot> _repository;

        protected CrudService(IRepository<TAggregateRoot> repository)
        {
            Check.RequireNotNull(repository, "repository");
            _repository = repository;
        }

        public IEnumerable<TAggregateRoot> GetAll()
        {
            return _repository.GetAll();
        }

        public void Create(IEnumerable<TAggregateRoot> items)
        {
            // The sequence is enumerated here, lazily if it is a query; if it throws partway,
            // earlier items are already added but Flush is never reached.
            foreach (var item in items)
            {
                _repository.Add(item);
            }
            _repository.UnitOfWork.Flush();
        }

        public void Delete(IEnumerable<TAggregateRoot> items)
        {
            // ToList fixes the sequence into one list before Remove; an empty sequence still
            // flushes.
            _repository.Remove(items.ToList());
            _repository.UnitOfWork.Flush();
        }
    }
}
