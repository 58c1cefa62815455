using DatabaseSchemaReader.DataSchema;

namespace Happy.Edge.DatabaseSchemaReader.Extentions
{
    public static class DataTypeExtentions
    {
        public static dynamic ToDynamic(this DataType dataType)
        {
            // A missing type yields the same members, every flag false and every name null, so
            // templates reading members such as IsString get false.
            if (dataType == null)
                return new
                {
                    IsDateTime = false,
                    IsFloat = false,
                    IsInt = false,
                    IsNumeric = false,
                    IsString = false,
                    NetDataType = (string)null,
                    NetDataTypeCSharpName = (string)null,
                    TypeName = (string)null
                };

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
