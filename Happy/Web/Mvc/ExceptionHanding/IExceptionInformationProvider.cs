using System;

namespace Happy.Web.Mvc.ExceptionHanding
{
    /// <summary>
    /// 提供异常信息
    /// </summary>
    public interface IExceptionInformationProvider
    {
        /// <summary>
        /// 创建异常信息
        /// </summary>
        /// <param name="exception">异常</param>
        object CreateInformation(Exception exception);
    }
}
