/*
 * Checks the enabled levels of loggers from two named sources. The first is expected to enable
 * every level from debug to fatal; the second enables warning but not debug.
 */
using Happy.EnterpriseLibrary.Logging;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Test
{
    [TestClass]
    public class LogerTest
    {
        [TestMethod]
        public void EnabledLevels_FollowTheSourcesSwitch()
        {
            var all = new LogFactory().Create("Happy.Test.All");
            Assert.IsTrue(all.IsDebugEnabled);
            Assert.IsTrue(all.IsFatalEnabled);

            var warning = new LogFactory().Create("Happy.Test.Warning");
            Assert.IsFalse(warning.IsDebugEnabled);
            Assert.IsTrue(warning.IsWarnEnabled);
        }
    }
}
