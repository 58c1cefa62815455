/*
 * Copies a constraint's name, type, columns, referenced table and constraint, rules and expression
 * into an anonymous object, so that dynamic consumers can read them.
 */
using DatabaseSchemaReader.DataSchema;

namespace Happy.Edge.DatabaseSchemaReader.Extentions
{
    public static class DatabaseConstraintExtentions
    {
        public static dynamic ToDynamic(this DatabaseConstraint constraint)
        {
            // Members are read directly, so a null constraint throws here.
            return new
                       {
                           constraint.Columns,
                           constraint.ConstraintType,
                           constraint.DeleteRule,
                           constraint.Expression,
                           constraint.Name,
                           constraint.RefersToConstraint,
                           constraint.RefersToTable,
                           constraint.TableName,
                           constraint.UpdateRule
                       };
        }
    }

}
