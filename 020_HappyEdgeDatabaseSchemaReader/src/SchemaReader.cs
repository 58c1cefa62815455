using DatabaseSchemaReader.DataSchema;
using Happy.Edge.DatabaseSchemaReader.Extentions;
using Happy.Infrastructure.ExtentionMethods;
using System.Linq;
using System.Threading.Tasks;

namespace Happy.Edge.DatabaseSchemaReader
{
    public sealed class SchemaReader
    {
        public async Task<dynamic> ReadAll(dynamic options)
        {
            // The cast to object lets the null check bind statically instead of dispatching
            // through dynamic.
            Check.MustNotNull((object)options, "options");
            dynamic op = options;
            // Options must support string indexing with "connectionString" and "providerName"
            // keys; a plain anonymous object fails at runtime.
            var databaseReader = new global::DatabaseSchemaReader.DatabaseReader(op["connectionString"], op["providerName"]);
            // Reading runs synchronously despite the async signature, so the caller's thread
            // blocks for the whole read.
            DatabaseSchema database = databaseReader.ReadAll();
            var tables = database.Tables.Select(table => table.ToDynamic()).ToList();
            var views = database.Views.Select(table => table.ToDynamic()).ToList();
            return new { Tables = tables, Views = views };
        }
    }
}
