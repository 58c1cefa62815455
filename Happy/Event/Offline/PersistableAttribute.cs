/*
 * Interceptor that, after the rest of the chain and the subscribers have run, serializes the event
 * and sends it to the publisher's IOfflineEventQueue service.
 */
using System;

namespace Happy.Event.Offline
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class PersistableAttribute : EventInterceptorAttribute
    {
        public PersistableAttribute(int order)
            : base(order)
        {
        }

        public override void Intercept(IEventPublishContext context)
        {
            // Runs first, so the event is queued only when later steps didn't throw.
            context.ExecuteNext();

            OfflineEvent offlineEvent = OfflineEvent.Create(context.Event);
            context.Publisher.GetService<IOfflineEventQueue>().Send(offlineEvent);
        }
    }
}
