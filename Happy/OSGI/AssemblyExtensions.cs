/*
 * Reflection helper that BundleContainer uses to pick bundle assemblies while scanning a
 * directory.
 */
using System.Reflection;

namespace Happy.OSGI
{
    public static class AssemblyExtensions
    {
        /// <summary>
        /// 程序集是否标记了BundleAttribute。
        /// </summary>
        public static bool IsAnBundle(this Assembly assembly)
        {
            return assembly.IsDefined(typeof(BundleAttribute), false);
        }
    }
}
