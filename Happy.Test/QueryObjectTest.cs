/*
 * Checks how QueryObject merges grid filters and sorters into its own clause.
 */
using System.Collections.Generic;
using Happy.Web.Mvc.ExtJs;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Test
{
    [TestClass]
    public class QueryObjectTest
    {
        [TestMethod]
        public void FiltersAndSortersBecomeAQueryParamater()
        {
            var query = new QueryObject { WhereClause = "Age > @0", WhereClauseParams = new object[] { 20 } };

            var paramater = query.CreateQueryParamater(
                new List<Filter> { new Filter { property = "Name", value = "张三" }, new Filter { property = "Sex", value = 1 } },
                new List<Sorter> { new Sorter { property = "Age", direction = "DESC" } });

            // New parameters are numbered after the existing ones: the clause already uses @0, so
            // Name and Sex become @1 and @2. Each part is wrapped in parentheses, and the parts
            // are joined by AND.
            Assert.AreEqual("(Age > @0) AND (Name = @1 AND Sex = @2)", paramater.WhereClause);
            CollectionAssert.AreEqual(new object[] { 20, "张三", 1 }, paramater.WhereClauseParams);
            Assert.AreEqual("Age DESC", paramater.OrderClause);
        }
    }
}
