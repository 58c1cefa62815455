namespace Happy.Tools.Developing.Generator.Templates {
    using DatabaseSchemaReader.DataSchema;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Happy.DesignByContract;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class Queries : QueriesBase {
        
        #line hidden
        public virtual string TransformText() {
            
            #line 13 "E:\TraceRecordSolution\Generator\Queries.tt"
 foreach (DatabaseTable table in Tables) { 
            
            #line default
            #line hidden
            this.Write("\r\n#region 表：");
            
            #line 14 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(table.Name);
            
            #line default
            #line hidden
            
            #line 14 "E:\TraceRecordSolution\Generator\Queries.tt"
                   
            
            #line default
            #line hidden
            this.Write("\r\n\r\nnamespace ");
            
            #line 16 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(RootNamespace);
            
            #line default
            #line hidden
            this.Write(".Queries.");
            
            #line 16 "E:\TraceRecordSolution\Generator\Queries.tt"
                       Write(table.Name);
            
            #line default
            #line hidden
            this.Write("\r\n{\r\n\tusing System;\r\n\tusing System.Collections.Generic;\r\n\tusing System.Linq;\r\n\tu" +
                    "sing System.Text;\r\n\tusing System.Threading.Tasks;\r\n\r\n\tusing Happy.Queries;\r\n\r" +
                    "\n    public partial class ");
            
            #line 26 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(Utils.Singularize(table.Name));
            
            #line default
            #line hidden
            this.Write("\r\n    {\r\n");
            
            #line 27 "E:\TraceRecordSolution\Generator\Queries.tt"
 foreach(var column in table.Columns){ 
            
            #line default
            #line hidden
            this.Write("        public ");
            
            #line 28 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(column.DataType.NetDataType);
            
            #line default
            #line hidden
            
            #line 28 "E:\TraceRecordSolution\Generator\Queries.tt"
                             Write(GetNullableIndicator(column));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 28 "E:\TraceRecordSolution\Generator\Queries.tt"
                                                                 Write(column.Name);
            
            #line default
            #line hidden
            this.Write(" { get; set; }\r\n");
            
            #line 29 "E:\TraceRecordSolution\Generator\Queries.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    }\r\n\r\n    public interface I");
            
            #line 32 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(Utils.Singularize(table.Name));
            
            #line default
            #line hidden
            this.Write("QueryService : IQueryService<");
            
            #line 32 "E:\TraceRecordSolution\Generator\Queries.tt"
                                                    Write(Utils.Singularize(table.Name));
            
            #line default
            #line hidden
            this.Write(">\r\n    {\r\n    }\r\n}\r\n\r\n#endregion \r\n\r\n");
            
            #line 40 "E:\TraceRecordSolution\Generator\Queries.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n");
            
            #line 41 "E:\TraceRecordSolution\Generator\Queries.tt"
 foreach (DatabaseView view in Views) { 
            
            #line default
            #line hidden
            this.Write("\r\n#region 视图：");
            
            #line 42 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(view.Name);
            
            #line default
            #line hidden
            
            #line 42 "E:\TraceRecordSolution\Generator\Queries.tt"
                   
            
            #line default
            #line hidden
            this.Write("\r\n\r\nnamespace ");
            
            #line 44 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(RootNamespace);
            
            #line default
            #line hidden
            this.Write(".Queries.");
            
            #line 44 "E:\TraceRecordSolution\Generator\Queries.tt"
                       Write(view.Name);
            
            #line default
            #line hidden
            this.Write("\r\n{\r\n\tusing System;\r\n\tusing System.Collections.Generic;\r\n\tusing System.Linq;\r\n\tu" +
                    "sing System.Text;\r\n\tusing System.Threading.Tasks;\r\n\r\n\tusing Happy.Queries;\r\n\r" +
                    "\n    public partial class ");
            
            #line 51 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(Utils.Singularize(view.Name));
            
            #line default
            #line hidden
            this.Write("\r\n    {\r\n");
            
            #line 52 "E:\TraceRecordSolution\Generator\Queries.tt"
 foreach(var column in view.Columns){ 
            
            #line default
            #line hidden
            this.Write("        public ");
            
            #line 53 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(column.DataType.NetDataType);
            
            #line default
            #line hidden
            
            #line 53 "E:\TraceRecordSolution\Generator\Queries.tt"
                             Write(GetNullableIndicator(column));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 53 "E:\TraceRecordSolution\Generator\Queries.tt"
                                                                 Write(column.Name);
            
            #line default
            #line hidden
            this.Write(" { get; set; }\r\n");
            
            #line 54 "E:\TraceRecordSolution\Generator\Queries.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    }\r\n\r\n    public interface I");
            
            #line 57 "E:\TraceRecordSolution\Generator\Queries.tt"
Write(Utils.Singularize(view.Name));
            
            #line default
            #line hidden
            this.Write("QueryService : IQueryService<");
            
            #line 57 "E:\TraceRecordSolution\Generator\Queries.tt"
                                                    Write(Utils.Singularize(view.Name));
            
            #line default
            #line hidden
            this.Write(">\r\n    {\r\n    }\r\n}\r\n\r\n#endregion \r\n\r\n");
            
            #line 65 "E:\TraceRecordSolution\Generator\Queries.tt"
 }
            
            #line default
            #line hidden
            return this.GenerationEnvironment.ToString();
        }

        public Queries(ApplicationSetting applicationSetting)
        {
            Check.RequireNotNull(applicationSetting, "ApplicationSetting");
            Check.RequireNotNullOrWhiteSpace(applicationSetting.RootNamespace, "ApplicationSetting.RootNamespace");

            this.RootNamespace = applicationSetting.RootNamespace;
            this.Tables = applicationSetting.Schema.Tables.Where(table => applicationSetting.Tables.Contains(table.Name)).ToList();
            this.Views = applicationSetting.Schema.Views.Where(view => applicationSetting.Views.Contains(view.Name));
        }

        private string RootNamespace { get; set; }

        private IEnumerable<DatabaseTable> Tables { get; set; }

        private IEnumerable<DatabaseView> Views { get; set; }

        private string GetNullableIndicator(DatabaseColumn column)
        {
            var dataType = column.DataType;
            var isValueType = dataType.IsDateTime
                || dataType.IsFloat
                || dataType.IsInt
                || dataType.IsNumeric
                || dataType.NetDataType == typeof(Guid).FullName
                || dataType.NetDataType == typeof(bool).FullName;

            return isValueType && column.Nullable ? "?" : string.Empty;
        }
    }
}
