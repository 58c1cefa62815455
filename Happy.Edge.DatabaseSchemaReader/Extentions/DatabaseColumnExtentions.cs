/*
 * Turns a schema column into an anonymous object for dynamic consumers. Its data type is nested
 * through the data type projection, which also copes with a missing type. A computed
 * NullableIndicator is added, which templates can append to a type name.
 */
using DatabaseSchemaReader.DataSchema;

namespace Happy.Edge.DatabaseSchemaReader.Extentions
{
    public static class DatabaseColumnExtentions
    {
        public static dynamic ToDynamic(this DatabaseColumn column)
        {
            // The column itself must not be null, because the first member read dereferences it; a
            // null DataType is passed on to the data type projection.
            return new
            {
                DataType = column.DataType.ToDynamic(),
                column.DateTimePrecision,
                column.DbDataType,
                column.DefaultValue,
                column.ForeignKeyTableName,
                column.IdentityIncrement,
                column.IdentitySeed,
                column.IsForeignKey,
                column.IsIdentity,
                column.IsIndexed,
                column.IsPrimaryKey,
                column.IsUniqueKey,
                column.Length,
                column.Name,
                column.NetName,
                column.Nullable,
                NullableIndicator = column.GetNullableIndicator(),
                column.Ordinal,
                column.Precision,
                column.Scale,
                column.TableName
            };
        }

        /// <summary>
        /// Returns "?" or an empty string, depending on the column's nullability and the kind of
        /// its data type.
        /// </summary>
        private static string GetNullableIndicator(this DatabaseColumn column)
        {
            // Without a data type there is nothing to classify, so no suffix is given.
            if (column.DataType == null)
            {
                return string.Empty;
            }
            // A nullable int column gives "?", so that a template can write int?. A nullable
            // string column, or any column that isn't nullable, gives an empty string. Guid,
            // Boolean and TimeSpan are matched by comparing NetDataType with full names such as
            // "System.Guid".
            if (
                (column.DataType.IsDateTime
                || column.DataType.IsFloat
                || column.DataType.IsInt
                || column.DataType.IsNumeric
                || column.DataType.NetDataType == typeof(System.Guid).FullName
                || column.DataType.NetDataType == typeof(System.Boolean).FullName
                || column.DataType.NetDataType == typeof(System.TimeSpan).FullName)

                && column.Nullable)
            {
                return "?";
            }
            return string.Empty;
        }
    }
}
