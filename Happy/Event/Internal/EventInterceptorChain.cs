/*
 * Runs an event's interceptors one at a time in ascending Order, and once the last one passes
 * control on, runs the subscribers action. Its only state is a cursor into the sorted array that
 * advances on every ExecuteNext, so each interceptor continues the chain by calling back into it.
 */
using System;
using System.Linq;

namespace Happy.Event.Internal
{
    /// <summary>
    /// 事件拦截链
    /// </summary>
    /// <see cref="http://msdn.microsoft.com/zh-cn/library/standard/jj591591.aspx"/>
    /// <see cref="http://www.codeproject.com/Articles/97629/Chain-of-Responsibility-Pattern-General-Excecution"/>
    internal sealed class EventInterceptorChain
    {
        /// <summary>
        /// Starts at -1 so that the first ExecuteNext lands on index 0.
        /// </summary>
        private int _currentEventInterceptorIndex = -1;
        private IEventPublishContext _eventPublishContext;
        private EventInterceptorAttribute[] _eventInterceptors;

        /// <summary>
        /// 最终的事件订阅者的行为
        /// </summary>
        private Action _subscribersExecutor;

        /// <summary>
        /// 获取当前事件拦截器
        /// </summary>
        private EventInterceptorAttribute CurrentEventInterceptor
        {
            get
            {
                return _eventInterceptors[_currentEventInterceptorIndex];
            }
        }

        internal EventInterceptorChain(IEventPublishContext eventPublishContext, EventInterceptorAttribute[] eventInterceptors, Action subscribersExecutor)
        {
            _eventPublishContext = eventPublishContext;
            // OrderBy is stable, so attributes with equal Order keep the order they arrived in.
            // For example, orders 5 and 1 run as 1 and then 5.
            _eventInterceptors = eventInterceptors.OrderBy(x => x.Order).ToArray();
            _subscribersExecutor = subscribersExecutor;
        }

        /// <summary>
        /// 执行下一个拦截器
        /// </summary>
        internal void ExecuteNext()
        {
            // With two interceptors, successive calls move the index to 0, 1 and 2; at 2, which
            // equals Length, the subscribers run. An interceptor that never calls ExecuteNext
            // stops everything after it.
            _currentEventInterceptorIndex++;
            if (_currentEventInterceptorIndex < _eventInterceptors.Length)
            {
                CurrentEventInterceptor.Intercept(_eventPublishContext);
            }
            else
            {
                _subscribersExecutor();
            }
        }
    }
}
