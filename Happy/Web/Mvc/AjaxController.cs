/*
 * Base for controllers that answer AJAX requests with JSON written by Newtonsoft.Json. The
 * constructor installs NewtonsoftJsonBinder as the default model binder for request data. All
 * three NewtonsoftJson overloads funnel into the virtual three-argument one, so a subclass can
 * change every JSON response with one override. CurrentCommandService exposes
 * CommandService.Current to derived controllers.
 */
using Happy.Command;
using Happy.Web.Mvc.ExceptionHanding;
using System.Web.Mvc;
using CommonServiceLocator;
using System.Web.SessionState;
using Happy.Infrastructure.Newtonsoft;

namespace Happy.Web.Mvc
{
    [WriteExceptionResult]
    public abstract class AjaxController : HappyController
    {
        protected AjaxController()
        {
            // Runs in the constructor so the binder is in place before any action parameters are
            // bound.
            Binders.DefaultBinder = new NewtonsoftJsonBinder();
        }

        protected ICommandService CurrentCommandService
        {
            get
            {
                return CommandService.Current;
            }
        }

        /// <summary>
        /// 采用Newtonsoft.Json序列化对象
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected NewtonsoftJsonResult NewtonsoftJson(object data)
        {
            // Null content type and encoding are passed through unchanged; NewtonsoftJsonResult
            // decides what they default to.
            return NewtonsoftJson(data, null, null);
        }

        /// <summary>
        /// 采用Newtonsoft.Json序列化对象
        /// </summary>
        /// <param name="data"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        protected NewtonsoftJsonResult NewtonsoftJson(object data, string contentType)
        {
            return NewtonsoftJson(data, contentType, null);
        }

        /// <summary>
        /// 采用Newtonsoft.Json序列化对象
        /// </summary>
        /// <param name="data"></param>
        /// <param name="contentType"></param>
        /// <param name="contentEncoding"></param>
        /// <returns></returns>
        protected virtual NewtonsoftJsonResult NewtonsoftJson(object data, string contentType, System.Text.Encoding contentEncoding)
        {
            return new NewtonsoftJsonResult()
            {
                Data = data,
                ContentType = contentType,
                ContentEncoding = contentEncoding
            };
        }
    }
}
