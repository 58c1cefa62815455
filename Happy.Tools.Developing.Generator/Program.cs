/*
 * Command-line entry point for the code generator. It requires exactly four arguments, reads the
 * whole schema, writes the Queries template output to standard output and returns 0. Any other
 * argument count prints usage to standard error and returns 1.
 */
using System;
using System.Linq;
using DatabaseSchemaReader;

namespace Happy.Tools.Developing.Generator
{
    /// <summary>
    /// 读取数据库架构，把Queries模板为指定的表和视图生成的代码写到标准输出。
    /// 参数：连接串 根命名空间 表名（逗号分隔） 视图名（逗号分隔）
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: Happy.Tools.Developing.Generator.exe <connectionString> <rootNamespace> <tables,...> <views,...>");
                return 1;
            }
            var setting = new ApplicationSetting
            {
                Schema = new DatabaseReader(args[0], "System.Data.SqlClient").ReadAll(),
                RootNamespace = args[1],
                Tables = Names(args[2]),
                Views = Names(args[3])
            };
            Console.Write(new Templates.Queries(setting).TransformText());
            return 0;
        }

        private static string[] Names(string list)
        {
            // Splits on commas, drops empty entries and trims each name, so "Orders,, Users" gives
            // Orders and Users.
            return list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
        }
    }
}
