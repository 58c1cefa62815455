// Calls SchemaReader.ReadAll (.NET, under Mono) from Node.js through Edge.js and prints the
// database's tables and views. Usage: node read-schema.js [connectionString] [providerName]
const path = require('path');
const edge = require('edge-js');

const readAll = edge.func({
  assemblyFile: path.join(__dirname, '..', 'bin', 'Debug', 'net48', 'Happy.Edge.DatabaseSchemaReader.dll'),
  typeName: 'Happy.Edge.DatabaseSchemaReader.SchemaReader',
  methodName: 'ReadAll'
});

const options = {
  connectionString: process.argv[2] || 'Server=127.0.0.1;Port=3307;Database=happy_schema_test;User ID=happy;Password=happy',
  providerName: process.argv[3] || 'System.Data.SqlClient'
};

readAll(options, (error, schema) => {
  if (error) throw error;
  const columns = (item) => item.Columns.map((c) => `${c.Name} ${c.DataType.NetDataType}${c.NullableIndicator}`).join(', ');
  for (const table of schema.Tables) {
    console.log(`table ${table.Name} (${table.Singularize}): ${columns(table)}`);
    for (const key of table.ForeignKeys) {
      console.log(`  foreign key ${key.Name}: ${key.Columns.join(', ')} -> ${key.RefersToTable}`);
    }
  }
  for (const view of schema.Views) {
    console.log(`view ${view.Name} (${view.Singularize}): ${columns(view)}`);
  }
});
