/*
 * Checks that specifications built from lambda expressions, alone or combined with the &, | and !
 * operators, filter rows as expected when counted through DbContextQuerySource. Each test builds a
 * fresh source, counts the users that match one specification, and compares the count with a fixed
 * number. Taken together, the expected counts describe the test data: four users, one of them
 * named 张三, one with a null Age, and the rest aged 28, 29 and above 29. Any change to the seed
 * data means rechecking all of these numbers.
 */
using System.Collections.Generic;
using Happy.Data.FluentData.Test.Shares;
using Happy.Queries;
using Happy.Specifications;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Data.FluentData.Test
{
    [TestClass]
    public class SupportSpecificationTest
    {
        [TestMethod]
        public void SupportSpecification_And_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // Two specifications are joined with the & operator. The expected 2 must equal the
                // count from the single && lambda in the next test.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Name != "张三") & new DirectSpecification<User>(x => x.Age > 20);
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(2, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_AndAlso_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // This is one lambda using &&. Its count has to match the & test, so both ways of
                // composing should yield the same filter.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Name != "张三" && x.Age > 20);
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(2, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_Or_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // Here two specifications are joined with |. A count of 4 means every user
                // satisfies at least one side.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Name != "张三") | new DirectSpecification<User>(x => x.Age > 20);
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(4, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_OrElse_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // This is the single-lambda || form of the previous test, and it expects the same
                // count of 4.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Name != "张三" || x.Age > 20);

                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(4, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_Not_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // The ! operator is applied to a specification. The expected 3 matches the != test
                // below, so negation and the != form must agree.
                QuerySpecification<User> querySpecification = !new DirectSpecification<User>(x => x.Name == "张三");

                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(3, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_GreaterThan_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // With one user aged 29 and one above 29, the four comparison tests expect 1, 2, 1
                // and 2. These counts differ only by the row aged 29, which checks each boundary.
                // The null-Age row is counted by none of the four.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Age > 29);

                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(1, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_GreaterThanOrEqual_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Age >= 29);

                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(2, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_LessThan_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Age < 29);

                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(1, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_LessThanOrEqual_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Age <= 29);

                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(2, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_Equal_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Name == "张三");

                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(1, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_NotEqual_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Name != "张三");
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(3, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_IS_NULL_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // A nullable Age compared with null is expected to match only the single null-Age
                // row. This count of 1 and the 3 in the next test cover all four users.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Age == null);
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(1, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_IS_NOT_NULL_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Age != null);
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(3, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_LIKE_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // Every name is expected to match here and none in the negated test below, so the
                // two specifications split the four users between them.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => x.Name.Contains("张%"));
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(4, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_NOT_LIKE_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => !x.Name.Contains("张%"));
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(0, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_IN_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                // The lambda captures this list as a variable; it does not copy the values. Ages
                // 28 and 29 are expected to match two users.
                var ages = new List<int> { 28, 29 };

                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => ages.Contains(x.Age.Value));
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(2, count);
            }
        }

        [TestMethod]
        public void SupportSpecification_NOT_IN_Test()
        {
            using (var querySource = CreateQuerySource())
            {
                var ages = new List<int> { 28, 29 };
                // The expected 1 is the user older than 29. The null-Age row is counted neither
                // here nor in the IN test, so the two counts add up to 3, not 4.
                QuerySpecification<User> querySpecification = new DirectSpecification<User>(x => !ages.Contains(x.Age.Value));
                var count = querySource.GetCount(querySpecification);
                Assert.AreEqual(1, count);
            }
        }

        /// <summary>
        /// Each test builds and disposes its own query source through a using block. The service
        /// locator is an empty one with nothing registered.
        /// </summary>
        private DbContextQuerySource CreateQuerySource()
        {
            return new DbContextQuerySource(new EmptyServiceLocator(), new TestDbContext());
        }
    }
}
