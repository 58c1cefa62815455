using DatabaseSchemaReader.DataSchema;

namespace Happy.Edge.DatabaseSchemaReader.Extentions
{
    public static class DataTypeExtentions
    {
        public static dynamic ToDynamic(this DataType dataType)
        {
            // A missing type yields an empty object, so templates reading members such as IsString
            // get a runtime binder error instead of false.
            if (dataType == null)
                return new { };

            return new
            {
                dataType.IsDateTime,
                dataType.IsFloat,
                dataType.IsInt,
                dataType.IsNumeric,
                dataType.IsString,
                dataType.NetDataType,
                dataType.NetDataTypeCSharpName,
                dataType.TypeName
            };
        }
    }
}
