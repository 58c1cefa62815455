/*
 * Binds DbContextQuerySource to a SecurityDbContext; its constructor only hands the service
 * locator and context to the base.
 */
using Happy.Data.FluentData;
using CommonServiceLocator;

namespace Happy.Security.Data.FluentData
{
    public class SecurityQuerySource : DbContextQuerySource
    {
        public SecurityQuerySource(IServiceLocator serviceLocator, SecurityDbContext dbContext)
            : base(serviceLocator, dbContext)
        {
        }
    }
}
