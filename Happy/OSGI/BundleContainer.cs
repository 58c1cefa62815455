/*
 * Single shared container that finds bundle assemblies, holds them alongside the plugs registered
 * through UsePlug, and starts them. UsePlug and UseDefaultDirectoryAssemblyLoader return the
 * container for chaining, and Start runs the directory loader itself when no loader has run yet.
 * Each bundle is created with a reference to this container. ServiceLocator is a plain settable
 * property that the container never sets itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CommonServiceLocator;
using Happy.DesignByContract;
using Happy.Logging;

namespace Happy.OSGI
{
    /// <summary>
    /// 模块容器。
    /// </summary>
    public sealed class BundleContainer
    {
        /// <summary>
        /// Created by the static initializer and reachable only through Current, since the
        /// constructor is private.
        /// </summary>
        private static readonly BundleContainer _current = new BundleContainer();
        private readonly List<Bundle> _bundles = new List<Bundle>();
        private readonly List<IBundleContainerPlug> _plugs = new List<IBundleContainerPlug>();
        private bool _loaded;

        private BundleContainer()
        {
        }

        public static BundleContainer Current
        {
            get { return _current; }
        }

        public IEnumerable<Bundle> Bundles
        {
            get { return _bundles; }
        }

        public IEnumerable<IBundleContainerPlug> Plugs
        {
            get { return _plugs; }
        }

        /// <summary>
        /// 容器的服务定位器（由IOC插件设置）。
        /// </summary>
        public IServiceLocator ServiceLocator { get; set; }

        public BundleContainer UsePlug(IBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");
            _plugs.Add(plug);
            return this;
        }

        /// <summary>
        /// 加载应用程序目录（ASP.NET中为bin目录）下所有标记为Bundle的程序集。
        /// </summary>
        public BundleContainer UseDefaultDirectoryAssemblyLoader()
        {
            // Set before scanning, so a later Start does not scan again even when this call throws
            // partway.
            _loaded = true;
            // RelativeSearchPath wins when the host sets one; otherwise BaseDirectory is scanned.
            string directory = AppDomain.CurrentDomain.RelativeSearchPath ?? AppDomain.CurrentDomain.BaseDirectory;
            // Ordinal sorting gives the same load order whatever order the file system lists files
            // in, e.g. "B.dll" before "a.dll", since uppercase letters have lower codes.
            foreach (string file in Directory.GetFiles(directory, "*.dll").OrderBy(x => x, StringComparer.Ordinal))
            {
                Assembly assembly;
                try
                {
                    // A file that is not a loadable assembly lands in the catch and is logged at
                    // debug level; a loadable assembly without BundleAttribute is skipped
                    // silently.
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                    if (!assembly.IsAnBundle()) continue;
                }
                catch (Exception ex)
                {
                    LogHelper.Debug(string.Format("程序集（{0}）无法加载：{1}", file, ex.Message));
                    continue;
                }
                // Reference comparison keeps an assembly from being added twice when the loader
                // runs more than once.
                if (_bundles.All(x => x.Assembly != assembly))
                {
                    _bundles.Add(Bundle.Create(this, new BundleData(assembly)));
                }
            }
            return this;
        }

        /// <summary>
        /// 启动所有自动启动且尚未启动的模块；没有指定加载器时使用缺省的目录加载器。
        /// </summary>
        public void Start()
        {
            // Only bundles with AutoStart set and not yet started are started, so a second Start
            // leaves running bundles alone.
            if (!_loaded) UseDefaultDirectoryAssemblyLoader();
            foreach (var bundle in _bundles.Where(x => x.AutoStart && !x.IsStarted()))
            {
                bundle.Start();
            }
        }
    }
}
