/*
 * Web application start-up. It configures the bundle container with logging, the assembly loader,
 * Unity and convention-based command handler registration, starts the container, and then maps one
 * controller/action/id route in which id is optional.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Happy.EnterpriseLibrary;
using Happy.Ioc.Unity;

namespace Happy.OSGI.Demo.Web
{
    /// <summary>
    /// 演示网站：启动模块容器并映射默认路由。
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start()
        {
            BundleContainer.Current.UseEnterpriseLibraryLogging()
                .UseDefaultDirectoryAssemblyLoader()
                .UseUnity()
                .RegistCommandHandlerByConvention()
                .Start();

            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { id = UrlParameter.Optional });
        }
    }
}
