/*
 * Drives the demo site's controllers directly, without a web server. The test class inherits
 * Global so it can call the protected Application_Start, which starts the module container. The
 * test then checks that stopping and restarting the HandlerB bundle changes both the bundle list
 * page and which handlers receive a sent test command.
 */
using System.Web.Mvc;
using Happy.OSGI.Demo.Controllers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.OSGI.Demo.Web.Test
{
    [TestClass]
    public class WebStartTest : Global
    {
        private const string HandlerA = "消息在【Happy.OSGI.Demo.HandlerA.TestCommandHandler】中被接收到了，消息内容：【测试消息】<br/>";
        private const string HandlerB = "消息在【Happy.OSGI.Demo.HandlerB.TestCommandHandler】中被接收到了，消息内容：【测试消息】<br/>";

        [TestMethod]
        public void PagesStopAndRestartHandlerB()
        {
            Application_Start();
            var bundles = new BundleManagerController();

            StringAssert.Contains(Content(bundles.List()), "HandlerB, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null状态：<span style='color:Green;'>Started</span>");
            Assert.AreEqual("/BundleManager/List", ((RedirectResult)bundles.Stop()).Url);
            StringAssert.Contains(Content(bundles.List()), "HandlerB, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null状态：<span style='color:Red;'>Stopped</span>");
            // While HandlerB is stopped, only HandlerA answers.
            Assert.AreEqual(HandlerA, Content(new TestController().Send()));
            Assert.AreEqual("/BundleManager/List", ((RedirectResult)bundles.Start()).Url);
            // After the restart both handlers answer, with HandlerA's text first.
            Assert.AreEqual(HandlerA + HandlerB, Content(new TestController().Send()));
        }

        private static string Content(ActionResult result)
        {
            return ((ContentResult)result).Content;
        }
    }
}
