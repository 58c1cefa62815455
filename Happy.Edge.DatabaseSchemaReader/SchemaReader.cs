using DatabaseSchemaReader.DataSchema;
using Happy.Edge.DatabaseSchemaReader.Extentions;
using Happy.Infrastructure.ExtentionMethods;
using System.Collections.Generic;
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
            // Options is the dictionary Edge passes for a JavaScript object, with the keys
            // "connectionString" and "providerName"; a plain anonymous object fails at runtime.
            IDictionary<string, object> op = options;
            var databaseReader = new global::DatabaseSchemaReader.DatabaseReader((string)op["connectionString"], (string)op["providerName"]);
            // Reading runs synchronously despite the async signature, so the caller's thread
            // blocks for the whole read.
            DatabaseSchema database = databaseReader.ReadAll();
            var tables = database.Tables.Select(table => table.ToDynamic()).ToList();
            var views = database.Views.Select(view => view.ToDynamic()).ToList();
            return new { Tables = tables, Views = views };
        }
    }
}
