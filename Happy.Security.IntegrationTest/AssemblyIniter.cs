/*
 * Sets up the test assembly once. The bundle container gets logging and the Unity container, and
 * convention-based registration of handlers, constraints, queries, repositories and units of work,
 * and then it is started. A separate test creates the Security database if it is missing.
 */
using Happy.EnterpriseLibrary;
using Happy.Ioc.Unity;
using Happy.OSGI;
using Happy.Security.Data.EntityFramework;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Security.IntegrationTest
{
    /// <summary>
    /// 对程序程序集进行初始化
    /// </summary>
    [TestClass]
    public class AssemblyIniter
    {
        [AssemblyInitialize]
        public static void Initialize(TestContext context)
        {
            // Start comes after every registration call; the tests later resolve CommandBus,
            // UserCrudService and the user query service through ServiceLocator from this setup.
            BundleContainer.Current
                .UseEnterpriseLibraryLogging()//使用企业库日志组件
                .UseUnity() //使用Unity作为Ioc容器
                .RegistApplicationEventHandlerByConvention() //注册应用层的应用事件处理程序
                .RegistCommandHandlerByConvention() //注册应用层的命令处理程序
                .RegistConstraintByConvention()  //注册领域层的业务约束
                .RegistDomainEventHandlerByConvention() //注册领域层的领域事件处理程序
                .RegistQueryServiceByConvention() //注册查询层的查询服务
                .RegistQuerySourceByConvention() //注册查询层的查询数据源
                .RegistRepositoryByConvention() //注册基础设施的仓储
                .RegistUnitOfWorkByConvention() //注册基础设施的工作单元
                .Start();
        }
    }

    [TestClass]
    public class DatabaseIniter
    {
        [TestMethod]
        public void CreateDatabase()
        {
            // CreateIfNotExists leaves an existing database untouched, so running this test again
            // is harmless; the using block disposes the unit of work afterwards.
            using (var unitOfWork = new SecurityUnitOfWork())
            {
                unitOfWork.Database.CreateIfNotExists();
            }
        }
    }
}
