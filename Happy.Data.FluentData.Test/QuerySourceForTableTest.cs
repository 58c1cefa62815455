using Happy.Data.FluentData;
using Happy.Data.FluentData.Test.Shares;
using Happy.Queries;
using Happy.Specifications;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Happy.Data.FluentData.Test
{
    /// <summary>
    /// Test class for QuerySourceForTable.
    /// </summary>
    [TestClass]
    public class QuerySourceForTableTest
    {
        /// <summary>
        /// Test method for GetCount
        /// </summary>
        [TestMethod]
        public void QuerySourceForTable_GetCount_Test()
        {
            using (DbContextQuerySource target = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                int actual = target.GetCount(specification);
                // Four matching rows are expected, and GetMatched asserts the same number, so both
                // must change together with the data.
                Assert.AreEqual(4, actual);
            }
        }

        /// <summary>
        /// Test method for GetFirst
        /// </summary>
        [TestMethod]
        public void QuerySourceForTable_GetFirst_Test()
        {
            using (DbContextQuerySource target = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                User actual = target.GetFirst(specification);
                // Only non-null is checked, so at least one row must match.
                Assert.IsNotNull(actual);
            }
        }

        /// <summary>
        /// Test method for GetMatched
        /// </summary>
        [TestMethod]
        public void QuerySourceForTable_GetMatched_Test()
        {
            using (DbContextQuerySource target = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                IEnumerable<User> actual = target.GetMatched(specification);
                Assert.AreEqual(4, actual.Count());
            }
        }

        /// <summary>
        /// Test method for GetPaged
        /// </summary>
        [TestMethod]
        public void QuerySourceForTable_GetPaged_Test()
        {
            using (DbContextQuerySource target = CreateQuerySource())
            {
                var specification = CreateQuerySpecification();
                // Expects a full page of two out of the four matching rows.
                PageResult<User> actual = target.GetPaged(specification, x => x.Name, true, 1, 2);
                Assert.AreEqual(2, actual.Views.Count());
            }
        }

        private DbContextQuerySource CreateQuerySource()
        {
            // The service locator has nothing registered. Each call builds a fresh context, so the
            // tests share no query source state.
            return new DbContextQuerySource(new EmptyServiceLocator(), new TestDbContext());
        }

        private QuerySpecification<User> CreateQuerySpecification()
        {
            // Every expected count in these tests depends on which rows in the test database match
            // this name filter: all four seeded names start with 张.
            return new DirectSpecification<User>(p => p.Name.Contains("张%"));
        }
    }
}
