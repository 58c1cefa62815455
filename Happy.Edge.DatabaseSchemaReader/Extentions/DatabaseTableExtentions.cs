/*
 * Projects a table into an anonymous object holding its name, English plural and singular forms
 * and checks from Utils, and its schema owner. Foreign keys go through the constraint projection
 * and columns through the column projection.
 */
using System.Linq;
using DatabaseSchemaReader.DataSchema;

namespace Happy.Edge.DatabaseSchemaReader.Extentions
{
    public static class DatabaseTableExtentions
    {
        public static dynamic ToDynamic(this DatabaseTable table)
        {
            // Both lists are built at once with ToList, so the result holds ready lists rather
            // than queries that run later.
            return new
            {
                table.Name,
                IsPlural = Utils.IsPlural(table.Name),
                IsSingular = Utils.IsSingular(table.Name),
                Pluralize = Utils.Pluralize(table.Name),
                Singularize = Utils.Singularize(table.Name),
                table.SchemaOwner,
                ForeignKeys = table.ForeignKeys.Select(foreignKey => foreignKey.ToDynamic()).ToList(),
                Columns = table.Columns.Select(column => column.ToDynamic()).ToList()
            };
        }
    }
}
