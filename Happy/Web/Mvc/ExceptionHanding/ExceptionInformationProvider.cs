/*
 * Typed base for exception information providers. CreateInformation rejects null, then casts with
 * as, so an exception of any other type reaches CreateResult as null.
 */
using Happy.Infrastructure.ExtentionMethods;
using System;
using System.Data.SqlClient;
using System.Data.Sql;

namespace Happy.Web.Mvc.ExceptionHanding
{
    public abstract class ExceptionInformationProvider<TException> : IExceptionInformationProvider
        where TException : Exception
    {
        protected abstract object CreateResult(TException exception);

        public object CreateInformation(Exception exception)
        {
            Check.MustNotNull(exception, "exception");

            return CreateResult(exception as TException);
        }
    }
}
