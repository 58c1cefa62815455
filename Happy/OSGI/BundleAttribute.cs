/*
 * Assembly-level marker, at most one per assembly, that IsAnBundle looks for; AutoStart starts
 * true unless the attribute usage sets it.
 */
using System;

namespace Happy.OSGI
{
    /// <summary>
    /// 标记一个程序集为模块。
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class BundleAttribute : Attribute
    {
        public BundleAttribute()
        {
            AutoStart = true;
        }

        /// <summary>
        /// 容器启动时是否自动启动该模块（默认是）。
        /// </summary>
        public bool AutoStart { get; set; }
    }
}
