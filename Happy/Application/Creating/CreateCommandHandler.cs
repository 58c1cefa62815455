/*
 * Turns every DTO of a create command into an aggregate root through the injected creator, then
 * hands the whole batch to the CRUD service, which adds each root and flushes the unit of work
 * once.
 */
using System;
using System.Linq;
using Happy.Commands;
using Happy.DesignByContract;
using Happy.Domain;

namespace Happy.Application.Creating
{
    /// <summary>
    /// 为命令中的每个DTO创建一个聚合根，并通过增删查服务一起保存。
    /// </summary>
    public abstract class CreateCommandHandler<TCommand, TDto, TAggregateRoot> : CommandHandler<TCommand>
        where TCommand : ICreateCommand<TDto>
        where TAggregateRoot : IAggregateRoot<Guid>
    {
        private readonly CrudService<TAggregateRoot> _crudService;
        private readonly IAggregateRootCreator<TDto, TAggregateRoot> _aggregateRootCreator;

        protected CreateCommandHandler(CrudService<TAggregateRoot> crudService, IAggregateRootCreator<TDto, TAggregateRoot> aggregateRootCreator)
        {
            Check.RequireNotNull(crudService, "crudService");
            Check.RequireNotNull(aggregateRootCreator, "aggregateRootCreator");
            _crudService = crudService;
            _aggregateRootCreator = aggregateRootCreator;
        }

        protected override void Handle(TCommand command)
        {
            // ToList runs the creator over all DTOs before Create is called, so a creator
            // exception stores nothing; an empty Dtos still reaches Create and a flush.
            _crudService.Create(command.Dtos.Select(_aggregateRootCreator.Create).ToList());
        }
    }
}
