/*
 * Resolves the CommandBus from the service locator, sends a TestCommand through it, and returns
 * the command's Outer text as HTML.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Happy.Commands;
using CommonServiceLocator;
using Happy.OSGI.Demo.Commands;

namespace Happy.OSGI.Demo.Controllers
{
    public class TestController : Controller
    {

        public ActionResult Send()
        {
            CommandBus commandBus = ServiceLocator.Current.GetInstance<CommandBus>();
            var testCommand = new TestCommand { Message = "测试消息" };
            testCommand.Outer.Clear();
            Console.WriteLine("默认所有的Bundle都是启动的，执行情况如下：");
            commandBus.Send(testCommand);
            // Newlines become <br/> so each output line shows separately in the browser.
            return Content(testCommand.Outer.ToString().Replace("\n", "<br/>"));
        }

    }
}
