/*
 * Input for the code templates: the root namespace, the schema read from the database, and the
 * names of the tables and views to generate code for.
 */
using System.Collections.Generic;
using DatabaseSchemaReader.DataSchema;

namespace Happy.Tools.Developing.Generator
{
    /// <summary>
    /// 代码生成的设置：根命名空间、数据库架构，以及要生成的表和视图的名称。
    /// </summary>
    public class ApplicationSetting
    {
        public string RootNamespace { get; set; }

        public DatabaseSchema Schema { get; set; }

        public IEnumerable<string> Tables { get; set; }

        public IEnumerable<string> Views { get; set; }
    }
}
