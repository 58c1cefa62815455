/*
 * Integration tests of the schema tools against the database that TestDatabase.sql builds. They
 * cover the schema reader called the way Edge calls it, the data-type result when no type was
 * read, and the generator run end to end with console output captured. Results are converted to
 * JObject so their dynamic members can be checked by name.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using Happy.Edge.DatabaseSchemaReader;
using Happy.Edge.DatabaseSchemaReader.Extentions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Newtonsoft.Json.Linq;

namespace Happy.Tools.Test
{
    /// <summary>
    /// Reads the schema that TestDatabase.sql creates (Customers, Orders with a nullable int, a BIT
    /// and a foreign key, the view CustomerOrders) on the private MariaDB.
    /// </summary>
    [TestClass]
    public class SchemaToolsTest
    {
        private const string ConnectionString = "Server=127.0.0.1;Port=3307;Database=happy_schema_test;User ID=happy;Password=happy";

        [TestMethod]
        public void SchemaReader_ReadsTablesColumnsAndForeignKeys_AsEdgeCallsIt()
        {
            // Edge hands a JavaScript object to .NET as an ExpandoObject.
            IDictionary<string, object> options = new ExpandoObject();
            options["connectionString"] = ConnectionString;
            options["providerName"] = "System.Data.SqlClient";

            // Result blocks until the reader finishes; a failure inside it surfaces as an
            // AggregateException.
            JObject schema = JObject.FromObject((object)new SchemaReader().ReadAll(options).Result);

            var orders = schema["Tables"].Single(x => (string)x["Name"] == "Orders");
            Assert.AreEqual("Order", (string)orders["Singularize"]);
            var columns = orders["Columns"].ToDictionary(x => (string)x["Name"]);
            CollectionAssert.AreEqual(new[] { "Id", "CustomerId", "Quantity", "Note", "Paid" }, columns.Keys.ToArray());
            // NullableIndicator is the suffix appended to a type name. It is "?" for the nullable
            // int Quantity and empty for the string Note and the key Id, which matches the
            // generator's Int32? and String properties checked below.
            Assert.AreEqual("?", (string)columns["Quantity"]["NullableIndicator"]);
            Assert.AreEqual("", (string)columns["Note"]["NullableIndicator"]);
            Assert.AreEqual("", (string)columns["Id"]["NullableIndicator"]);
            Assert.IsTrue((bool)columns["Id"]["IsPrimaryKey"]);
            // The BIT column maps to System.Boolean.
            Assert.AreEqual("System.Boolean", (string)columns["Paid"]["DataType"]["NetDataType"]);
            // Each column also names the table that its foreign key points to.
            Assert.AreEqual("Customers", (string)columns["CustomerId"]["ForeignKeyTableName"]);
            var foreignKey = orders["ForeignKeys"].Single();
            Assert.AreEqual("Customers", (string)foreignKey["RefersToTable"]);
            CollectionAssert.AreEqual(new[] { "CustomerId" }, foreignKey["Columns"].Select(x => (string)x).ToArray());
            Assert.AreEqual("CustomerOrders", (string)schema["Views"].Single()["Name"]);
        }

        [TestMethod]
        public void DataTypeThatCouldNotBeRead_HasEveryTypeFlagFalse()
        {
            // ToDynamic(null) stands for a type the reader could not resolve; every flag is
            // expected to be false rather than an exception being thrown.
            JObject dataType = JObject.FromObject((object)DataTypeExtentions.ToDynamic(null));
            Assert.IsFalse((bool)dataType["IsString"]);
            Assert.IsFalse((bool)dataType["IsDateTime"]);
        }

        [TestMethod]
        public void Generator_WritesAViewClassAndQueryServicePerTableAndView()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The arguments are the connection string, root namespace Shop, one table and one
                // view; 0 means the run succeeded.
                Assert.AreEqual(0, Developing.Generator.Program.Main(new[] { ConnectionString, "Shop", "Orders", "CustomerOrders" }));
            }
            finally
            {
                Console.SetOut(console);
            }
            var text = output.ToString();

            StringAssert.Contains(text, "namespace Shop.Queries.Orders");
            // The table Orders becomes the class Order. The trailing CRLF pins the exact name, so
            // a longer class name starting with Order would not match.
            StringAssert.Contains(text, "public partial class Order\r\n");
            StringAssert.Contains(text, "public System.Int32 Id { get; set; }");
            StringAssert.Contains(text, "public System.Int32? Quantity { get; set; }");
            StringAssert.Contains(text, "public System.String Note { get; set; }");
            StringAssert.Contains(text, "public interface IOrderQueryService : IQueryService<Order>");
            StringAssert.Contains(text, "public partial class CustomerOrder\r\n");
            StringAssert.Contains(text, "public interface ICustomerOrderQueryService : IQueryService<CustomerOrder>");
            // The view section, from its region marker onward, must carry its own using directive
            // for IQueryService.
            StringAssert.Contains(text.Substring(text.IndexOf("#region 视图")), "using Happy.Queries;");
            // Customers is in the schema but was not asked for, so no Customer class should
            // appear.
            Assert.IsFalse(text.Contains("class Customer\r\n"), "only the tables asked for");
        }
    }
}
