/*
 * Base class for attributes placed on event classes to intercept their publishing. Subclasses
 * implement Intercept and call context.ExecuteNext to pass control on, and Order fixes their place
 * in the chain, lowest first.
 */
using System;

namespace Happy.Event
{
    /// <summary>
    /// 事件拦截特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public abstract class EventInterceptorAttribute : Attribute
    {
        /// <summary>
        /// 拦截器处理
        /// </summary>
        /// <param name="context">事件发布上下文</param>
        public abstract void Intercept(IEventPublishContext context);

        protected EventInterceptorAttribute(int order)
        {
            Order = order;
        }

        /// <summary>
        /// 拦截器顺序
        /// </summary>
        public int Order { get; protected set; }
    }
}
