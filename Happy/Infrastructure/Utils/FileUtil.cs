/*
 * Creates a file with default text only when it doesn't exist yet, and returns the path either
 * way.
 */
using System.IO;
using System.Web;

namespace Happy.Infrastructure.Utils
{
    public static class FileUtil
    {
        /// <summary>
        /// 创建一个指定文件，如果该文件已经存在，则直接返回。
        /// </summary>
        /// <param name="path">要创建的文件路径</param>
        /// <param name="defaultContent">新文件的默认内容</param>
        /// <returns></returns>
        public static string CreateFile(string path, string defaultContent)
        {
            if (!File.Exists(path))
            {
                // An existing file is never overwritten, and the parent directory must already
                // exist.
                File.WriteAllText(path, defaultContent);
            }

            return path;
        }
    }
}
