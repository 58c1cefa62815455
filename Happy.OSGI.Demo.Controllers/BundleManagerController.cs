/*
 * Renders an HTML page that lists each loaded bundle's assembly name and state, in green when the
 * bundle is started and in red otherwise. The page also links to the Stop and Start actions and to
 * the test command. Stop and Start look up the HandlerB bundle by a substring of its assembly
 * name, change its state, and redirect back to List so the page shows the new state.
 */
using Happy.Commands;
using Happy.OSGI.Demo.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using CommonServiceLocator;

namespace Happy.OSGI.Demo.Controllers
{
    public class BundleManagerController : Controller
    {
        public ActionResult List()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var bundle in BundleContainer.Current.Bundles)
            {
                if (bundle.IsStarted())
                {
                    sb.AppendFormat("Bundle：{0}状态：<span style='color:Green;'>{1}</span>", bundle.Assembly.FullName, bundle.State);
                }
                else
                {
                    sb.AppendFormat("Bundle：{0}状态：<span style='color:Red;'>{1}</span>", bundle.Assembly.FullName, bundle.State);

                }
                sb.Append("<br/>");
            }
            sb.AppendFormat("<a href='/BundleManager/Stop'>停止B</a>");
            sb.Append("<br/>");
            sb.AppendFormat("<a href='/BundleManager/Start'>重启B</a>");
            sb.Append("<br/>");
            sb.AppendFormat("<a href='/Test/Send' target='blank'>测试命令</a>");
            return Content(sb.ToString());
        }

        public ActionResult Stop()
        {
            // First throws InvalidOperationException when no bundle's full name contains this
            // text; if several names match, only the first one is stopped.
            var bundle = BundleContainer.Current.Bundles.First(x => x.Assembly.FullName.Contains("Happy.OSGI.Demo.HandlerB"));
            bundle.Stop();
            return Redirect("/BundleManager/List");
        }

        public ActionResult Start()
        {
            // Uses the same lookup as Stop, so both actions act on the same bundle.
            var bundle = BundleContainer.Current.Bundles.First(x => x.Assembly.FullName.Contains("Happy.OSGI.Demo.HandlerB"));
            bundle.Start();
            return Redirect("/BundleManager/List");

        }
    }
}
