/*
 * Ties one published event to its publisher and its interceptor chain. Interceptors get the event,
 * access to the publisher's services, and the ExecuteNext call that advances the chain.
 */
using System;
using Happy.ExtensionMethods.Reflection;

namespace Happy.Event.Internal
{
    /// <summary>
    /// 事件发布上下文
    /// </summary>
    internal sealed class EventPublishContext : IEventPublishContext
    {
        private EventInterceptorChain _eventInterceptorChain;

        public IEventPublisher Publisher
        {
            get;
            private set;
        }

        public IEvent Event
        {
            get;
            private set;
        }

        internal EventPublishContext(IEventPublisher eventPublisher, IEvent @event, Action subscribersExecutor)
        {
            this.Publisher = eventPublisher;
            this.Event = @event;
            // Interceptors are taken from the event's runtime type, including ones inherited from
            // base event classes, and any subclass of EventInterceptorAttribute counts.
            _eventInterceptorChain = new EventInterceptorChain(this, @event.GetType().GetAttributes<EventInterceptorAttribute>(), subscribersExecutor);
        }

        public void ExecuteNext()
        {
            _eventInterceptorChain.ExecuteNext();
        }
    }
}
