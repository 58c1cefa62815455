/*
 * Runs count, first, matched and paged queries through a DbContextQuerySource, using a
 * specification type that carries a name pattern, and checks the results the test database is
 * expected to give. Each test builds its own source and specification, disposes the source when
 * its using block ends, and needs a reachable test database.
 */
using System;
using System.Linq;

using Happy.Data.FluentData.Test.Shares;
using Happy.Queries;

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Data.FluentData.Test
{
    [TestClass]
    public class QuerySourceForStoredProcedureTest
    {
        [TestMethod]
        public void QuerySourceForStoredProcedure_GetCount_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                var count = querySource.GetCount(specification);
                // This runs after GetCount because the call is expected to write 29 back into the
                // specification's AverageAge; reading the property before the call would not test
                // that.
                Assert.AreEqual(29, specification.AverageAge);
                Assert.AreEqual(4, count);
            }
        }

        [TestMethod]
        public void QuerySourceForStoredProcedure_GetFirst_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                var view = querySource.GetFirst(specification);
                Assert.IsNotNull(view);
            }
        }

        [TestMethod]
        public void QuerySourceForStoredProcedure_GetMatched_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                var views = querySource.GetMatched(specification);
                Assert.AreEqual(4, views.Count());
            }
        }

        [TestMethod]
        public void QuerySourceForStoredProcedure_GetPaged_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                // Four rows match the pattern, so expecting two views means the paged call returns
                // only part of the match set; Name is passed as the key selector.
                var view = querySource.GetPaged(specification, x => x.Name, true, 1, 2);
                Assert.AreEqual(2, view.Views.Count());
            }
        }

        /// <summary>
        /// Each call returns a new TestDbContext wrapped in a new source, so no context is shared
        /// between tests.
        /// </summary>
        private DbContextQuerySource CreateQuerySource()
        {
            return new DbContextQuerySource(new EmptyServiceLocator(), new TestDbContext());
        }

        private ProFindUserByNameQuerySpecification CreateQuerySpecification()
        {
            // The % stays inside the pattern; the four-row counts in this class depend on it
            // matching every stored name that starts with 张.
            return new ProFindUserByNameQuerySpecification
            {
                Name = "张%"
            };
        }
    }
}
