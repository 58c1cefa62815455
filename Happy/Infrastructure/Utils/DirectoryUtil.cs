/*
 * Combines path parts and makes sure that directory exists before returning it.
 */
using System.IO;
using System.Web;
using Happy.Infrastructure.ExtentionMethods;

namespace Happy.Infrastructure.Utils
{
    public static class DirectoryUtil
    {
        /// <summary>
        /// 确保指定的路径的目录存在。
        ///          
        /// 该方法以为这你确定调用该方法之后可以直接使用返回的Directory而无需在使用之前做任何检查工作。
        /// </summary>
        /// <param name="paths"></param>
        /// <returns></returns>
        public static string CreateDirectory(params string[] paths)
        {
            Check.MustNotEmpty(paths, "paths");

            // For example, ("App_Data", "logs") becomes "App_Data\logs" on Windows, and a later
            // rooted part discards the parts before it.
            string path = Path.Combine(paths);

            if (!Directory.Exists(path))
            {
                // Also creates any missing parent directories.
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
