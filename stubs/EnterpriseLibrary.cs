// Stand-in for Enterprise Library (Common and Logging), which no registry serves here.
// EnterpriseLibraryContainer.Current gives the default IUnityContainer and the LogWriter;
// LogWriter hands every entry on to System.Diagnostics tracing, one TraceSource per category
// (configured as usual under <system.diagnostics><sources>).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CommonServiceLocator;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Unity;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public static class EnterpriseLibraryContainer
    {
        private static readonly IServiceLocator _current = new DefaultContainer();

        /// <summary>
        /// Current has only a getter here and gives one fixed container, unlike Enterprise Library,
        /// whose Current can be set and whose container is built from configuration.
        /// </summary>
        public static IServiceLocator Current
        {
            get { return _current; }
        }

        private sealed class DefaultContainer : ServiceLocatorImplBase
        {
            private readonly IUnityContainer _container = new UnityContainer();

            public DefaultContainer()
            {
                _container.RegisterInstance(new LogWriter());
            }

            protected override object DoGetInstance(Type serviceType, string key)
            {
                return serviceType == typeof(IUnityContainer) ? _container : _container.Resolve(serviceType, key);
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                return _container.ResolveAll(serviceType);
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogWriter
    {
        public LogWriter()
        {
            TraceSources = new LogSourceCollection();
        }

        public LogSourceCollection TraceSources { get; private set; }

        public void Write(object message, string category, int priority, int eventId, TraceEventType severity)
        {
            Write(message, category, priority, eventId, severity, string.Empty, null);
        }

        public void Write(object message, string category, int priority, int eventId, TraceEventType severity,
            string title, IDictionary<string, object> properties)
        {
            TraceSource source = TraceSources[category].Source;
            // Text is built here from title, message and properties; in Enterprise Library a
            // listener's formatter shapes it.
            string text = string.IsNullOrEmpty(title) ? Convert.ToString(message) : title + ": " + message;
            if (properties != null)
            {
                foreach (var property in properties)
                {
                    text += Environment.NewLine + property.Key + ": " + property.Value;
                }
            }
            source.TraceEvent(severity, eventId, text);
            source.Flush();
        }
    }

    public sealed class LogSourceCollection
    {
        private readonly Dictionary<string, LogSource> _sources = new Dictionary<string, LogSource>();

        public LogSource this[string name]
        {
            get
            {
                lock (_sources)
                {
                    LogSource source;
                    if (!_sources.TryGetValue(name, out source))
                    {
                        _sources[name] = source = new LogSource(new TraceSource(name));
                    }
                    return source;
                }
            }
        }
    }

    public sealed class LogSource
    {
        internal LogSource(TraceSource source)
        {
            Source = source;
        }

        internal TraceSource Source { get; private set; }

        public SourceLevels Level
        {
            get { return Source.Switch.Level; }
        }
    }
}
