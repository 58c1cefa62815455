/*
 * Base interceptor tied to one unit-of-work type, whose flush hooks do nothing until overridden;
 * the hooks still take the base UnitOfWork type.
 */
namespace Happy.Infrastructure.EntityFramework
{
    /// <summary>
    /// 指定工作单元类型的拦截器。
    /// </summary>
    public abstract class Interceptor<TUnitOfWork> : IInterceptor
        where TUnitOfWork : UnitOfWork
    {
        public virtual void BeforeFlush(UnitOfWork unitOfWork)
        {
        }

        public virtual void AfterFlush(UnitOfWork unitOfWork)
        {
        }
    }
}
