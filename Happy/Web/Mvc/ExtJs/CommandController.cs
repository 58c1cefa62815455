/*
 * Generic ExtJS controller for create, update and delete. Each action turns the posted view model
 * into a command through an abstract factory method, runs it on the current command service and
 * replies with success. Create and Update then reload the affected row by the command's Id through
 * the dynamic query service and return it as items, so the client receives the stored state.
 * Delete returns only the flag.
 */
using Happy.Command;
using Happy.Infrastructure;
using Happy.Query;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Happy.Web.Mvc.ExtJs
{
    public abstract class CommandController<TCreateCommand, TUpdateCommand, 
        TDeleteCommand, TViewModel, TDynamicQueryService, TId> : ExtJsController
        where TCreateCommand : ICommand, IHasIdProperty<TId>
        where TUpdateCommand : ICommand, IHasIdProperty<TId>
        where TDeleteCommand : ICommand, IHasIdProperty<TId>
        where TDynamicQueryService : IDynamicQueryService
        where TId : struct
    {
        protected abstract TCreateCommand CreateCreateCommand(TViewModel viewModel);
        protected abstract TUpdateCommand CreateUpdateCommand(TViewModel viewModel);
        protected abstract TDeleteCommand CreateDeleteCommand(TViewModel viewModel);

        public ActionResult Create(TViewModel item)
        {
            var command = CreateCreateCommand(item);

            // The command runs before the read-back, so GetById sees its effect. For Create, the
            // command's Id must be set by the time Execute returns.
            CurrentCommandService.Execute(command);

            return NewtonsoftJson(new { success = true, items = GetById(command.Id) });
        }

        public ActionResult Update(TViewModel item)
        {
            var command = CreateUpdateCommand(item);

            CurrentCommandService.Execute(command);

            return NewtonsoftJson(new { success = true, items = GetById(command.Id) });
        }

        public ActionResult Delete(TViewModel item)
        {
            var command = CreateDeleteCommand(item);

            CurrentCommandService.Execute(command);

            return NewtonsoftJson(new { success = true });
        }

        protected TDynamicQueryService QueryService
        {
            get
            {
                return Service<TDynamicQueryService>();
            }
        }

        private dynamic GetById(TId id)
        {
            // Passes the id straight to the query service's SingleOrDefault overload; no
            // QueryParamater is built here.
            return QueryService.SingleOrDefault(id);
        }
    }
}
