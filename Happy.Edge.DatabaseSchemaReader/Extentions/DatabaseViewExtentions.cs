/*
 * Projects a view like a table, with its name, plural and singular forms from Utils, schema owner
 * and projected columns, but with no foreign keys.
 */
using System.Linq;
using DatabaseSchemaReader.DataSchema;

namespace Happy.Edge.DatabaseSchemaReader.Extentions
{
    public static class DatabaseViewExtentions
    {
        public static dynamic ToDynamic(this DatabaseView view)
        {
            // ToList builds the column projections immediately, while the view is still at hand.
            return new
            {
                view.Name,
                IsPlural = Utils.IsPlural(view.Name),
                IsSingular = Utils.IsSingular(view.Name),
                Pluralize = Utils.Pluralize(view.Name),
                Singularize = Utils.Singularize(view.Name),
                view.SchemaOwner,
                Columns = view.Columns.Select(column => column.ToDynamic()).ToList()
            };
        }
    }
}
