/*
 * Tests of DbContextQuerySource and QueryService against the TestDbContext database, aimed at the
 * expression-to-SQL builder and at paging. Each test builds its own query source over a new
 * context and a service locator that resolves nothing, and disposes it at the end.
 */
using System;
using System.Linq;
using Happy.Data.FluentData.Test.Shares;
using Happy.Queries;
using Happy.Specifications;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Data.FluentData.Test
{
    /// <summary>
    /// Branches of the loaders and the expression builder that the other tests don't reach.
    /// </summary>
    [TestClass]
    public class QueryBranchesTest
    {
        [TestMethod]
        public void PropertyOfACapturedObject_IsSentAsItsValue()
        {
            using (var querySource = CreateQuerySource())
            {
                // wanted.Name is a member read on a captured object rather than a constant, so the
                // builder has to evaluate it to its value before sending it as a parameter.
                var wanted = new { Name = "张三" };
                Assert.AreEqual(1, querySource.GetCount(new DirectSpecification<User>(x => x.Name == wanted.Name)));
            }
        }

        [TestMethod]
        public void QueryService_GetPaged_TakesStartAsARowOffset()
        {
            using (var querySource = CreateQuerySource())
            {
                var rows = new QueryService<User>(querySource).GetPaged(new DirectSpecification<User>(x => x.Name.Contains("张%")), x => x.Age, false, 2, 2);
                // Four rows match; sorted by descending age they are 30, 29, 28 and null. With a
                // size of 2, start 2 skips the first two rows and returns the last two.
                CollectionAssert.AreEqual(new int?[] { 28, null }, rows.Views.Select(x => x.Age).ToArray());
            }
        }

        [TestMethod]
        public void GetPaged_Descending_OnTableAndStoredProcedure()
        {
            using (var querySource = CreateQuerySource())
            {
                var table = querySource.GetPaged(new DirectSpecification<User>(x => x.Name.Contains("张%")), x => x.Age, false, 0, 2);
                CollectionAssert.AreEqual(new int?[] { 30, 29 }, table.Views.Select(x => x.Age).ToArray());
                Assert.AreEqual(4, table.Total);

                // On the stored procedure path, start 1 with size 2 returns the same two rows that
                // start 2 returned through QueryService, and the total is still 4.
                var procedure = querySource.GetPaged(new ProFindUserByNameQuerySpecification { Name = "张%" }, x => x.Age, false, 1, 2);
                CollectionAssert.AreEqual(new int?[] { 28, null }, procedure.Views.Select(x => x.Age).ToArray());
                Assert.AreEqual(4, procedure.Total);
            }
        }

        [TestMethod]
        public void UnsupportedOrderByAndMethod_Throw()
        {
            using (var querySource = CreateQuerySource())
            {
                var all = new DirectSpecification<User>(x => x.Name.Contains("张%"));
                // With TKey given as object, x => x.Age compiles to a conversion of Age to object.
                // GetPaged is expected to reject this order key with the message checked next.
                var orderBy = Assert.ThrowsException<NotSupportedException>(() => querySource.GetPaged<User, object>(all, x => x.Age, true, 0, 2));
                Assert.AreEqual("当前视图的排序字句不受支持，您必须为视图指定合适的排序！", orderBy.Message);

                // The builder rejects StartsWith and names the method in the message.
                var method = Assert.ThrowsException<NotSupportedException>(() => querySource.GetCount(new DirectSpecification<User>(x => x.Name.StartsWith("张"))));
                Assert.AreEqual("方法（StartsWith）未被支持！", method.Message);
            }
        }

        private static DbContextQuerySource CreateQuerySource()
        {
            return new DbContextQuerySource(new EmptyServiceLocator(), new TestDbContext());
        }
    }
}
